using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Application.TimeClockServices
{
    /// <summary>
    /// This class inherits from ElredorButton and overwrites some of the events to suit the Time clock functionality.
    /// </summary>
    class TimeClockButton : ElredorButton
    {
        private const int buttonSize = 110;
        private const int buttonWidth = 120;
        private const int buttonHeight = 95;
        private const int buttonGap = 0;

        private string buttonText;
        private string timeClockObjectName;
        private string method;
        private string form;
        private string dialog;
        private string picture;
        private bool calculateResult;
        private bool availableOffline;
        private bool directExecute;
        private bool leaveDialogOpen;
        private double xPositionDB;
        private double yPositionDB;
        private double zPositionDB;
        private double positionDB;
        private double colorDB;
        private double textColorDB;


        /// <summary>
        /// The text in the button
        /// </summary>
        public string ButtonText
        {
            get { return buttonText; }
            set { buttonText = value; }
        }
        /// <summary>
        /// The name of the time clock object
        /// </summary>
        public string TimeClockObjectName
        {
            get { return timeClockObjectName; }
            set { timeClockObjectName = value; }
        }
        /// <summary>
        /// The name of the method to execute
        /// </summary>
        public string Method
        {
            get { return method; }
            set { method = value; }
        }
        /// <summary>
        /// The list of the methods that can be executed
        /// </summary>
        public string Form
        {
            get { return form; }
            set { form = value; }
        }
        /// <summary>
        /// The dialog to launch
        /// </summary>
        public string Dialog
        {
            get { return dialog; }
            set { dialog = value; }
        }
        /// <summary>
        /// A picture is shown on the button
        /// </summary>
        public string Picture
        {
            get { return picture; }
            set { picture = value; }
        }
        /// <summary>
        /// Indicates if the ButtonText contains the name of a method.
        /// </summary>
        public bool CalculateResult
        {
            get { return calculateResult; }
            set { calculateResult = value; }
        }
        /// <summary>
        /// The button is available even if the database is down
        /// </summary>
        public bool AvailableOffline
        {
            get { return availableOffline; }
            set { availableOffline = value; }
        }
        /// <summary>
        /// The method will be executed without defining a variable
        /// </summary>
        public bool DirectExecute
        {
            get { return directExecute; }
            set { directExecute = value; }
        }

        /// <summary>
        /// Indicates if the dialog should stay open after executing
        /// </summary>
        public bool LeaveDialogOpen
        {
            get { return leaveDialogOpen; }
            set { leaveDialogOpen = value; }
        }

        /// <summary>
        /// defines the x position of the button
        /// </summary>
        public double XPositionDB
        {
            get { return xPositionDB; }
            set { xPositionDB = value; }
        }

        /// <summary>
        /// defines the y position of the button
        /// </summary>
        public double YPositionDB
        {
            get { return yPositionDB; }
            set { yPositionDB = value; }
        }


        /// <summary>
        /// defines the z position of the button
        /// </summary>
        public double ZPositionDB
        {
            get { return zPositionDB; }
            set { zPositionDB = value; }
        }

        /// <summary>
        /// defines the xyz position and z-order (sorting) of the button (overwrites XY- and ZPositionDB)
        /// </summary>
        public double PositionDB
        {
            get { return positionDB; }
            set { positionDB = value; }
        }

        /// <summary>
        /// Background color. readonly currently set by developer
        /// </summary>
        public double ColorDB
        {
            get { return colorDB; }
            set { colorDB = value; }
        }

        /// <summary>
        /// Text color. readonly currently set by developer
        /// </summary>
        public double TextColorDB
        {
            get { return textColorDB; }
            set { textColorDB = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public TimeClockButton()
        {
            // Starts square; SetButtonProperties resizes the button to 120 by 95.
            this.Width = buttonSize;
            this.Height = buttonSize;
        }

        /// <summary>
        /// Defines the position and look of the button using the buttoproperty variables
        /// </summary>
        public void SetButtonProperties()
        {
            Font textFont = new Font(this.Font.FontFamily, 9, FontStyle.Bold);
            this.Width = buttonWidth;
            this.Height = buttonHeight;

            // Grid cells are 1-based: column 1 starts at x=380, each further column adds 120 px
            // and each row adds 95 px from y=20. Columns of 1 or more get an extra 20 px, so
            // xPositionDB=1 gives x=400 and xPositionDB=2 gives x=520, while xPositionDB=0.5 gives
            // 380-60=320 with no shift.
            if (xPositionDB < 1)
                this.Location = new Point(380 + ((int)((xPositionDB - 1) * buttonWidth)), 20 + ((int)((yPositionDB - 1) * buttonHeight)));
            else
                this.Location = new Point(380 + ((int)((xPositionDB - 1) * buttonWidth)) + 20, 20 + ((int)((yPositionDB - 1) * buttonHeight)));
            
            this.Text = buttonText;
            this.Font = textFont;

            // A negative colour value selects the default colour. The double is turned into an int
            // by parsing its text, so it must be a whole number; a value such as 255.5 makes
            // int.Parse throw FormatException.
            this.ForeColor = (textColorDB >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(textColorDB.ToString())) : SystemColors.ControlText;
            this.BackColor = (colorDB >= 0) ? TimeClockGeneral.ConvertIntToRGBColor(int.Parse(colorDB.ToString())) : TimeClockGeneral.buttonDefColor;

            // An empty path shows no picture. A file that cannot be found leaves the button as
            // text only, but other load errors such as a bad image format are not caught here.
            if (picture != "")
            {
                try
                {
                    this.Image = Image.FromFile(picture);
                    this.TextImageRelation = TextImageRelation.ImageAboveText;
                    this.ImageAlign = ContentAlignment.TopCenter;
                    this.TextAlign = ContentAlignment.BottomCenter;
                }
                catch (System.IO.FileNotFoundException)
                {
                }
            }

            // Keeps the button out of keyboard tab order.
            this.TabStop = false;

            // The database state is read only when this method runs, so the button does not change
            // if the connection comes or goes later until the properties are set again.
            if (TimeClockGeneral.dbConnected || this.AvailableOffline)
            {
                this.Enabled = true;
                this.Font = new Font(this.Font, FontStyle.Bold);
            }
            else
            {
                this.Enabled = false;
                this.Font = new Font(this.Font, FontStyle.Bold);
            }
        }


        /// <summary>
        /// Defines the position and look of the button
        /// </summary>
        /// <param name="buttonPropertyString">A string containing all the button definition</param>
        public void SetButtonProperties(string buttonPropertyString)
        {
            // The setting must hold at least 16 fields in the order written by
            // getButtonProperties; fewer fields throw IndexOutOfRangeException. A semicolon inside
            // the caption or picture path shifts every later field.
            string[] buttonProperties = buttonPropertyString.Split(';');

            ButtonText = buttonProperties[0];
            TimeClockObjectName = buttonProperties[1];
            Method = buttonProperties[2];
            Form = buttonProperties[3];
            Dialog = buttonProperties[4];
            Picture = buttonProperties[5];
            // Only the text "true" in any case counts as true; any other value, including an empty
            // one, gives false.
            CalculateResult = (buttonProperties[6].ToUpper() == "TRUE") ? true : false;
            AvailableOffline = (buttonProperties[7].ToUpper() == "TRUE") ? true : false;
            DirectExecute = (buttonProperties[8].ToUpper() == "TRUE") ? true : false;
            XPositionDB = Convert.ToDouble(buttonProperties[9]);
            YPositionDB = Convert.ToDouble(buttonProperties[10]);
            ZPositionDB = Convert.ToDouble(buttonProperties[11]);
            PositionDB = Convert.ToDouble(buttonProperties[12]);
            ColorDB = Convert.ToDouble(buttonProperties[13]);
            TextColorDB = Convert.ToDouble(buttonProperties[14]);
            LeaveDialogOpen = (buttonProperties[15].ToUpper() == "TRUE") ? true : false;
            // Applies the parsed values at once so the button is placed and coloured as soon as
            // its setting is loaded.
            SetButtonProperties();
        }

        /// <summary>
        /// Puts the buttonproperties into one string
        /// </summary>
        /// <returns></returns>
        public string getButtonProperties()
        {
            // Writes the 16 fields in the same order SetButtonProperties(string) reads them.
            // Booleans come out as "True"/"False", which the reader accepts because it compares in
            // upper case.
            string buttonString = buttonText + ';' + timeClockObjectName + ';' +
                method + ';' + form + ';' + dialog + ';' + picture + ';' +
                CalculateResult.ToString() + ';' + AvailableOffline.ToString() + ';' +
                directExecute.ToString() + ';' + xPositionDB.ToString() + ';' +
                yPositionDB.ToString() + ';' + zPositionDB.ToString() + ';' +
                positionDB.ToString() + ';' + colorDB.ToString() + ';' +
                textColorDB.ToString() + ';' + leaveDialogOpen.ToString();

            return buttonString;
        }
        private double z;
        public double IntegerColorCode
        {
            get
            {
                return z;
            }
            set
            {
                z = value;
            }
        }
    }
}
