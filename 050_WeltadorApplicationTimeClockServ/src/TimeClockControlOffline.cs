/*
 * Keeps an offline copy of what the terminal needs and buffers clockings while the server is away.
 * After an online load, terminal settings, button definitions, detail items and LOV view data are
 * written to isolated-storage files, which the Get methods read back when the server cannot be
 * reached. Employee card data, the transaction buffer and the replay log live under
 * TimeClockGeneral.filePath. Each writer uses FileMode.Create, so every load replaces the previous
 * cache, and each reader expects the exact line format its writer produces. LogOffLineTransaction
 * appends method lines; FileAccessTransFile replays them through ExecuteServerMethod and then
 * deletes the buffer.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.AccessProvider.Activity;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Application.TimeClockServices
{
    public partial class TimeClockControl : UserControl
    {
       
        
        /// <summary>
        /// Overwrites the button cache with one line per TimeClockButton, in buttonList order. Each
        /// line is whatever getButtonProperties returns, and SetButtonProperties(line) must be able
        /// to read it back. It runs only after an online load, so the cache matches the server's
        /// list.
        /// </summary>
        private void FileSetTimeClockTypeDetailData()
        {
            //give the path to act as the local DB;
          
            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockTypeDetailData.dat", FileMode.Create);
            StreamWriter write = new StreamWriter(myFileStream);

            foreach (TimeClockButton tb in buttonList)
                write.WriteLine(tb.getButtonProperties());
            write.Close();
        }

        /// <summary>
        /// Empties buttonList and rebuilds it line by line from the cache. When the file was never
        /// written, the FileMode.Open constructor throws, and nothing in this method catches it.
        /// </summary>
        private void FileGetTimeClockTypeDetailData()
        {
            buttonList.Clear();
          // give the path to act as the LOCAL DB;  
            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockTypeDetailData.dat", FileMode.Open);
            if (myFileStream.CanRead)
            {
                StreamReader MyReader = new StreamReader(myFileStream);
                String line;
                while ((line = MyReader.ReadLine()) != null)
                {
                    TimeClockButton tb = new TimeClockButton();
                    tb.SetButtonProperties(line);
                    buttonList.Add(tb);
                }
                //  clse file //
                MyReader.Close();
            }
        }

       
        /// <summary>
        /// Each detail row becomes one line of COLUMN=value pairs joined by ';', with none after
        /// the last pair, for example POSITION=1;ITEM=EMP_NO. Values that contain ';' or '=' do not
        /// come back whole from FileGetTimeClockDetailItemData.
        /// </summary>
        private void FileSetTimeClockDetailItemData()
        {
            // give the path to act as the LOCAL DB;  
            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockDetailItemData.dat", FileMode.Create);
            StreamWriter write = new StreamWriter(myFileStream);
            String line = "";
            for (int rowNo = 0; rowNo < detailItems.Rows.Count; rowNo++)
            {
                line = "";
                for (int colNo = 0; colNo < detailItems.Columns.Count; colNo++)
                {
                    if ((colNo + 1) == detailItems.Columns.Count)
                        line += detailItems.Columns[colNo].Name + "=" + detailItems.Rows[rowNo][detailItems.Columns[colNo].Name].ToString();
                    else
                        line += detailItems.Columns[colNo].Name + "=" + detailItems.Rows[rowNo][detailItems.Columns[colNo].Name].ToString() + ';';
                }
                write.WriteLine(line);
            }
            write.Close();
        }

        /// <summary>
        /// Splits each line on ';' and then on '='; a pair without '=' gets an empty attribute.
        /// Every value comes back as text, which is enough because Button_Click and CardSwapped
        /// compare POSITION and read ITEM and INIT_VALUE through ToString. As with the button
        /// cache, a missing file throws from the FileMode.Open constructor.
        /// </summary>
        private void FileGetTimeClockDetailItemData()
        {
            // give the path to act as the LOCAL DB;  
            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockDetailItemData.dat", FileMode.Open);
            if (myFileStream.CanRead)
            {
                StreamReader MyReader = new StreamReader(myFileStream);
                ElredorDataTable elredorTable = new ElredorDataTable();
                String line;
                ElredorDataRow elredorRow;
                while ((line = MyReader.ReadLine()) != null)
                {
                    String[] columns = line.Split(';');
                    elredorRow = new ElredorDataRow();
                    for (int i = 0; i < columns.Length; i++)
                    {
                        String[] nameAndValue = columns[i].Split('=');
                        elredorRow.Add(nameAndValue[0],
                                    (nameAndValue.Length > 1) ? new ElredorTextAttribute(nameAndValue[1]) : new ElredorTextAttribute());
                    }
                    elredorTable.Rows.Add(elredorRow);
                }
                detailItems = elredorTable;
                //  clse file //
                MyReader.Close();
            }
            
        }

        /// <summary>
        /// Writes one key=value line per setting. NumericKeyBoard and cardDataExists are written as
        /// TRUE or FALSE, while the Hide flags and CheckMissingOut use bool.ToString, which gives
        /// True or False; FileGetTerminalData reads each with the matching rule.
        /// </summary>
        private void FileSetTerminalData()
        {
            // give the path to act as the LOCAL DB;  
            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockTerminalData.dat", FileMode.Create);
            StreamWriter myWriter = new StreamWriter(myFileStream);
            myWriter.WriteLine("currentTimeClockType="+currentTimeClockType);
            myWriter.WriteLine("NumericKeyBoard=" + (numericKeyBoard ? "TRUE" : "FALSE"));
            myWriter.WriteLine("TimeZoneOffset=" + TimeZoneOffset);
            myWriter.WriteLine("TimeOutReuseValues=" + TimeOutReuseValues);
            myWriter.WriteLine("TimeOutDialoxBox=" + TimeOutDialoxBox);
            myWriter.WriteLine("BgAndTextColor=" + BgAndTextColor);
            myWriter.WriteLine("TextColor=" + TextBoxColor);
            myWriter.WriteLine("InfoText=" + InfoText);
            myWriter.WriteLine("DefaultCompanyID=" + DefaultCompanyID);
            myWriter.WriteLine("DefaultOrgCode=" + DefaultOrgCode);
            myWriter.WriteLine("DefaultOutOrgCode=" + DefaultOutOrgCode);
            myWriter.WriteLine("BackgroundColor=" + bckgroundColor);            
            myWriter.WriteLine("HidePrint=" + hidePrint);
            myWriter.WriteLine("HideHelp=" + hideHelp);
            myWriter.WriteLine("HideConfirmation=" + hideConfirm);
            myWriter.WriteLine("BackgroundImage=" + backgroundImage);
            myWriter.WriteLine("CheckMissingOut=" + notifyMissingClocking.ToString());
            myWriter.WriteLine("TerminalCode=" + machineName);
            myWriter.WriteLine("cardDataLength=" + TimeClockGeneral.cardDataLength);
            myWriter.WriteLine("cardStartCompanyId=" + TimeClockGeneral.cardStartCompanyId);
            myWriter.WriteLine("cardEndcompanyId=" + TimeClockGeneral.cardEndcompanyId);
            myWriter.WriteLine("cardStartEmpNo=" + TimeClockGeneral.cardStartEmpNo);
            myWriter.WriteLine("cardEndEmpNo=" + TimeClockGeneral.cardEndEmpNo);
            myWriter.WriteLine("cardStartCardNo=" + TimeClockGeneral.cardStartCardNo);
            myWriter.WriteLine("cardEndCardNo=" + TimeClockGeneral.cardEndCardNo);
            myWriter.WriteLine("cardContents=" + TimeClockGeneral.cardContents);
            myWriter.WriteLine("cardStartCharacter=" + TimeClockGeneral.cardStartCharacter);
            myWriter.WriteLine("cardDataExists=" + (TimeClockGeneral.cardDataExists ? "TRUE" : "FALSE"));

            myWriter.Close();
        }

        /// <summary>
        /// Reads the key=value lines back. Only the text between the first and second '=' is kept,
        /// so an InfoText that contains '=' is cut short. Unknown keys are ignored. Any error, a
        /// missing file included, is shown with its full text, and the settings read so far stay in
        /// place.
        /// </summary>
        private void FileGetTerminalData()
        {
            try
            {
                // give the path to act as the LOCAL DB;  
                IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream("TimeClockTerminalData.dat", FileMode.Open);
                if (myFileStream.CanRead)
                {
                    StreamReader myReader = new StreamReader(myFileStream);

                    String line;
                    while ((line = myReader.ReadLine()) != null)
                    {
                        String[] nameValuePair = line.Split('=');
                        switch (nameValuePair[0])
                        {
                            case "currentTimeClockType":
                                currentTimeClockType = nameValuePair[1];
                                break;
                            case "NumericKeyBoard":
                                numericKeyBoard = ((nameValuePair[1] == "TRUE") ? (true) : (false));
                                break;
                            case "TimeZoneOffset":
                                TimeZoneOffset = Convert.ToDouble(nameValuePair[1]);
                                break;
                            case "TimeOutReuseValues":
                                TimeOutReuseValues = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "TimeOutDialoxBox":
                                TimeOutDialoxBox = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "BgAndTextColor":
                                BgAndTextColor = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "TextColor":
                                TextBoxColor = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "InfoText":
                                InfoText = nameValuePair[1];
                                break;
                            case "DefaultCompanyID":
                                DefaultCompanyID = nameValuePair[1];
                                break;
                            case "DefaultOrgCode":
                                DefaultOrgCode = nameValuePair[1];
                                break;
                            case "DefaultOutOrgCode":
                                DefaultOutOrgCode = nameValuePair[1];
                                break;
                            case "BackgroundColor":
                                bckgroundColor = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "BackgroundImage":
                                backgroundImage = nameValuePair[1];
                                break;
                            case "CheckMissingOut":
                                // Only the exact text "False", as bool.ToString writes it, turns
                                // this off.
                                notifyMissingClocking=( nameValuePair[1]=="False")?false:true;
                                break;
                            case "TerminalCode":
                                machineName = nameValuePair[1];
                                break;                            
                            case "HidePrint":
                                hidePrint = Convert.ToBoolean(nameValuePair[1]);
                                break;
                            case "HideHelp":
                                hideHelp = Convert.ToBoolean(nameValuePair[1]);
                                break;
                            case "HideConfirmation":
                                hideConfirm = Convert.ToBoolean(nameValuePair[1]);
                                break;
                            case "cardDataLength":
                                TimeClockGeneral.cardDataLength = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardStartCompanyId":
                                TimeClockGeneral.cardStartCompanyId = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardEndcompanyId":
                                TimeClockGeneral.cardEndcompanyId = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardStartEmpNo":
                                TimeClockGeneral.cardStartEmpNo = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardEndEmpNo":
                                TimeClockGeneral.cardEndEmpNo = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardStartCardNo":
                                TimeClockGeneral.cardStartCardNo = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardEndCardNo":
                                TimeClockGeneral.cardEndCardNo = Convert.ToInt32(nameValuePair[1]);
                                break;
                            case "cardContents":
                                TimeClockGeneral.cardContents = nameValuePair[1];
                                break;
                            case "cardStartCharacter":
                                TimeClockGeneral.cardStartCharacter = nameValuePair[1];
                                break;
                            case "cardDataExists":
                                TimeClockGeneral.cardDataExists = (nameValuePair[1]=="TRUE")?true:false;
                                break;
                        }
                    }
                    //  clse file //
                    myReader.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Writes every rtt_emp_reg row as comma-separated text after a header line, with NVL
        /// turning null card and alias values into the text null. The file under filePath is
        /// recreated before the query runs, so after a failed query it holds only the header. A
        /// success while offline brings the terminal back online.
        /// </summary>
        private void FileSetEmployeeCardData()
        {            
            ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdExecute.CommandText = "SELECT  company_id, emp_no, wage_class,NVL(emp_card,'null'),NVL(company_alias,'null')\r\n" +
                                "                                FROM    rtt_emp_reg";
            ElredorDataTable dt;
            StreamWriter myWriter = new StreamWriter(Path.Combine(TimeClockGeneral.filePath,"EmpCardData.txt"));
            myWriter.WriteLine("company_id, emp_no, wage_class, emp_card, company_alias");
            if (TimeClockGeneral.InvokeServerReader(ref cmdExecute, out dt))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    myWriter.WriteLine(dt.Rows[i][0].ToString() + "," + dt.Rows[i][1].ToString() + "," + dt.Rows[i][2].ToString()
                                + "," + dt.Rows[i][3].ToString() + "," + dt.Rows[i][4].ToString());
                }
                if (!TimeClockGeneral.dbConnected)
                    GoOnLine();
            }
            else
            {
                if (TimeClockGeneral.dbConnected && TimeClockGeneral.offlineAllowed)
                    GoOffLine();
            }
            myWriter.Close();
        }

        /// <summary>
        /// Appends one method line per buffered clocking, then the screen says the transaction was
        /// buffered.
        /// </summary>
        private void LogOffLineTransaction(String transactionText)
        {
            StreamWriter myLogWriter = new StreamWriter(Path.Combine(TimeClockGeneral.filePath, "TimeClockTrans.txt"), true);

            myLogWriter.WriteLine(transactionText);
            myLogWriter.Close();
            SetDisplayScreen("INIT", Weltador.Application.TimeClockServices.Properties.Resources.TEXT_ThankYou, Weltador.Application.TimeClockServices.Properties.Resources.TEXT_TransactionBuffered);
        }

        /// <summary>
        /// Replays the transaction file line by line through ExecuteServerMethod with null dialog
        /// values, so each name=value pair binds from its own text. The out argument reuses line,
        /// so the replay text for each line is what gets appended to TimeClockTransLog.txt. After
        /// the loop the buffer file is deleted, and a false status shows a message. Exceptions are
        /// shown in a message box.
        /// </summary>
        private void FileAccessTransFile()
        {
            String line;
            bool status = true; 
            try
            {

                if (File.Exists(Path.Combine(TimeClockGeneral.filePath, "TimeClockTrans.txt")))
                {
                    StreamReader myfile = new StreamReader(Path.Combine(TimeClockGeneral.filePath, "TimeClockTrans.txt"));
                    StreamWriter myLogWriter = new StreamWriter(Path.Combine(TimeClockGeneral.filePath, "TimeClockTransLog.txt"), true);
                    String ServerResult="";
                    while ((line = myfile.ReadLine()) != null)
                    {
                        ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                        if (!ExecuteServerMethod(line, null, out ServerResult, null, ref cmdExecute, out line))
                            status = false;
                        myLogWriter.WriteLine(line);
                    }
                    myfile.Close();
                    myLogWriter.Close();
                    File.Delete(Path.Combine(TimeClockGeneral.filePath, "TimeClockTrans.txt"));
                    if (!status)
                        MessageBox.Show("ERROR_LoadDbFromTransFile");
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Finds each distinct LOV view name used by detail items, cut before any '(' by an LPAD to
        /// that length. For EMP_LOV(COMPANY_ID) the '(' is at position 8, so LPAD to 7 keeps
        /// EMP_LOV. Entries that differ only in the part in parentheses give the same name, and
        /// that view's files are written once for each entry.
        /// </summary>
        private void SaveLovViewsAll()
        {
            ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdExecute.CommandText = "SELECT  lpad(lov_view,DECODE(instr(lov_view, '('),0,Length(lov_view),instr(lov_view, '(')-1)) \r\n" +
                                "                                FROM    time_clock_detail_item \r\n" +
                                "                                WHERE   lov_view IS NOT NULL \r\n" +
                                "                                GROUP BY lov_view";
            ElredorDataTable dt;
            if (TimeClockGeneral.InvokeServerReader(ref cmdExecute, out dt))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    StoreViewDetails(dt.Rows[i][0].ToString());
                }
                if (!TimeClockGeneral.dbConnected)
                    GoOnLine();
            }
            else
            {
                if (TimeClockGeneral.dbConnected && TimeClockGeneral.offlineAllowed)
                    GoOffLine();
            }
        }
        /// <summary>
        /// Asks Reference_Sys for the view's key, column, prompt and type lists, then selects those
        /// columns from the view. The rows are stored as a serialized byte array in viewName.xml
        /// and the four lists in PROPERTIES_viewName.dat, both in isolated storage. An empty column
        /// list writes nothing and takes the failure branch, which goes offline when allowed.
        /// </summary>
        private void StoreViewDetails(string viewName)
        {
            ElredorDataTable dt;

            String cmd = "DECLARE\r\n"+
                                "                                    view_name_   VARCHAR2(30);\r\n" +
                                "                                    key_names_   VARCHAR2(32000);\r\n" +
                                "                                    col_names_   VARCHAR2(32000);\r\n" +
                                "                                    col_prompts_ VARCHAR2(32000);\r\n" +
                                "                                    col_types_   VARCHAR2(32000); \r\n" +
                                "                                 BEGIN\r\n" +
                                "                                    Reference_Sys.Get_Lov_Properties(:VIEW_NAME,\r\n" +
                                "                                                                     :KEY_NAMES,\r\n" +
                                "                                                                     :COL_NAMES,\r\n" +
                                "                                                                     :COL_PROMPTS,\r\n" +
                                "                                                                     :COL_TYPES);\r\n" +
                                "                                 END;";
            ElredorPLSQLSelectCommand cmdExecute = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmdExecute.CommandText = cmd;
            ElredorTextAttribute KEY_NAMES = new ElredorTextAttribute("");
            ElredorTextAttribute COL_NAMES = new ElredorTextAttribute("");
            ElredorTextAttribute COL_PROMPTS = new ElredorTextAttribute("");
            ElredorTextAttribute COL_TYPES = new ElredorTextAttribute("");
            cmdExecute.BindVariables.Add(new Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariable(Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariableDirection.In, "VIEW_NAME", new Weltador.Elredor.Data.ElredorTextAttribute(viewName)));
            cmdExecute.BindVariables.Add(new Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariable(Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariableDirection.Out, "KEY_NAMES", KEY_NAMES));
            cmdExecute.BindVariables.Add(new Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariable(Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariableDirection.Out, "COL_NAMES", COL_NAMES));
            cmdExecute.BindVariables.Add(new Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariable(Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariableDirection.Out, "COL_PROMPTS", COL_PROMPTS));
            cmdExecute.BindVariables.Add(new Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariable(Weltador.Elredor.AccessProvider.PLSQL.ElredorBindVariableDirection.Out, "COL_TYPES", COL_TYPES));
            if (TimeClockGeneral.InvokeServercall(ref cmdExecute))
            {
                ElredorPLSQLSelectCommand cmdSelect = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                cmdSelect.CommandText = "SELECT " + COL_NAMES.ToString() + " FROM " + viewName;
                if (COL_NAMES.ToString() != "" && TimeClockGeneral.InvokeServerReader(ref cmdSelect, out dt))
                {
                    if (dt != null)
                    {
                        // SaveBytes(true) gives the table as bytes, and XmlSerializer writes a
                        // byte array as base64 text.
                        byte[] binData = dt.SaveBytes(true);
                        //Write the file
                        try
                        {
                            XmlSerializer ser = new XmlSerializer(typeof(byte[]));
                            IsolatedStorageFileStream myFileStream = new IsolatedStorageFileStream(viewName+ ".xml", FileMode.Create);
                            StreamWriter myWriter = new StreamWriter(myFileStream);
                            ser.Serialize(myWriter, binData);
                            myWriter.Close();
                        
                            IsolatedStorageFileStream myPropFileStream = new IsolatedStorageFileStream("PROPERTIES_" + viewName + ".dat", FileMode.Create);
                            StreamWriter myPropWriter = new StreamWriter(myPropFileStream);
                            myPropWriter.WriteLine("keyNames=" + KEY_NAMES);
                            myPropWriter.WriteLine("columnNames=" + COL_NAMES);
                            myPropWriter.WriteLine("columnPrompts=" + COL_PROMPTS);
                            myPropWriter.WriteLine("columnTypes=" + COL_TYPES);
                            myPropWriter.Close();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                    if (!TimeClockGeneral.dbConnected)
                        GoOnLine();

                }
                else
                {
                    if (TimeClockGeneral.dbConnected && TimeClockGeneral.offlineAllowed)
                        GoOffLine();

                }
            }
            else
            {
                if (TimeClockGeneral.dbConnected && TimeClockGeneral.offlineAllowed)
                    GoOffLine();

            }
        }
       
    }
}
