/*
 * Sends a batch of PL/SQL commands to the server in one call and hands each returned result back
 * to the command it belongs to. Invoke builds a PLSQL_INVOCATION row and asks each command to
 * write its own row into the COMMANDS array through InternalCreateCommandRecord. It then calls the
 * connection with the AccessPlsql interface and the Invoke operation, and passes each reply row
 * back to its command through InternalProcessCommandRecord, matching them by position. The
 * connection's transaction id goes out with the request and is read back from the reply.
 * CreateFromRow rebuilds a collection without a connection from a row of the same shape.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.AccessProvider.PLSQL
{
    public class ElredorPLSQLCommandCollection : CollectionBase
    {
        internal const string PLSQLAccessInterfaceName = "AccessPlsql";
        internal const string PLSQLAccessOperationName = "Invoke";

        private ElredorConnection connection;

        /// <summary>
        /// The constructor for the ElredorPLSQLCommandCollection-class.
        /// </summary>
        /// <param name="connection">A valid Weltador.Elredor.AccessProvider.ElredorConnection-object.</param>
        public ElredorPLSQLCommandCollection(ElredorConnection connection)
            : base()
        {
            this.connection = connection;
        }

        /// <summary>
        /// Constructor for ElredorPLSQLCommandCollection using a valid ElredorActivityContext.
        /// </summary>
        /// <param name="activityContext">The context to use</param>
        public ElredorPLSQLCommandCollection(ElredorActivityContext activityContext)
            : this(activityContext.Connection)
        {
        }

        /// <summary>
        /// The get-part of the indexer, allowing the collection to get 
        /// individual ElredorPLSQLCommand as objects.
        /// </summary>
        public ElredorPLSQLCommand this[int index]
        {
            get
            {
                return (ElredorPLSQLCommand)InnerList[index];
            }
        }

        public void Add(ElredorPLSQLCommand command)
        {
            InnerList.Add(command);
        }

        /// <summary>
        /// This method will connect to the server and execute all PL/SQL-statements in the list one by one. 
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times", MessageId = "Weltador.Elredor.AccessProvider.Activity.ElredorActivityContext.Dispose")]
        public void Invoke() 
        {            
            ElredorDataRow operationParametersRow = new ElredorDataRow("PLSQL_INVOCATION");
            // TRANSACTION_ID is sent only when the connection has a non-empty id; a null or empty
            // id leaves the attribute out.
            if (!string.IsNullOrEmpty(connection.TransactionId))
                operationParametersRow.Add("TRANSACTION_ID", new ElredorTextAttribute(connection.TransactionId));

            ElredorArrayAttribute commandsArray = (ElredorArrayAttribute)operationParametersRow.Add("COMMANDS", new ElredorArrayAttribute("COMMAND"));
            ElredorDataTable commandsTable = commandsArray.GetValue();

            // Rows are added in list order, so the loop after the call can pair each reply row
            // with its command by index.
            foreach (ElredorPLSQLCommand command in InnerList)
            {
                ElredorDataRow commandRow = commandsTable.NewRow();
                command.InternalCreateCommandRecord(commandRow);
                commandsTable.Rows.Add(commandRow);
            }

            // The same row is passed as both input and output, so after the call it holds the
            // server's reply in place of the request.
            connection.Invoke(PLSQLAccessInterfaceName, PLSQLAccessOperationName, operationParametersRow, operationParametersRow);

            // If the reply carries a transaction id, it replaces the connection's id, so later
            // invocations on this connection send it on.
            if (operationParametersRow.Columns.AttributeExist("TRANSACTION_ID"))
                connection.TransactionId = operationParametersRow["TRANSACTION_ID"].ToString();

            ElredorDataRowCollection commandRows = ((ElredorArrayAttribute)operationParametersRow["COMMANDS"]).GetValue().Rows;

            // Pairing is purely by position: the command at index 2 processes reply row 2, so the
            // reply is expected to keep the order and count of the request.
            for (int index = 0; index < InnerList.Count; index++)
            {
                this[index].InternalProcessCommandRecord(commandRows[index]);
            }
        }

        public static ElredorPLSQLCommandCollection CreateFromRow(ElredorDataRow row)
        {
            // The collection gets no connection here and only holds the commands rebuilt from the
            // row.
            ElredorPLSQLCommandCollection commands = new ElredorPLSQLCommandCollection((ElredorConnection)null);

            if (!row.Columns.AttributeExist("COMMANDS"))
                return commands;

            ElredorDataTable commandTable = ((ElredorArrayAttribute)row["COMMANDS"]).GetValue();

            foreach (ElredorDataRow commandRow in commandTable.Rows)
            {
                ElredorPLSQLCommand command = null;
                // A row with RESULT or CURSOR_ID is rebuilt as a select command, and any other row
                // becomes a plain command.
                if (commandRow.Columns.AttributeExist("RESULT") || commandRow.Columns.AttributeExist("CURSOR_ID"))
                {
                    command = new ElredorPLSQLSelectCommand();
                }
                else
                {
                    command = new ElredorPLSQLCommand();
                }
                // Fresh commands are empty, so this loads STATEMENT, the bind variables and the
                // debug fields from the row.
                command.InternalProcessCommandRecord(commandRow);
                commands.Add(command);
            }

            return commands;
        }
    }
}
