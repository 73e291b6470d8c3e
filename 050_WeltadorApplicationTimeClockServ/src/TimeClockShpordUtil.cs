/*
 * Bridges the time clock to the shop order clocking procedures on the server by building PL/SQL
 * command text with bound variables and running it through TimeClockGeneral. GetShpordParameters
 * reads an employee's clocking state in one server call and keeps the resolved company in a static
 * field. The two employee resume builders later bind that field, so that call must succeed before
 * they are used. Those builders only add bind variables to a caller's command and return text for
 * the caller to run; GetAutoResumeValue reads the auto-resume outcome back afterwards. Resume
 * prompts arrive as delimited name=value messages, which the parsing and composing helpers turn
 * into one dialog text, and GetResumeTeamOperationsMethod uses them to decide, with or without
 * asking the user, whether to resume a team's operations.
 */
using System;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;

namespace Weltador.Application.TimeClockServices
{
    /// <summary>
    /// Provides TimeClock Server Service functionality for the TimeClock page 
    /// for SHPORD.
    /// </summary>
   
    
    public class TimeClockShpordUtil
    {
       /// <summary>
       /// Company id resolved on the server by the last successful GetShpordParameters call; it
       /// stays empty until then. Being static, it is shared by every caller in the process, and
       /// the employee resume builders bind it as SHPORD_COMPANYID, so a later lookup for another
       /// employee replaces the company those builders send.
       /// </summary>
       static string companyId = "";

        /// <summary>
        /// Runs one anonymous PL/SQL block for the employee at serverTime and copies its outputs
        /// into the ref parameters, mapping a null text result to an empty string. Returns false
        /// when the server call fails, leaving the ref parameters and the stored company as they
        /// were, or when CHECK comes back empty or FALSE; otherwise returns true.
        /// </summary>
        public static bool GetShpordParameters(string defcompanyId, string empNo, DateTime serverTime, ref string laborClassAvailable, ref string empNumber, ref string resumeOption, ref string employeeName, ref string isAuthorized, ref string autoStopped, ref string timeTypeMessage, ref string opIdMessage, ref string partNoMessage, ref string indirectJobId, ref string indirectJobDesc, ref string team, ref string teamName, ref string contract)
        {
            // The block resolves the company from DEFCOMPANY_ID and, when that yields NULL, from
            // the employee number, then uses that resolved id for every later call and returns it
            // as COMPANY_ID. CHECK starts as FALSE and becomes TRUE right after the company
            // lookup. REG_STAMP serves both as the availability time and as both time arguments of
            // the authorization check. TEAM is taken from the local sTeam after
            // Ask_For_Resume_Operations, and TEAM_NAME is looked up from the contract and that
            // team.
            string cmdText = "DECLARE\r\n                                    sContract VARCHAR2(30);\r\n\t\t\t\t\t\t\t\t    sTeam\t  VARCHAR2(30);\r\n                                    actual_company_id_ VARCHAR2(20);\r\n                                 BEGIN\r\n                                    :CHECK := 'FALSE';\r\n                                    actual_company_id_ := Person_Company_API.Get_Company_Id(:DEFCOMPANY_ID);\r\n                                    IF actual_company_id_ IS NULL THEN\r\n                                         Company_Person_API.Get_Company_Id_From_Emp(actual_company_id_,:EMP_NO);\r\n                                    END IF; \r\n                                    :CHECK := 'TRUE';\r\n                                    :COMPANY_ID := actual_company_id_;\r\n                                    :LABOR_CLASS_AVAILABLE := Labor_Class_Employee_API.Labor_Class_Emp_Available(actual_company_id_, :EMP_NO , :REG_STAMP);\r\n                                    :RESUME_OPTION         := Labor_Class_Employee_API.Get_Resume_Option_Db(actual_company_id_, :EMP_NO);\r\n                                    :EMP_NAME              := Company_Pers_API.Get_Name(actual_company_id_, :EMP_NO);\r\n                                    :IS_AUTHORIZED         := Shop_Ord_Transaction_Util_API.Is_Authorized(actual_company_id_, :EMP_NO, :REG_STAMP, :REG_STAMP);\r\n                                    Shop_Oper_Clocking_Util_API.Ask_For_Resume_Operations(:AUTO_STOPPED, :TIME_TYPE, :OP_ID, :PART_NO, :INDIRECT_JOB_ID, :INDIRECT_JOB_DESC, sTeam, actual_company_id_, :EMP_NO);\r\n                                    sContract              := Labor_Class_Employee_API.Get_Contract(actual_company_id_, :EMP_NO);\r\n                                    :TEAM                  := sTeam;\r\n                                    :CONTRACT              := sContract;\r\n                                    :TEAM_NAME             := Shop_Floor_Team_API.Get_Name(sContract, sTeam);\r\n                                    END;";
            ElredorPLSQLSelectCommand elredorPLSQLSelectCommand = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            elredorPLSQLSelectCommand.CommandText = cmdText;

            // Each output bind gets its own attribute object; after the call the results are read
            // from these objects rather than from the command's bind list.
            ElredorTextAttribute elredorTextLaborClassResult = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextResumeOption = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextEmployeeName = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextIsAuthorized = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextAutoStopped = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextTimeTypeMessage = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextOpIdMessage = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextPartNoMessage = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextIndirectJobId = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextIndirectJobDesc = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextTeam = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextContract = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextTeamName = new ElredorTextAttribute();
            ElredorTextAttribute elredorTextCompanyIdResult = new ElredorTextAttribute();
            ElredorTextAttribute check = new ElredorTextAttribute();

            // Bind names must match the colon placeholders in the block text; the inputs are the
            // default company, the employee number and the server time as a timestamp.
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "LABOR_CLASS_AVAILABLE", elredorTextLaborClassResult));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "DEFCOMPANY_ID", new ElredorTextAttribute(defcompanyId)));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(empNo)));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "REG_STAMP", new ElredorTimeStampAttribute(serverTime)));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "ACCOUNT_DATE", new ElredorDateAttribute(serverTime.Subtract(new System.TimeSpan(1,0,0,0)))));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "RESUME_OPTION", elredorTextResumeOption));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "EMP_NAME", elredorTextEmployeeName));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "IS_AUTHORIZED", elredorTextIsAuthorized));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "AUTO_STOPPED", elredorTextAutoStopped));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "TIME_TYPE", elredorTextTimeTypeMessage));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "OP_ID", elredorTextOpIdMessage));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "PART_NO", elredorTextPartNoMessage));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "INDIRECT_JOB_ID", elredorTextIndirectJobId));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "INDIRECT_JOB_DESC", elredorTextIndirectJobDesc));
            // TEAM is bound InputOutput with an empty attribute, unlike the other results; the
            // block only assigns :TEAM and never reads it, so its starting value plays no part.
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.InputOutput, "TEAM", elredorTextTeam));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "CONTRACT", elredorTextContract));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "TEAM_NAME", elredorTextTeamName));
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "COMPANY_ID", elredorTextCompanyIdResult));
            // CHECK is the success flag that decides the return value after the call.
            elredorPLSQLSelectCommand.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "CHECK", check));

            // Outputs are copied only when the server call reports success.
            if (TimeClockGeneral.InvokeServercall(ref elredorPLSQLSelectCommand))
            {
                // Every result goes through the same null-to-empty guard, so callers get empty
                // strings rather than null for missing values.
                laborClassAvailable = (elredorTextLaborClassResult.ToString() == null ? "" : elredorTextLaborClassResult.ToString());
                resumeOption = (elredorTextResumeOption.ToString() == null ? "" : elredorTextResumeOption.ToString());
                employeeName = (elredorTextEmployeeName.ToString() == null ? "" : elredorTextEmployeeName.ToString());
                isAuthorized = (elredorTextIsAuthorized.ToString() == null ? "" : elredorTextIsAuthorized.ToString());
                autoStopped = (elredorTextAutoStopped.ToString() == null ? "" : elredorTextAutoStopped.ToString());
                timeTypeMessage = (elredorTextTimeTypeMessage.ToString() == null ? "" : elredorTextTimeTypeMessage.ToString());
                opIdMessage = (elredorTextOpIdMessage.ToString() == null ? "" : elredorTextOpIdMessage.ToString());
                partNoMessage = (elredorTextPartNoMessage.ToString() == null ? "" : elredorTextPartNoMessage.ToString()); 
                indirectJobId = (elredorTextIndirectJobId.ToString() == null ? "" : elredorTextIndirectJobId.ToString());
                indirectJobDesc = (elredorTextIndirectJobDesc.ToString() == null ? "" : elredorTextIndirectJobDesc.ToString());
                team = (elredorTextTeam.ToString() == null ? "" : elredorTextTeam.ToString());
                teamName = (elredorTextTeamName.ToString() == null ? "" : elredorTextTeamName.ToString());
                contract = (elredorTextContract.ToString() == null ? "" : elredorTextContract.ToString());
                // Kept in the static field rather than a ref parameter, because the resume
                // statement builders read it later.
                companyId = (elredorTextCompanyIdResult.ToString() == null ? "" : elredorTextCompanyIdResult.ToString());
                // An empty CHECK is treated as FALSE; any value other than FALSE, such as TRUE,
                // counts as success.
                string code = check.ToString() == "" ? "FALSE" : check.ToString();
                if (code == "FALSE")
                {
                    return false;
                }
                return true;
            }            
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Adds the inputs for Resume_Employee_Operations to the caller's command and returns only
        /// the procedure call, without BEGIN and END, so the caller must place it inside its own
        /// block and run the command. The company comes from the static field, so
        /// GetShpordParameters must have succeeded first or an empty company is sent.
        /// </summary>
        public static string GetResumeEmployeeOperationsMethod(string empNo, DateTime regStamp, ref ElredorPLSQLSelectCommand cmd)
        {
            // TEAM_ID is always bound as a null text value, so the procedure receives TEAM_ID_ as
            // null.
            string teamId = null;

            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_COMPANYID", new ElredorTextAttribute(companyId)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_EMPNO", new ElredorTextAttribute(empNo)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_REGSTAMP", new ElredorTimeStampAttribute(regStamp)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "TEAM_ID", new ElredorTextAttribute(teamId)));
            return "Shop_Oper_Clocking_Util_API.Resume_Employee_Operations(COMPANY_ => :SHPORD_COMPANYID, EMPLOYEE_ID_ => :SHPORD_EMPNO, TEAM_ID_ => :TEAM_ID, START_TIME_ => :SHPORD_REGSTAMP);";
        }

        /// <summary>
        /// Like GetResumeEmployeeOperationsMethod, adds binds to the caller's command and returns
        /// text for the caller to run, but here the text is a complete block. It also registers the
        /// output SHPORD_OPAUTORESUMED, which GetAutoResumeValue reads once the command has run.
        /// </summary>
        public static string GetAutoResumeEmployeeOperationsMethod(string empNo, DateTime regStamp, ref ElredorPLSQLSelectCommand cmd)
        {
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_COMPANYID", new ElredorTextAttribute(companyId)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_EMPNO", new ElredorTextAttribute(empNo)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "SHPORD_REGSTAMP", new ElredorTimeStampAttribute(regStamp)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "SHPORD_OPAUTORESUMED", new ElredorTextAttribute()));
            // The savepoint confines a failure. Any exception in Auto_Resume_Employee_Ops is
            // caught, SHPORD_OPAUTORESUMED is set to FALSE, and only the work done since the
            // savepoint is rolled back, so the exception does not reach the caller's command. On
            // success the block never assigns the output.
            return "BEGIN\r\n                                     SAVEPOINT do_clock_in_employee_;\r\n                                     Shop_Oper_Clocking_Util_API.Auto_Resume_Employee_Ops(COMPANY_ => :SHPORD_COMPANYID, EMPLOYEE_ID_ => :SHPORD_EMPNO, START_TIME_ => :SHPORD_REGSTAMP);\r\n                                     EXCEPTION\r\n                                        WHEN OTHERS THEN\r\n                                           :SHPORD_OPAUTORESUMED := 'FALSE';\r\n                                           ROLLBACK TO do_clock_in_employee_;\r\n                                  END;";

        }

        /// <summary>
        /// Looks the flag up by bind name, so cmd must be a command that
        /// GetAutoResumeEmployeeOperationsMethod added it to, and it should already have been run.
        /// FALSE means the procedure raised; on success the block itself assigns nothing.
        /// </summary>
        public static string GetAutoResumeValue(ref ElredorPLSQLSelectCommand cmd)
        {
            ElredorBindVariable autoResume = cmd.BindVariables["SHPORD_OPAUTORESUMED"];            
            return autoResume.Value.ToString();
        }

        /// <summary>
        /// Builds a message in the format ParseMessageAndFillArray reads: a first line holding an
        /// exclamation mark, then one line per value prefixed with a semicolon. For values A=1 and
        /// B=2 the result is "!\n;A=1\n;B=2\n"; an empty array gives just "!\n". Values need the
        /// name=value form for the parser to read them back, and a null element throws on ToString.
        /// </summary>
        public static string ConstructMessage(string[] valueArray)
        {
            string message = "!\n";
            for(int i = 0; i < valueArray.Length; i++)
            {
                message = message + ';' + valueArray[i].ToString() + "\n";                               
            }                        
                return message;
        }

        public static string[] ParseMessageAndFillArray(string message)
        {
            // Drops everything before the first newline but keeps the newline itself. A message
            // with no newline makes IndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException.
            message = message.Substring(message.IndexOf('\n'));
            char[] charSeperator = new char[2] { '\n', ';' };
            // Splitting on both newline and semicolon leaves empty strings wherever two separators
            // meet or the text ends with one; the next two loops first count and then copy only
            // the non-empty entries.
            string[] fromSplit = message.Split(charSeperator);

            int j = 0;
            int sizeOfArray = 0;
            // This counting pass exists only to size the array exactly to the non-empty entries.
            while (j < fromSplit.Length)
            {
                if (!(fromSplit[j++] == ""))
                {
                    sizeOfArray++;
                }
            }
            string[] emptyRemove = new string[sizeOfArray];
            int indexer = 0;
            j = 0;


            for (; j < fromSplit.Length; j++)
            {
                if (!(fromSplit[j] == ""))
                {
                    emptyRemove[indexer++] = fromSplit[j];
                }
            }

            string[] finalArray = new string[sizeOfArray];
            j = 0;
            indexer = 0;
            char[] charEquals = new char[1] { '=' };
            // Each entry is split on '=' and only the part after the first '=' is kept, up to any
            // second '='. Trace: "!\n;OP=10\n;OP=20\n" becomes "\n;OP=10\n;OP=20\n", splits into
            // "", "", "OP=10", "", "OP=20", "" and yields 10 and 20, while an entry A=x=y yields
            // x. An entry with no '=' has no element 1 and throws IndexOutOfRangeException.
            while (j < emptyRemove.Length)
            {
                string[] fromSplitAgain = emptyRemove[j++].Split(charEquals);
                finalArray[indexer++] = fromSplitAgain[1];
            }

            return finalArray;
        }

        /// <summary>
        /// Parses the three messages and builds one prompt in element 0 of the returned array,
        /// listing each entry's time type, operation id and part number. The count comes from the
        /// time-type message, so the operation and part messages need at least as many entries.
        /// Element 0 is written before the count check, so at least one time-type entry is
        /// required. The other elements stay null.
        /// </summary>
        public static string[] ComposeMessageForOperationId(string opIdMessage, string partNoMessage, string timeTypeMessage)
        {
            string[] opIdArray = ParseMessageAndFillArray(opIdMessage);
            string[] partNoArray = ParseMessageAndFillArray(partNoMessage);
            string[] timetypeArray = ParseMessageAndFillArray(timeTypeMessage);
            int sizeOfIncomingMessages = timetypeArray.Length;
            string[] finalArray = new string[timetypeArray.Length];
            finalArray[0] = Properties.Resources.TEXT_WishToResumePrompt;
            if (sizeOfIncomingMessages > 0)
            {
                int i = 0;
                while (i < sizeOfIncomingMessages)
                {
                    finalArray[0] = finalArray[0] + " " + timetypeArray[i] + " " + Properties.Resources.TEXT_OnOperation + " " + opIdArray[i] + " " + Properties.Resources.TEXT_Part + " " + partNoArray[i];
                    // Separator rule: a comma after each entry before the second-to-last, the
                    // joining word and a newline after the second-to-last, nothing after the last.
                    // With three entries, entry 0 gets a comma (1 < 2), entry 1 gets the joining
                    // word (2 == 2) and entry 2 gets nothing; with one entry neither test holds.
                    if (i + 1 == sizeOfIncomingMessages - 1)
                    {
                        finalArray[0] = finalArray[0] + " " + Properties.Resources.TEXT_Concatenation + " \n";
                    }
                    else if (i + 1 < sizeOfIncomingMessages - 1)
                    {
                        finalArray[0] = finalArray[0] + ",";
                    }
                    i++;
                }
            }
            return finalArray;
        }

        /// <summary>
        /// Same layout as ComposeMessageForOperationId, for indirect jobs: the indirect-job text is
        /// added once after the prompt, then each job id with its description. The count comes from
        /// the id message, so the description message needs at least as many entries, and at least
        /// one id entry is needed for the write to element 0.
        /// </summary>
        public static string[] ComposeMessageForIndirectJobId(string indirectJobIdMessage, string indirectJobDescMessage)
        {

            string[] indirectJobIdArray = ParseMessageAndFillArray(indirectJobIdMessage);
            string[] indirectJobDescArray = ParseMessageAndFillArray(indirectJobDescMessage);
            int sizeOfIncomingMessages = indirectJobIdArray.Length;
            string[] finalArray = new string[indirectJobIdArray.Length];
            finalArray[0] = Properties.Resources.TEXT_WishToResumePrompt;
            if (sizeOfIncomingMessages > 0)
            {
                int i = 0;
                finalArray[0] = finalArray[0] + " " + Properties.Resources.TEXT_IndirectJob;
                while (i < sizeOfIncomingMessages)
                {
                    finalArray[0] = finalArray[0] + " " + indirectJobIdArray[i] + " " + indirectJobDescArray[i];
                    // Same separator rule as for operations: commas between entries, then the
                    // joining word before the final one.
                    if (i + 1 == sizeOfIncomingMessages - 1)
                    {
                        finalArray[0] = finalArray[0] + " " + Properties.Resources.TEXT_Concatenation + " \n";
                    }
                    else if (i + 1 < sizeOfIncomingMessages - 1)
                    {
                        finalArray[0] = finalArray[0] + ",";
                    }
                    i++;
                }
            }
            return finalArray;

        }

        /// <summary>
        /// Decides whether to resume the team's operations and, if so, runs Auto_Resume_Team_Ops
        /// and commits in the same block. The team's resume option is read first: AUTOMATIC RESUME
        /// resumes without asking, ASK FOR RESUME asks the user, and any other option or a failed
        /// lookup resumes nothing. Returns false only when a resume was decided, its server call
        /// failed, and TimeClockGeneral reports offline allowed and database connected; every other
        /// path, including no resume at all, returns true.
        /// </summary>
        public static bool GetResumeTeamOperationsMethod(string company, string employeeId, DateTime inTime, string contract, string teamId)
        {
            bool resumeOperation = false;
            string resumeOptionCommand = "BEGIN \r\n\t\t\t\t\t\t\t\t\t:RESUME_OPTION := Shop_Floor_Team_API.Get_Resume_Option_Db(:CONTRACT, :TEAM_ID);\r\n\t\t\t\t\t\t\t\tEND;";
            ElredorTextAttribute elredorTextResumeOption = new ElredorTextAttribute();
            ElredorPLSQLSelectCommand cmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            cmd.CommandText = resumeOptionCommand;
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "CONTRACT", new ElredorTextAttribute(contract)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "TEAM_ID", new ElredorTextAttribute(teamId)));
            cmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "RESUME_OPTION", elredorTextResumeOption));         
                        
                if (TimeClockGeneral.InvokeServercall(ref cmd))
                {
                    // Both resume branches require a team id other than the empty string; with an
                    // empty one nothing is resumed, whatever the option.
                    if (elredorTextResumeOption.ToString() == "AUTOMATIC RESUME" && teamId != "")
                    {
                        resumeOperation = true;
                    }
                    else if (elredorTextResumeOption.ToString() == "ASK FOR RESUME" && teamId != "")
                    {
                        string cmdText = "BEGIN \r\n\t\t\t\t\t\t\t\t\t\t\t\t\tShop_Oper_Clocking_Util_API.Ask_For_Resume_Operations(:AUTO_STOPPED, :TIME_TYPE, :OP_ID, :PART_NO, :INDIRECT_JOB_ID, :INDIRECT_JOB_DESC, :TEAM_ID, :COMPANY, :EMP_NO);\r\n\t\t\t\t\t\t\t\t\t\t\t\tEND;";
                        ElredorTextAttribute autoStopped = new ElredorTextAttribute();
                        ElredorTextAttribute timeType = new ElredorTextAttribute();
                        ElredorTextAttribute opId = new ElredorTextAttribute();
                        ElredorTextAttribute partNo = new ElredorTextAttribute();
                        ElredorTextAttribute indirectJobId = new ElredorTextAttribute();
                        ElredorTextAttribute indirectJobDesc = new ElredorTextAttribute();
                        ElredorTextAttribute teamIdResult = new ElredorTextAttribute();

                        ElredorPLSQLSelectCommand cmdAskForResume = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
                        cmdAskForResume.CommandText = cmdText;
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "AUTO_STOPPED", autoStopped));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "TIME_TYPE", timeType));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "OP_ID", opId));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "PART_NO", partNo));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "INDIRECT_JOB_ID", indirectJobId));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Output, "INDIRECT_JOB_DESC", indirectJobDesc));
                        // The team id is bound InputOutput, but the value it holds after the call
                        // is not read.
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.InputOutput, "TEAM_ID", new ElredorTextAttribute(teamId)));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY", new ElredorTextAttribute(company)));
                        cmdAskForResume.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(employeeId)));
                        if (TimeClockGeneral.InvokeServercall(ref cmdAskForResume))
                        {
                            string[] resumePrompt;                            
                            DialogResult answer;
                            // Operation ids take precedence: the indirect-job prompt is shown only
                            // when no operation id came back, and when neither came back the user
                            // is not asked.
                            if (opId.ToString() != "")
                            {
                                resumePrompt = ComposeMessageForOperationId(opId.ToString(), partNo.ToString(), timeType.ToString());
                                // Yes is the default button here; only Yes resumes, so No and
                                // Cancel both leave resumeOperation false.
                                answer = ElredorMessageBox.Show(resumePrompt[0], Properties.Resources.TEXT_ResumeOperations, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, null);
                                if (answer == DialogResult.Yes)
                                {                                    
                                    resumeOperation = true;
                                }
                            }

                            else if (indirectJobId.ToString() != "")
                            {
                                resumePrompt = ComposeMessageForIndirectJobId(indirectJobId.ToString(), indirectJobDesc.ToString());
                                // Here Cancel is the default button; again only Yes resumes.
                                answer = ElredorMessageBox.Show(resumePrompt[0], Properties.Resources.TEXT_ResumeOperations, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button3, null);
                                if (answer == DialogResult.Yes)
                                {
                                    resumeOperation = true;
                                }
                            }
                        }
                    }
                }            
            
            if(resumeOperation)
            { 
            // The COMMIT inside the block makes the team resume permanent within this single
            // server call.
            string manresStorageCommand = "BEGIN\r\n\t\t\t\t\t\t\t\t\t\t   Shop_Oper_Clocking_Util_API.Auto_Resume_Team_Ops(:COMPANY, :TEAM_ID, :EMP_NO, :IN_TIME);\r\n                                           COMMIT; \r\n\t\t\t\t\t\t\t\t\t\tEND;";
            ElredorPLSQLSelectCommand manresStorageCmd = TimeClockGeneral.CreateElredorPLSQLSelectCommand();
            manresStorageCmd.CommandText = manresStorageCommand;
            manresStorageCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "COMPANY", new ElredorTextAttribute(company)));
            manresStorageCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "TEAM_ID", new ElredorTextAttribute(teamId)));
            manresStorageCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "EMP_NO", new ElredorTextAttribute(employeeId)));
            manresStorageCmd.BindVariables.Add(new ElredorBindVariable(ElredorBindVariableDirection.Input, "IN_TIME", new ElredorTimeStampAttribute(inTime)));
            // On failure, false is returned only when offline mode is allowed and the database is
            // connected; otherwise control falls through to the final return true.
            if (TimeClockGeneral.InvokeServercall(ref manresStorageCmd))
            {
                return true;
            }
            else if (TimeClockGeneral.offlineAllowed && TimeClockGeneral.dbConnected)
            {                
                return false;
            }
            }
            return true;
        }
    }
}
