using System;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Data;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.TimeClockServices.Properties;

namespace Weltador.Application.TimeClockServices
{
    /// <summary>
    /// Text box for time-clock fields that filters typed keys by FieldType, opens a value list on
    /// F8 and takes card-scanner input for its parent dlgTimeClock.
    /// </summary>
    internal class TimeClockTextBox : ElredorTextBox
    {
        //================================ Private Variable Section Start ===========================//

        private Size   fieldSize;

        private int    fieldXPos = 0;
        private int    fieldYPos = 0;

        private String sKey;

        private Boolean MandatoryFlag     = false;
        private Boolean LovAvailableFlag  = false;
        private Boolean LovButtonFlag     = false;

        private String  DBName            = "";
        private String  LovViewName       = "";
        private String  LovWhereStmt      = "";
        private String  LovMandatoryParameters = "";

        private String  ReuseValueFlag    = "3";

        private String  FieldValueType   = "STRING";

        //================================ Private Variable Section End =============================//

        //================================ Public Usercontrol Member Function Start =================//

        public TimeClockTextBox() : base()
        { 

        }

        /// <summary>
        /// Name must be set before this call, because Key copies it here. Only the types "NUMBER",
        /// "DATE", "TIME" and "DATETIME" get key filtering; any other type accepts every key. A
        /// FieldLength of zero or less leaves MaxLength as it was.
        /// </summary>
        public void InitializeControl(string FieldType, int FieldLength)
        {
            sKey = this.Name;  // Initialises the control-key

            FieldValueType = FieldType;

            if (FieldLength > 0)
                this.MaxLength = FieldLength;
        }

        //Set  values and event-handlers   of the control  
        public void SetLocation()
        {
            //*****************************************************
            // Setting Textbox Location 

            Point p = new Point(XPosition, YPosition);
            // XPosition and YPosition only take effect here; setting them alone does not move the
            // control.
            this.Location = p;

            //*****************************************************
        }

        //****************
        // Keyup Handlers
        //****************

        protected override void OnKeyUp(KeyEventArgs e)
        { 
          //For the card scanning events the control which is focused will receive information
          //through card-scanner, which will be made up of the information on the card. The time-clock can
          //act in two different ways in case of reading from a card. It is decidable by the addition/erasure
          //of  start/stop characters.
          //1.With Start and Stop Characters
          //  The starting value in the control is the scanner specified start-character(normally "%" or "?"),
          //  and the card data is subsquently appended with the  stop-character in the end of
          //  the control value.
          //  After receiving the whole card data the control value is formatted to make
          //  the time calculation correct.
          //2.Without Start and Stop Characters
          //  In this case no start or stop characters are thus appended, in turn what only happens
          //  is that after receiving the whole card data the control value is formatted to make the time
          //  calculation correct.

          Control parentForm;

          // In card mode base.OnKeyUp is called only on the last branch, so keys handled by the
          // branches above never reach the base handler.
          if(TimeClockGeneral.cardDataExists)
          {
            // Parent must be a dlgTimeClock, or the casts below throw InvalidCastException.
            parentForm = this.Parent;

            // F8 opens the list only when both Lov and LovButtonStatus are true.
            if ((e.KeyCode==Keys.F8) && Lov && LovButtonStatus) 
            {
                parentForm = this.Parent;

                ((dlgTimeClock)parentForm).commandList_Execute(null, null);
            }
            else if(this.Text==TimeClockGeneral.cardStartCharacter)
            {
                ((dlgTimeClock)parentForm).PrepareForReadingcardData();
            }
            else if(((dlgTimeClock)parentForm).directExecuteMode)
            {
                // Keys are swallowed until the text is longer than cardDataLength. With a length
                // of 10, the 11th character ends the reading.
                if(this.Text.Length>TimeClockGeneral.cardDataLength)
                {
                    ((dlgTimeClock)parentForm).EndReadingcardData(this);
                }
                else
                {
                }
            }

            else
                base.OnKeyUp(e);
          }
          else
          {
            // Outside card mode F8 opens the list and the key still reaches base.OnKeyUp below.
            if ((e.KeyCode==Keys.F8) && Lov && LovButtonStatus) 
            {
                parentForm = this.Parent;

                ((dlgTimeClock)parentForm).commandList_Execute(null, null);
            }

            base.OnKeyUp (e);
          }
        }

      //***********************
      //  Tooltip Help Handler
      //***********************

        protected override void OnHelpRequested(System.Windows.Forms.HelpEventArgs hevent)
        {
            ToolTip TipHelp = new ToolTip();
            // Name must have at least three characters, or Remove throws. The first three are
            // dropped, so "txtEmpNo" gives the title "EmpNo:".
            TipHelp.ToolTipTitle =  this.Name.Remove(0, 3) + ":";
            TipHelp.ShowAlways = true;

            // The same no-help text is shown for every field.
            TipHelp.Show(Properties.Resources.TEXT_NoHelpTopics, this);
            base.OnHelpRequested(hevent);
        }

      //*******************
      //  Keypress Handler
      //*******************

      protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            // Any single character of decimalSeprator is accepted, but only while the whole
            // separator string is not yet in the text. DATE, TIME and DATETIME fields accept only
            // digits and control keys.
            if (FieldType=="NUMBER")
            {
                //Checks if only number is typed
                if( !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (TimeClockGeneral.decimalSeprator.IndexOf(e.KeyChar) == -1) )
                    e.Handled = true; 

                //Checks if decimal or ',' is pressed, if it is already there in the text
                if( TimeClockGeneral.decimalSeprator.IndexOf(e.KeyChar) != -1 && this.Text.IndexOf(TimeClockGeneral.decimalSeprator) > -1)
                    e.Handled = true;
            }
            else if (FieldType=="DATE" || FieldType=="TIME" || FieldType=="DATETIME")
            {
                //These controls receive the typed value specifically in the format which is
                //expected. Therefore we do not need to validate their typed value ie. b4||12 etc
                if( !char.IsControl(e.KeyChar) && ( !char.IsDigit(e.KeyChar) || e.KeyChar=='.') )
                    e.Handled = true; 

            }
          base.OnKeyPress(e);

        }


      //***********************
      //  Text Change Handler
      //***********************
        protected override void OnTextChanged(System.EventArgs e)
        {
            // This also catches separators that arrive without a key press, for example by
            // pasting.
            if (FieldType=="NUMBER")
            {
              //Checks if more than one decimal or ',' is pressed
              String decimalSeprator = TimeClockGeneral.decimalSeprator;
              int separatorCount = 0;
              foreach(char character in this.Text)
              {
                // Only the first character of the separator is counted, so decimalSeprator must
                // not be empty, or indexing throws.
                if( character == decimalSeprator[0] ) 
                    separatorCount ++;
              }

              // Setting Text re-enters this handler, which trims again until at most one separator
              // is left. For example, "1,2,3" becomes "1,2," and then "1,2".
              if(separatorCount > 1)
                this.Text = this.Text.Remove(this.Text.Length-1,1);
            }     
          
          base.OnTextChanged (e);
        }


        //======================================= Public Usercontrol Properties Start ===================//

        // Property DatabaseName is the database view field-name the control is associated to
        public String DatabaseName 
            { 
            get 
               { 
                 return DBName; 
               } 
            set 
               { 
                 DBName = value; 
               } 
            }

        // Property FieldType is the type of the field(text,number, date, time)
        public String FieldType
            {
            get 
               { 
                 return FieldValueType; 
               } 
            set 
               { 
                 FieldValueType = value; 
               } 
            }

        // Property XPosition sets/gets the X-Position of the field
        public int XPosition
            { 
            get 
               { 
                 return fieldXPos; 
                } 
            set 
               { 
                 fieldXPos = value; 
               }  
            }

        // Property YPosition sets/gets the Y-Position of the field
        public int YPosition
            { 
            get 
               { 
                 return fieldYPos; 
               } 
            set 
               { 
                 fieldYPos = value; 
               }  
            }

        // Property FieldSize sets/gets the size of the field
        public System.Drawing.Size FieldSize
            {
            get 
               { 
                 return fieldSize;
               }
            set
               { 
                 fieldSize = value;

                 // The getter returns the last value set here, not the current Size if that was
                 // changed elsewhere.
                 this.Size = fieldSize; 

                 this.Refresh();   //Resets size immediately
               }
            }

        // Property Key gets the key of the field
        public String Key
            { 
            get 
              { 
                return sKey; 
              } 
            set 
              { 
                sKey = value; 
              } 
            }

        // Property LovView is the databaseview which contains the LOV
        public String LovView
            {
            get 
               { 
                 return LovViewName; 
               } 
            set
              { 
                LovViewName = value;
              }
            }

        // Property LovButtonStatus is the flag to see if text has buttonList
        public bool LovButtonStatus
            {
            get 
               { 
                 return LovButtonFlag; 
               } 
            set
              { 
                LovButtonFlag = value;
              }
            }

        // Property Lov is the flag to see if text has lov
        public bool Lov
            {
            get 
               { 
                 return LovAvailableFlag; 
               } 
            set
              { 
                LovAvailableFlag = value;
              }
            }

        // Property LovWhere is the where-clause to be used when the textbox has lov
        public String LovWhere
            {
            get 
               { 
                 return LovWhereStmt; 
               } 
            set
              { 
                LovWhereStmt = value;
              }
            }

        // Property LovMandatoryParams holds the parameters to be used when the textbox has mandatory-lov
        public String LovMandatoryParams
            {
            get 
               { 
                 return LovMandatoryParameters; 
               } 
            set
              { 
                LovMandatoryParameters = value;
              }
            }

    // Property Mandatory is the flag to see if value on the textbox is mandatory for xtra processing
        public bool Mandatory
            {
            get 
               { 
                 return MandatoryFlag; 
               } 
            set
              { 
                MandatoryFlag = value;
              }
            }

        //Property ReuseValue notifies the time-clock regarding the reuse value status
        public String ReuseValue
            {
            get 
               { 
                 return ReuseValueFlag;
               } 
            set
              { 
                ReuseValueFlag = value;
              }
            }

        //***************************************** Public Usercontrol Properties End *****************//
    }

}
