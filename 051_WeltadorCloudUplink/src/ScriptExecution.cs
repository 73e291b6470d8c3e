using System;
using System.Text;
using Weltador.Cloud.ObjectModel;
using Weltador.Cloud.Utils;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Cloud.Scripting.Execution
{
    /// <summary>
    /// Runs the commands of a script one after the other; Call collects their results. The first failing command
    /// is reported in Call as a ServerException and ends the run with an ExecutionAbortException.
    /// </summary>
    public class ServerCommandsExecutor
    {
        private readonly ServerCommandCollection mCommands;

        public ServerCommandsExecutor(ServerCommandCollection commands)
        {
            mCommands = commands;
            Call = new ServerCommandCollection(commands.Name) { CustomerUplinkVersion = commands.CustomerUplinkVersion };
        }

        public ServerCommandCollection Call { get; private set; }

        public void TryExecute(ExecutionContext context)
        {
            foreach (ServerBase command in mCommands.Calls)
            {
                try
                {
                    command.Execute(context);
                }
                catch (Exception e)
                {
                    Call.AddServerCall(new ServerException(command, ServerException.StatusType.Error, e.GetBaseException().Message));
                    throw new ExecutionAbortException(e.Message, e);
                }
                Call.AddServerCall(command);
            }
        }
    }

    /// <summary>
    /// Where a script runs: the application server, as the script's user. The password comes encrypted with the
    /// customer's certificate and is decrypted with the uplink's key container.
    /// </summary>
    public class ExecutionContext
    {
        private readonly string mRunAs;
        private readonly string mClientLocale;
        private readonly string mKeyContainerName;
        private readonly string mAppServerUrl;
        private readonly ServerCommandCollection mCommands;
        private readonly ApplicationVersion mApplicationVersion;
        private ElredorConnection mConnection;

        public ExecutionContext(string runAs, string clientLocale, string keyContainerName, string appServerUrl, ServerCommandCollection commands, ApplicationVersion applicationVersion)
        {
            mRunAs = runAs;
            mClientLocale = clientLocale;
            mKeyContainerName = keyContainerName;
            mAppServerUrl = appServerUrl;
            mCommands = commands;
            mApplicationVersion = applicationVersion;
        }

        internal ElredorConnection Connection
        {
            get
            {
                if (mConnection == null)
                {
                    string password = mCommands.Password == null ? null : Encoding.Unicode.GetString(EncryptionUtils.Asymetric.Decrypt(mKeyContainerName, mCommands.Password));
                    mConnection = new ElredorConnection(mAppServerUrl, mRunAs, password);
                    mConnection.CatchExceptions = false;
                    mConnection.InteractiveMode = false;
                    mConnection.Locale = mClientLocale;
                }
                return mConnection;
            }
        }
    }

    public class ExecutionAbortException : Exception
    {
        public ExecutionAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
