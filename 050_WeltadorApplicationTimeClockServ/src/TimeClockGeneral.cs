/*
 * Holds shared static state and helpers for the time clock screens.
 * CreateElredorPLSQLSelectCommand builds PL/SQL commands from the shared connection or activity
 * context. InvokeServercall and InvokeServerReader then run them and sort ElredorSystemException
 * failures, by Oracle error pattern and by the offlineAllowed flag, into a shown error, returned
 * error text or a false result. Other helpers fill a DataGridView from a result table, restore a
 * saved view from isolated storage, pick text colors, and look up company and employee ids in the
 * comma-separated EmpCardData.txt file under filePath. All members are static, so every caller
 * shares the same connection, flags and card settings.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using System.Xml.Serialization;
using System.IO.IsolatedStorage;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Weltador.Application.TimeClockServices
{
    public abstract class TimeClockGeneral
    {
        public static DateTime lastCalendarDate = DateTime.MaxValue;
        public const Char fieldSeperator = ';';
        public static bool dbConnected;
        /// <summary>
        /// Chooses which catch branch the Invoke methods take: when true, failures that match none
        /// of the Oracle patterns are not shown and only make the call return false.
        /// </summary>
        public static bool offlineAllowed;
        /// <summary>
        /// When not null, CreateElredorPLSQLSelectCommand builds commands on this connection;
        /// otherwise it falls back to serverCtx.
        /// </summary>
        public static ElredorConnection conn;
        public static ElredorActivityContext serverCtx;
        public static IElredorHelpService helpService;

        public static string filePath = "";
        public static int cardDataLength = 0;
        public static int cardStartCompanyId = 0;
        public static int cardEndcompanyId = 0;
        public static int cardStartEmpNo = 0;
        public static int cardEndEmpNo = 0;
        public static int cardStartCardNo = 0;
        public static int cardEndCardNo = 0;
        public static string cardContents = "";
        public static string cardStartCharacter = "";
        public static bool cardDataExists = false;
        public static int isShpordInstalled;
        public static Color buttonDefColor = Color.FromArgb(190, 190, 190);
        /// <summary>
        /// Left as Color.Empty until assigned; setLabelTxtCol applies whatever value it holds at
        /// the time of the call.
        /// </summary>
        public static Color dialogTextColor;
        /// <summary>
        /// Needs ORA-201 plus two digits and a colon at the very start of the inner server fault
        /// message; GetMessage relies on this ten-character prefix when it strips it.
        /// </summary>
        private static Regex f1ORAError = new Regex("^ORA-201\\d\\d:", RegexOptions.Compiled);
        /// <summary>
        /// These two patterns match anywhere in the message, and a hit makes the Invoke methods
        /// return false without showing anything.
        /// </summary>
        private static Regex f1ORAError2 = new Regex("ORA-010\\d\\d", RegexOptions.Compiled);
        private static Regex f1ORAError3 = new Regex("ORA-125\\d\\d", RegexOptions.Compiled);
        public static Color dialogBackColor = SystemColors.Control;
        /// <summary>
        /// Both values are read once when the class is first used, so a later change of the thread
        /// culture is not reflected here.
        /// </summary>
        public static NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
        public static string decimalSeprator = nfi.NumberDecimalSeparator;

        /// <summary>
        /// Runs cmd as a non-query and returns true on success. If the inner server fault of an
        /// ElredorSystemException matches ORA-010xx or ORA-125xx, the method returns false
        /// silently. On an ORA-201xx fault it shows the error and still returns true. Any other
        /// failure returns false without a message when offlineAllowed is set. Otherwise it shows
        /// either the more-windows message (for an inner InvalidOperationException) or the error
        /// itself, and returns true. Exceptions of other types are not caught.
        /// </summary>
        public static bool InvokeServercall(ref ElredorPLSQLSelectCommand cmd)
        {
            bool error = true;
            ElredorSystemException systemError;
            if (offlineAllowed)
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    // Checked before the ORA-201 pattern, so a message holding both kinds of code
                    // counts as a silent false.
                    if (ex.InnerException is ElredorServerFaultException &&
                        (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        systemError.Show();
                    }
                    else
                    {
                        // Offline mode swallows every other failure, including one with no inner
                        // exception, and reports it only through the false result.
                        error = false;
                    }
                }
            }
            else
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    if (ex.InnerException is ElredorServerFaultException &&
                        (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        systemError.Show();
                    }
                    else if (systemError != null && systemError.InnerException is InvalidOperationException)
                    {
                        // An inner InvalidOperationException is reported with the resource message
                        // about more than one time clock window, not with the error itself.
                        ElredorMessageBox.Show(Properties.Resources.ERROR_MoreTimeclockWindows, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        systemError.Show();
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Sorts failures the same way as the overload without errorText, and returns the same
        /// values. ORA-201xx faults are not shown, and neither is any other unmatched fault in
        /// online mode: their message goes to errorText after GetMessage strips the Oracle prefix.
        /// errorText stays empty on success and on every branch that returns false. The
        /// more-windows case still shows a message box.
        /// </summary>
        public static bool InvokeServercall(ref ElredorPLSQLSelectCommand cmd, out string errorText)
        {
            bool error = true;
            errorText = "";
            ElredorSystemException systemError;

            if (offlineAllowed)
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    if (ex.InnerException is ElredorServerFaultException &&
                        (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        // For a message such as 'ORA-20110: KEY: Text', GetMessage gives ' Text'.
                        errorText = GetMessage(ex.InnerException.Message);
                    }
                    else
                    {
                        error = false;
                    }
                }
            }
            else
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    if (ex.InnerException is ElredorServerFaultException &&
                        (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        errorText = GetMessage(ex.InnerException.Message);
                    }
                    else if (systemError != null && systemError.InnerException is InvalidOperationException)
                    {
                        ElredorMessageBox.Show(Properties.Resources.ERROR_MoreTimeclockWindows, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Uses the inner exception's message when there is one, else the outer message.
                        errorText = GetMessage(ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Runs cmd as a reader and hands back its table through returnTable. Failures are sorted
        /// and the result returned as in the first InvokeServercall. returnTable is set to a new
        /// empty table first, so on a caught failure the caller receives that empty table.
        /// </summary>
        public static bool InvokeServerReader(ref ElredorPLSQLSelectCommand cmd, out ElredorDataTable returnTable)
        {
            bool error = true;
            ElredorSystemException systemError;
            returnTable = new ElredorDataTable();

            if (offlineAllowed)
            {
                try
                {
                    returnTable = cmd.ExecuteReader();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    if (ex.InnerException is ElredorServerFaultException &&
                       (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        systemError.Show();
                    }
                    else
                        error = false;
                }
            }
            else
            {
                try
                {
                    returnTable = cmd.ExecuteReader();
                }
                catch (ElredorSystemException ex)
                {
                    systemError = ex;
                    if (ex.InnerException is ElredorServerFaultException &&
                       (f1ORAError2.IsMatch(ex.InnerException.Message) || f1ORAError3.IsMatch(ex.InnerException.Message)))
                    {
                        error = false;
                    }
                    else if ((ex.InnerException is ElredorServerFaultException) && f1ORAError.IsMatch(ex.InnerException.Message))
                    {
                        systemError.Show();
                    }
                    else if (systemError != null && systemError.InnerException is InvalidOperationException)
                    {
                        ElredorMessageBox.Show(Properties.Resources.ERROR_MoreTimeclockWindows, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        systemError.Show();
                    }
                }
            }
            return error;
        }

        /// <summary>
        /// Prefers the shared conn; when it is null, builds the command on serverCtx instead. A
        /// failure there is reported to the user and the method returns null, so callers must check
        /// the result before use. Setting CatchExceptions to false is a lasting change on the
        /// shared connection, seen by every later command built on it.
        /// </summary>
        public static ElredorPLSQLSelectCommand CreateElredorPLSQLSelectCommand()
        {
            ElredorPLSQLSelectCommand command;

            if (conn != null)
            {
                command = new ElredorPLSQLSelectCommand(conn);
                // Turns off exception catching on the connection, so failures reach the
                // ElredorSystemException handlers in InvokeServercall.
                conn.CatchExceptions = false;
                return command;
            }
            else
            {
                try
                {
                    command = new ElredorPLSQLSelectCommand(serverCtx);
                    return command;
                }
                catch (ElredorSystemException systemError)
                {
                    if (systemError != null && systemError.InnerException is InvalidOperationException)
                    {
                        ElredorMessageBox.Show(Properties.Resources.ERROR_MoreTimeclockWindows, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        systemError.Show();
                    }
                }
            }
            // Reached only after a failed serverCtx construction has been reported.
            return null;

        }

        //removes the oracle error prefixes from the error messages
        private static string GetMessage(string message)
        {
            StringBuilder myMsg = new StringBuilder("");


            // Only messages with the ORA-201xx prefix are trimmed; all others are returned
            // unchanged. Substring(11) drops the ten-character prefix and the space after it.
            // Example: 'ORA-20110: KEY: Text' becomes 'KEY: Text'. Splitting that on ':' gives
            // 'KEY', which has no space, so everything up to and including the first colon is
            // removed, leaving ' Text'.
            if (f1ORAError.IsMatch(message))
            {
                //removes "ORA-20999: " prefix
                message = message.Substring(11);

                // When there is no further colon, or the text before it contains a space, nothing
                // is appended and an empty string is returned.
                string[] tmpSplit = message.Split(':');

                //This condition causes that in some cases a string table error 
                //will be recognized as a part of the application message.
                if (tmpSplit.Length > 1 && !tmpSplit[0].Contains(" "))
                {
                    myMsg.Append(message);
                    //removes the message prefix and error code
                    myMsg.Remove(0, message.IndexOf(":") + 1);
                }
            }
            else
            {
                myMsg.Append(message);
            }
            return myMsg.ToString();
        }

        /// <summary>
        /// Convert integer(.net integer) to RGB color
        /// </summary>
        public static Color ConvertIntToRGBColor(int IntegerColorCode)
        {
            // Reverses the bytes on big-endian machines so that index 0 is always the least
            // significant byte; the highest byte is never read.
            byte[] intBytes = BitConverter.GetBytes(IntegerColorCode);
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(intBytes);
            
            byte b = intBytes[0];
            byte g = intBytes[1];
            byte r = intBytes[2];
            
            return Color.FromArgb(Convert.ToInt32(b), Convert.ToInt32(g), Convert.ToInt32(r));
        }

        /// <summary>
        /// Copies every cell of resultTable to strings first, then clears the grid's rows and
        /// selection and adds one grid row per table row, in column order. Returns false and leaves
        /// the grid untouched when the table has no columns. Rows can only be added when the grid
        /// already has columns, such as those FillGridHeaders creates.
        /// </summary>
        public static bool FillGridWithCommandData(ref ElredorDataTable resultTable, ref DataGridView dataGrid)
        {
            int rowCount, colCount = resultTable.Columns.Count;
            string[,] stringData = null;
            if (colCount > 0)
            {
                // Sized from resultTable.Rows.Count, so a table with columns but no rows still
                // clears the grid and returns true.
                stringData = new string[resultTable.Rows.Count, colCount];
                rowCount = 0; int colNo = 0;
                foreach (ElredorDataRow rowVariable in resultTable.Rows)
                {
                    colNo = 0;
                    foreach (ElredorDataColumn colVariable in rowVariable.Columns)
                    {
                        stringData[rowCount, colNo] = resultTable.Rows[rowCount][colNo].ToString();
                        colNo++;
                    }
                    rowCount++;
                }

                // Clearing happens only after all cells are copied, so an exception while reading
                // the table leaves the grid as it was.
                dataGrid.Rows.Clear();
                dataGrid.ClearSelection();
                for (rowCount = 0; rowCount < stringData.GetLength(0); rowCount++)
                {
                    string[] row = new string[colCount];
                    for (colNo = 0; colNo < colCount; colNo++)
                        row[colNo] = stringData[rowCount, colNo];
                    dataGrid.Rows.Add(row);
                    // Lets the window process pending messages after each added row, so long
                    // results keep the UI responsive; other event handlers may run while the grid
                    // is half filled.
                    System.Windows.Forms.Application.DoEvents();
                }
                // Switches column sizing to fill the grid width, replacing the header-based mode
                // that FillGridHeaders sets.
                dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Replaces all grid columns with one column per prompt. Each column is named from
        /// dbNameCollection at the same index and uses the prompt both as header text and as Tag.
        /// Returns false without touching the grid when the two arrays differ in length. Any
        /// exception also returns false, and the columns added up to that point remain.
        /// </summary>
        public static bool FillGridHeaders(ref string[] dbNameCollection, ref string[] promptCollection, ref DataGridView dataGrid)
        {
            string prompt;
            int nColumn;
            if (dbNameCollection.Length == promptCollection.Length)
            {
                try
                {
                    dataGrid.Columns.Clear();
                    int nCount = 0;

                    foreach (string prompts in promptCollection)
                    {
                        prompt = prompts;
                        nColumn = dataGrid.Columns.Add(dbNameCollection[nCount++], prompt);
                        dataGrid.Columns[nColumn].Tag = prompt;
                    }
                    dataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Restores a saved view from the default isolated storage store. viewName + '.xml' holds
        /// an XML-serialized byte array that is loaded into the returned table. 'PROPERTIES_' +
        /// viewName + '.dat' holds key=value lines. Both files are opened with FileMode.Open, so a
        /// missing file throws to the caller. columnNames and columnPrompts stay empty when their
        /// keys are absent.
        /// </summary>
        public static ElredorDataTable GetViewDetails(string viewName, out string columnNames, out string columnPrompts)
        {
            ElredorDataTable resultTable = new ElredorDataTable();
            columnPrompts = "";
            columnNames = "";

            //create the XmlSerializer object
            XmlSerializer Serializer = new XmlSerializer(typeof(byte[]));


            //create a new isolated stream and load the file saved under 'viewname'
            IsolatedStorageFileStream rdStream = new IsolatedStorageFileStream(viewName + ".xml", FileMode.Open);

            //If the stream was opened successfully
            if (rdStream.CanRead)
            {
                StreamReader reader = new StreamReader(rdStream);

                //load the actual dataview from the saved file
                byte[] octets = (byte[])Serializer.Deserialize(reader);
                resultTable.LoadBytes(octets, true);
                reader.Close();
            }

            IsolatedStorageFileStream readPropsStream = new IsolatedStorageFileStream("PROPERTIES_" + viewName + ".dat", FileMode.Open);
            if (readPropsStream.CanRead)
            {
                StreamReader reader = new StreamReader(readPropsStream);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Only the text between the first and second '=' is kept, and unknown keys are
                    // ignored. A later line with the same key overwrites an earlier one.
                    string[] parameters = line.Split('=');
                    switch (parameters[0])
                    {
                        case "columnPrompts":
                            columnPrompts = parameters[1];
                            break;
                        case "columnNames":
                            columnNames = parameters[1];
                            break;
                    }
                }

                reader.Close();
            }

            return resultTable;
        }

        /// <summary>
        /// Returns black or white, whichever contrasts with the given color by weighted luminance;
        /// alpha is ignored. Example: (200,200,200) has luminance 200/255 ≈ 0.78 and darkness ≈
        /// 0.22, so the result is black. (0,0,128) has luminance 14.6/255 ≈ 0.06 and darkness ≈
        /// 0.94, so the result is white. A darkness of exactly 0.5 counts as dark.
        /// </summary>
        public static Color ContrastColor(Color color)
        {
            int shade = 0;

            // Counting the perceptive luminance - human eye favors green color... 
            double darkness = 1 - (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) / 255;

            if (darkness < 0.5)
                shade = 0; // bright colors - black font
            else
                shade = 255; // dark colors - white font

            return Color.FromArgb(shade, shade, shade);
        }

        /// <summary>
        /// Walks the control tree below control and gives each Label and GroupBox the current
        /// dialogTextColor. It recurses only into controls that are neither, so the children of a
        /// GroupBox are not visited.
        /// </summary>
        public static void setLabelTxtCol(Control control)
        {
            foreach (Control lControl in control.Controls)
            {
                if(lControl is Label)
                {
                    Label lLabel = (Label)lControl;
                    lLabel.ForeColor = dialogTextColor;
                }
                else if(lControl is GroupBox)
                {
                    GroupBox lGroupBox = (GroupBox)lControl;
                    lGroupBox.ForeColor = dialogTextColor;
                }
                else
                {
                    if (lControl.Controls.Count > 0)
                    {
                        setLabelTxtCol(lControl);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a card number in EmpCardData.txt, splitting each line on commas with empty
        /// fields dropped. Field 0 is compared with the company id, field 1 is returned as the
        /// employee id, field 3 is matched against cardNumber, and field 4 is a second place to
        /// match the company. All comparisons ignore case under the current culture. If the file is
        /// missing, empId stays null and companyId is unchanged. Any exception is shown in a
        /// message box and leaves empId null.
        /// </summary>
        public static void FileGetCompanyEmployeeFromCardInformation(ref string companyId, out string empId, string cardNumber)
        {
            string[] lines;
            List<Result> resultList;

            empId = null;

            try
            {
                if (File.Exists(Path.Combine(filePath, "EmpCardData.txt")))
                {
                    lines = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"));

                    // Without a company, the card must match exactly one line. One match sets both
                    // ids. Several matches show the card-must-be-unique message and leave empId
                    // null and companyId unchanged. No match sets both to empty strings. Example:
                    // the line 'C1,E7,X,4711' with cardNumber '4711' gives companyId 'C1' and
                    // empId 'E7'.
                    if (companyId == null || companyId == "")
                    {
                        // Because empty entries are removed, a line such as 'C1,E7,,4711' has only
                        // three fields, and values[3] throws into the catch below.
                        resultList = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"))
                                  .Where(line => !string.IsNullOrEmpty(line))
                                  .Select(line => line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                  .Where(values => values[3].Equals(cardNumber, StringComparison.CurrentCultureIgnoreCase))
                                  .Select(values => new Result(values[0], values[1]))
                                  .ToList<Result>();

                        if (resultList.Count == 1)
                        {
                            companyId = resultList[0].CompanyID;
                            empId = resultList[0].EmployeeID;
                        }
                        else if (resultList.Count > 1)
                        {
                            DialogResult dialogResult = ElredorMessageBox.Show(Properties.Resources.ERROR_CardMustBeUnique, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            companyId = "";
                            empId = "";
                        }

                    }
                    else
                    {
                        // Copied to a local because a lambda cannot capture a ref parameter.
                        string compId = companyId;

                        //get list of employees
                        var employeeIds = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"))
                                      .Where(line => !string.IsNullOrEmpty(line))
                                      .Select(line => line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                      .Where(values => values[0].Equals(compId, StringComparison.CurrentCultureIgnoreCase))
                                      .Where(values => values[3].Equals(cardNumber, StringComparison.CurrentCultureIgnoreCase))
                                      .Select(values => values[1])
                                      .ToList<string>();
                        // Several matches are allowed here; the first matching line in file order
                        // wins.
                        if (employeeIds.Count > 0)
                        {
                            empId = employeeIds[0];
                        }
                        else
                        {
                            // Falls back to matching the company against field 4 when no line
                            // matches it in field 0; with no match either way, empId becomes an
                            // empty string.
                            employeeIds = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"))
                                      .Where(line => !string.IsNullOrEmpty(line))
                                      .Select(line => line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                      .Where(values => values[4].Equals(compId, StringComparison.CurrentCultureIgnoreCase))
                                      .Where(values => values[3].Equals(cardNumber, StringComparison.CurrentCultureIgnoreCase))
                                      .Select(values => values[1])
                                      .ToList<string>();
                            if (employeeIds.Count > 0)
                                empId = employeeIds[0];
                            else
                                empId = "";
                        }

                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return;
        }

        /// <summary>
        /// Finds the company for empId by matching field 1 of each EmpCardData.txt line, ignoring
        /// case. companyId is set only when exactly one line matches. With several matches it shows
        /// the card-must-be-unique message and stays empty. With no match, a missing file or a
        /// caught exception it also stays empty. An employee listed on more than one line, for
        /// example with two cards, counts as several matches.
        /// </summary>
        public static void FileGetCompanyFromEmployeeId(out string companyId, string empId)
        {
            string[] lines;
            List<Result> resultList;
            companyId = "";

            try
            {
                if (File.Exists(Path.Combine(filePath, "EmpCardData.txt")))
                {
                    lines = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"));

                    resultList = File.ReadAllLines(Path.Combine(filePath, "EmpCardData.txt"))
                                  .Where(line => !string.IsNullOrEmpty(line))
                                  .Select(line => line.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
                                  .Where(values => values[1].Equals(empId, StringComparison.CurrentCultureIgnoreCase))
                                  .Select(values => new Result(values[0], values[1]))
                                  .ToList<Result>();

                    if (resultList.Count == 1)
                    {
                        companyId = resultList[0].CompanyID;
                    }
                    else if (resultList.Count > 1)
                    {
                        DialogResult dialogResult = ElredorMessageBox.Show(Properties.Resources.ERROR_CardMustBeUnique, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
            return;
        }

        /// <summary>
        /// Joins the dictionary into one string: each key is followed by char 31, its value and
        /// char 30, so even the last pair ends with char 30. Example: {A=1, B=2} gives 'A', 31,
        /// '1', 30, 'B', 31, '2', 30. Pairs come out in the dictionary's enumeration order, and an
        /// empty dictionary gives an empty string.
        /// </summary>
        public static string getAttrString(Dictionary<string, string> vals)
        {
            StringBuilder sb = new StringBuilder();
            String delim;

            string recordDelim = Convert.ToChar(30).ToString();
            delim = Convert.ToChar(31).ToString();

            foreach (KeyValuePair<string, string> pair in vals)
            {
                sb.Append(pair.Key);
                sb.Append(delim);
                sb.Append(pair.Value);
                sb.Append(recordDelim);
            }
            return sb.ToString();

        }
    }
}
