/*
 * Sends diagnostic messages from any thread to the .NET Trace listeners and also to one of two
 * sinks chosen by shared static state: the colored console or a Windows event log. Each public
 * trace method prefixes the managed thread id and local time, writes to Trace, then writes to the
 * console while console output is on, or otherwise to the event log if one is set. Calling
 * LogToEventLog turns console output off, so event log entries appear only after that call.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using Weltador.Elredor.AccessProvider;

namespace Weltador.Cloud.Uplink
{
    public static class DebugUtil
    {
        /// <summary>
        /// This is the length FormatEventLogMessage cuts to: a 12000-character entry keeps its
        /// first 10000 characters.
        /// </summary>
        private static int MAX_EVENT_MESSAGE_SIZE = 10000; // Event log messages should not exceed 31839

        private static bool mConsoleOutput = true;
        private static EventLog mEventLog;

        public static bool ConsoleOutput
        {
            set { mConsoleOutput = value; }
            get { return mConsoleOutput; }
        }

        /// <summary>
        /// If this gets null, console output is still turned off and no log is set, so messages
        /// reach only Trace.
        /// </summary>
        public static void LogToEventLog(EventLog log)
        {
            mConsoleOutput = false;
            mEventLog = log;
        }

        private static void ToConsole(string message, ConsoleColor color)
        {
            // The color change and the write happen under one lock, so another thread cannot
            // change the color between them.
            lock (Console.Out)
            {
                Console.ForegroundColor = color;
                Console.Out.WriteLine(message);
            }
        }

        private static string FormatEventLogMessage(string message)
        {
            // Math.Min stops Substring from throwing when the message is shorter than the limit,
            // and null becomes an empty entry.
            return String.IsNullOrEmpty(message) ? "" : message.Substring(0, Math.Min(message.Length, MAX_EVENT_MESSAGE_SIZE));
        }

        public static void TraceMessage(string message)
        {
            string fullMessage = "{" + Thread.CurrentThread.ManagedThreadId + "} " + DateTime.Now.ToString() + ": " + message;
            Trace.TraceInformation(fullMessage);
            if (mConsoleOutput)
            {
                ToConsole(fullMessage, ConsoleColor.Gray);
            }
            else if (mEventLog != null)
            {
                mEventLog.WriteEntry(FormatEventLogMessage(fullMessage));
            }
        }

        public static void TraceError(string message)
        {
            string fullMessage = "{" + Thread.CurrentThread.ManagedThreadId + "} " + DateTime.Now.ToString() + ": " + message;
            Trace.TraceError(fullMessage);
            if (mConsoleOutput)
            {
                ToConsole(fullMessage, ConsoleColor.Red);
            }
            else if (mEventLog != null)
            {
                mEventLog.WriteEntry(FormatEventLogMessage(fullMessage), EventLogEntryType.Error);
            }
        }

        public static void TraceRequestScript(string message)
        {
            string preAmble = "{" + Thread.CurrentThread.ManagedThreadId + "} " + DateTime.Now.ToString();
            Trace.TraceInformation(preAmble + ": \n" + message);
            if (mConsoleOutput)
            {
                ToConsole(preAmble, ConsoleColor.Yellow);
                ToConsole(message, ConsoleColor.Yellow);
            }
            else if (mEventLog != null)
            {
                // The preamble and the script go into one entry, and truncation applies to the
                // combined text, so a long script loses its end.
                mEventLog.WriteEntry(FormatEventLogMessage(preAmble + ": \n" + message));
            }
        }

        public static void TraceResponseScript(string message)
        {
            string preAmble = "{" + Thread.CurrentThread.ManagedThreadId + "} " + DateTime.Now.ToString();
            Trace.TraceInformation(preAmble + ": \n" + message);
            if (mConsoleOutput)
            {
                ToConsole(preAmble, ConsoleColor.Green);
                ToConsole(message, ConsoleColor.Green);
            }
            else if (mEventLog != null)
            {
                mEventLog.WriteEntry(FormatEventLogMessage(preAmble + ": \n" + message));
            }
        }

    }
}
