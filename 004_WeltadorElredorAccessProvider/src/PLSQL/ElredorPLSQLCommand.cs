using System;
using System.Linq;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;



//////	Procedural Language for Structured Query Language (PL/SQL)


namespace Weltador.Elredor.AccessProvider.PLSQL
{
    /// <summary>
    /// Class representing a basic PL/SQL command.
    /// </summary>
    public class ElredorPLSQLCommand : ElredorCommandBase
    {
        /// <summary>
        /// These names are both the columns CreateCommandRecord writes and the keys
        /// ProcessCommandRecord looks for, so both sides must change together.
        /// </summary>
        private const string DEBUG_CONTEXT_NAME = "DEBUG_CONTEXT_NAME";
        private const string DEBUG_APP_STACK_FRAME = "DEBUG_APP_STACK_FRAME";
        private const string DEBUG_BIND_INFO = "DEBUG_BIND_INFO";
        private ElredorBindVariableCollection bindVariables = new ElredorBindVariableCollection();
        private Boolean generateOuterBlock = true;

        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand without parameters. Before the user execute a command, 
        /// the instance need to be connected to a valid Weltador.Elredor.AccessProvider.ElredorConnection and the CommandText property
        /// need to be set. 
        /// </summary>
        public ElredorPLSQLCommand()
            : base()
        {
        }

        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand with a connection. Before the user execute a command, 
        /// the CommandText property need to be set. 
        /// </summary>
        /// <param name="connection">Weltador.Elredor.AccessProvider.ElredorConnection which maintain the communication.</param>
        public ElredorPLSQLCommand(ElredorConnection connection)
            : base(connection)
        {
        }


        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand with an activity context. Before the user execute a command, 
        /// the CommandText property need to be set.
        /// </summary>
        /// <param name="activityContext">Valid activity context used for creation of connection etc.</param>
        public ElredorPLSQLCommand(ElredorActivityContext activityContext)
            : base(activityContext)
        {
        }
        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand with parameters.
        /// </summary>
        /// <param name="connection">Weltador.Elredor.AccessProvider.ElredorConnection which maintain the communication.</param>
        /// <param name="commandText">String with the PL/SQL statement.</param>
        /// <see cref="Weltador.Elredor.AccessProvider.ElredorConnection"/>
        public ElredorPLSQLCommand(ElredorConnection connection, String commandText)
            : base(connection, commandText)
        {
        }


        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand with parameters.
        /// </summary>
        /// <param name="activityContext">Valid activity context used for creation of connection etc.</param>
        /// <param name="commandText">String with the SQL statement.</param>
        /// <see cref="Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext"/>
        public ElredorPLSQLCommand(ElredorActivityContext activityContext, String commandText)
            : base(activityContext, commandText)
        {
        }

        /// <summary>
        /// The constructor of the ElredorPLSQLCommand-class, allow the user to create an instance of  
        /// Weltador.Elredor.AccessProvider.PLSQL.ElredorPLSQLCommand with parameters.
        /// </summary>
        /// <param name="commandText">String with the SQL statement.</param>
        public ElredorPLSQLCommand(String commandText)
            : base(commandText)
        {
        }

        /// <summary>
        /// Will return the CommandText property which may contain one at least one substitution parameter.
        /// Substitution parameters (or substitution variables) are symbols for example :MY_USER_NAME in a 
        /// PL/SQL statement. The value for the substitution parameters is't contained in the CommandText.
        /// Values for the substitution parameters are passed to the commands through the BindVariables - collection.
        /// </summary>
        public override String CommandText
        {
            get
            {
                return base.CommandText;
            }

            set
            {                
                // Only null skips wrapping; an empty or blank string goes on and is wrapped like
                // any other text.
                if (value == null)
                {
                    base.CommandText = null;
                    return;
                }

                String selectString = value;
                // Prefixes are tested on the trimmed upper-case copy, but the untrimmed original
                // value is what gets stored or wrapped.
                String selectStringUpper = selectString.Trim().ToUpperInvariant();

                // Text starting with these letters is stored unchanged. The test looks only at the
                // first characters, not at whole words.
                if (selectStringUpper.StartsWith("SELECT") || 
                    selectStringUpper.StartsWith("BEGIN") || 
                    selectStringUpper.StartsWith("DECLARE") || 
                    selectStringUpper.StartsWith("FETCH") || 
                    selectStringUpper.StartsWith("CLOSE") || 
                    selectStringUpper.StartsWith("ROLLBACK") || 
                    selectStringUpper.StartsWith("COMMIT") ||
                    selectStringUpper.StartsWith("WITH") ||
                    selectStringUpper.StartsWith("END_CLIENT_SESSION"))
                {
                    base.CommandText = value;
                    return;
                }

                // Everything else becomes an anonymous block, with a semicolon added only when
                // missing. For example "Proc_API.Do(:a)" becomes "BEGIN Proc_API.Do(:a); END;".
                // The getter then returns this wrapped form.
                String end = "";
                if (!selectStringUpper.EndsWith(";"))
                    end = ";";
                
                base.CommandText = "BEGIN " + value + end + " END;";
            }
        }

        /// <summary>
        /// Property where the user can set if a outer block shall be used in this command class.
        /// </summary>
        /// <value>Values true or false</value>
        public Boolean GenerateOuterBlock
        {

            get
            {
                return generateOuterBlock;
            }

            set
            {
                generateOuterBlock = value;
            }

        }

        /// <summary>
        /// Lets the collection reach the protected virtual method, so derived commands can add
        /// their own columns.
        /// </summary>
        internal void InternalCreateCommandRecord(ElredorDataRow commandRow)
        {
            CreateCommandRecord(commandRow);
        }

        /// <summary>
        /// Fills one COMMAND row of a batch. BIND_VARIABLES is always present, as an empty binary
        /// when there are no binds. GENERATE_OUTER_BLOCK is sent only together with binds.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter is handled inside the method.")]
        protected virtual void CreateCommandRecord(ElredorDataRow commandRow)
        {
            commandRow.Add("STATEMENT", new ElredorAlphaAttribute(CommandText));
            if (this.bindVariables.Count > 0)
            {
                commandRow.Add("BIND_VARIABLES", new ElredorBinaryAttribute(this.bindVariables.SaveBytes()));
                commandRow.Add("GENERATE_OUTER_BLOCK", new ElredorBoolAttribute(this.generateOuterBlock));
            }
            else
            {
                commandRow.Add("BIND_VARIABLES", new ElredorBinaryAttribute());
            }

            // Debug columns are added only in debug mode. Bind names follow collection order, so
            // they can be matched back by position.
            if (DebugMode)
            {
                commandRow.Add(DEBUG_CONTEXT_NAME, new ElredorAlphaAttribute(DebugContextName));
                commandRow.Add(DEBUG_APP_STACK_FRAME, new ElredorAlphaAttribute(DebugAppStackFrame));
                if (this.bindVariables.Count > 0)
                    commandRow.Add(DEBUG_BIND_INFO, new ElredorAlphaAttribute(PackBindDebugInfo(this.bindVariables)));
            }
        }

        /// <summary>
        /// False when no connection is available, so such commands never send debug columns.
        /// </summary>
        protected internal bool DebugMode
        {
            get
            {
                ElredorConnection conn = GetConnection();
                return conn != null && conn.DebugSettings.DebugMode;

            }
        }

        /// <summary>
        /// Joins the names in collection order with commas, for example "A,B,C" for three binds.
        /// </summary>
        private static string PackBindDebugInfo(ElredorBindVariableCollection bindVariables)
        {
            var sb = new StringBuilder();
            foreach (ElredorBindVariable bv in bindVariables)
            {
                if (sb.Length > 0)
                    sb.Append(",");
                sb.Append(bv.DebugBindVarName);
            }

            return sb.ToString();
        }
        /// <summary>
        /// Names are applied only when their count equals the bind count. A name holding a comma
        /// splits into extra parts, so the whole list is then ignored.
        /// </summary>
        private static void UnpackBindDebugInfo(string packedBindDebugInfo, ElredorBindVariableCollection bindVariables)
        {
            if (bindVariables.Count == 0 || string.IsNullOrEmpty(packedBindDebugInfo))
                return;
            var bindInfos = packedBindDebugInfo.Split(',');
            // put info only if it covers all binds
            if (bindInfos.Length != bindVariables.Count)
                return;

            for (int i = 0; i < bindVariables.Count; i++)
                bindVariables[i].DebugBindVarName = bindInfos[i];
        }

        internal void InternalProcessCommandRecord(ElredorDataRow commandRow)
        {
            ProcessCommandRecord(commandRow);
        }

        /// <summary>
        /// Reads back a returned row. Binds must be loaded before DEBUG_BIND_INFO is unpacked,
        /// because unpacking compares against the loaded count.
        /// </summary>
        protected virtual void ProcessCommandRecord(ElredorDataRow commandRow)
        {
            // The statement is taken only when no text is set yet, and it goes through the setter
            // again. Returned text starting with BEGIN is therefore not wrapped twice.
            if (commandRow.Columns.AttributeExist("STATEMENT") && ElredorString.IsEmpty(CommandText))
            {
                ElredorAlphaAttribute statement = new ElredorAlphaAttribute();
                statement.Assign(commandRow["STATEMENT"]);
                CommandText = statement.GetValue();                
            }

            if (commandRow.Columns.AttributeExist("BIND_VARIABLES"))
            {
                // This local hides the field only inside this block; the field is still reached
                // through this.
                ElredorBinaryAttribute bindVariables = (ElredorBinaryAttribute)commandRow["BIND_VARIABLES"];
                if (!bindVariables.IsNull)
                {
                    this.bindVariables.LoadBytes(bindVariables.GetValue());
                }
            }

            if (commandRow.Columns.AttributeExist(DEBUG_CONTEXT_NAME))
            {
                DebugContextName = ((ElredorAlphaAttribute)commandRow[DEBUG_CONTEXT_NAME]).GetValue();
            }

            if (commandRow.Columns.AttributeExist(DEBUG_APP_STACK_FRAME))
            {
                DebugAppStackFrame = ((ElredorAlphaAttribute)commandRow[DEBUG_APP_STACK_FRAME]).GetValue();
            }

            if (commandRow.Columns.AttributeExist(DEBUG_BIND_INFO))
            {
                // Outside the block above, bindVariables is the field, so the names go onto the
                // binds loaded just before.
                UnpackBindDebugInfo(((ElredorAlphaAttribute)commandRow[DEBUG_BIND_INFO]).GetValue(), bindVariables);
            }
        }

        public string DebugAppStackFrame { get; set; }

        public string DebugContextName { get; set; }
        
        public ElredorBindVariableCollection BindVariables
        {
            get
            {
                return this.bindVariables;
            }
        }

        /// <summary>
        /// Sends this command alone as a one-element batch. Returned values are written back into
        /// this instance.
        /// </summary>
        public void ExecuteNonQuery()
        {
            this.CheckConnection();
            new ElredorPLSQLCommandCollection(GetConnection()) { this }.Invoke();
        }
    }
}
