/*
 * Keeps a per-thread list of ErrorMessage entries and turns exceptions into text for the user. The
 * ReportError overloads add entries. For a display-item entry they first use CheckCellErrorExist
 * to find an earlier entry at the same cell, and overwrite it in place instead of appending. The
 * clear methods remove entries by their Quick flag or by cell. Report builds text from the deepest
 * exception, up to two levels down, and trims ORA- prefixes. It then passes the text to the
 * IErrorCallback held in the execution context and logs it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.ErrorHandling
{
    public static class ErrorManager
    {
        /// <summary>
        /// Each thread gets its own list, created empty on first access, so entries reported on one
        /// thread are neither seen nor cleared by another.
        /// </summary>
        private static ThreadLocal<List<ErrorMessage>> errorMessages = new ThreadLocal<List<ErrorMessage>>(()=> new List<ErrorMessage>());
        private static string blankLine = Environment.NewLine + Environment.NewLine;


        public static List<ErrorMessage> ErrorMessages
        {
            get { return errorMessages.Value; }
            set { errorMessages.Value = value; }
        }


        /// <summary>
        /// With all set to true, empties the list; otherwise removes only entries whose Quick flag
        /// is set and keeps the rest in order.
        /// </summary>
        public static void ClearErrorList(bool all)
        {
            if (all)
            {
                ErrorMessages.Clear();
            }
            else
            {
                // Walks from the end so RemoveAt never shifts an entry that has yet to be visited.
                for (int i = ErrorMessages.Count - 1; i >= 0; i--)
                {
                    if (ErrorMessages[i].Quick)
                    {
                        ErrorMessages.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Removes every display-item entry at the given sheet, row and column; the sheet is
        /// compared by reference, and other location types are left alone.
        /// </summary>
        public static void ClearDisplayItemError(Location location)
        {
            for (int i = ErrorMessages.Count - 1; i >= 0; i--)
            {
                var msg = ErrorMessages[i];

                if (msg.Location.Type == LocationType.DisplayItem
                    &&  msg.Location.Sheet == location.Sheet
                    &&  msg.Location.RowIndex == location.RowIndex
                    &&  msg.Location.ColIndex == location.ColIndex)
                {
                    ErrorMessages.RemoveAt(i);
                }
            }
        }

        public static void ReportError(ReportException ex,bool quick)
        {
            var message = new ErrorMessage(ex.Message, ex.Location, false);
            
            // Quick comes from the argument here rather than from the ErrorMessage default of
            // true.
            message.Quick = quick;

            // A display-item entry overwrites a matching earlier entry at the same index, so list
            // order is kept; all other types are appended even when a duplicate exists.
            if (ex.Location.Type == LocationType.DisplayItem)
            {
                var existingError = CheckCellErrorExist(message);

                if (existingError > -1)
                {
                    RemoveErrorMessageAt(existingError);
                    ErrorMessages.Insert(existingError, message);
                }
                else
                {
                    ErrorMessages.Add(message);
                }
            }
            else
            {
                ErrorMessages.Add(message);
            }
            
        }
        public static void ReportError(string message, Location loc)
        {
            ReportError(new ErrorMessage(message, loc, false));
        }

        public static void RemoveErrorMessageAt(int i)
        {
            ErrorMessages.RemoveAt(i);
        }

        /// <summary>
        /// Returns the index of the first entry with the same type, sheet, column and row, or -1.
        /// An existing entry is skipped when only one of the two has a null Message, or when it is
        /// a warning or Quick and the new message is not. Example: with entries for rows 2 and 5 of
        /// one sheet and a new message for row 5, found goes 0 then 1, and 1 is returned.
        /// </summary>
        public static int CheckCellErrorExist(ErrorMessage message)
        {
            var set = false;
            var msgLoc = message.Location;
            Location errLoc = null;

            var found = -1;
            foreach (var errorMessage in ErrorMessages)
            {
                // Incremented before any skip, so found always equals the current entry's index.
                found++;
                errLoc = errorMessage.Location;
                if (errorMessage.Message != null
                    && message.Message == null)
                    continue;

                if (errorMessage.Message == null
                    && message.Message != null)
                    continue; 
                
                if (errorMessage.IsWarning && !message.IsWarning)
                    continue;

                if (errorMessage.Quick && !message.Quick)
                    continue;

                if (errLoc.Type == msgLoc.Type && errLoc.Sheet == msgLoc.Sheet && errLoc.ColIndex == msgLoc.ColIndex &&
                    errLoc.RowIndex == msgLoc.RowIndex)
                {
                    set = true;
                    break;
                }
            }

            // Without a match, found holds the last index, so it is reset to -1 here.
            if (!set)
            {
                found = -1;
            }

            return found;
        }

        public static void ReportError(ErrorMessage message)
        {
            if (message.Location.Type == LocationType.DisplayItem)
            {
                var existingError = CheckCellErrorExist(message);

                if (existingError > -1)
                {
                    RemoveErrorMessageAt(existingError);
                    ErrorMessages.Insert(existingError, message);
                }
                else
                {
                    ErrorMessages.Add(message);
                }
            }
            else
            {
                ErrorMessages.Add(message);
            }
        }


        /// <summary>
        /// Starts with customMessage plus a blank line when it is non-empty. Then comes the message
        /// of the inner-inner exception if present, else the inner one, else e itself. Only e's own
        /// text gets no trailing blank line. With e null and no custom message the result is empty.
        /// </summary>
        public static string GetErrorMessage(Exception e, string customMessage)
        {
            var result = new StringBuilder();
            var stripped = false;

            if (!string.IsNullOrEmpty(customMessage))
            {
                result.Append(customMessage + blankLine);
            }

            if (e?.InnerException?.InnerException != null)
            {
                stripped = true;
                result.Append(StripElredorBaseServerInfo(e.InnerException.InnerException.Message) + blankLine);
            }

            if (!stripped && e?.InnerException != null)
            {
                stripped = true;
                result.Append(StripElredorBaseServerInfo(e.InnerException.Message) + blankLine);
            }

            if (!stripped && e != null)
            {
                result.Append(StripElredorBaseServerInfo(e.Message));
            }

            return result.ToString();
        }


        public static void Report(Exception e)
        {
            Report(null, e, false);
        }

        /// <summary>
        /// The technical text is just e.Message for warnings, the full e.ToString() with stack
        /// trace for errors, and empty when e is null.
        /// </summary>
        public static void Report(string explanation, Exception e, bool isWarning = false)
        {
            var message = GetErrorMessage(e, explanation);

            var exceptionText = string.Empty;
            if (e != null)
            {
                if (isWarning)
                {
                    // Endings are first collapsed to \n and then expanded, so an existing \r\n
                    // does not become a doubled break.
                    exceptionText = e.Message.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                }
                else
                {
                    exceptionText = e.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                }
            }

            var details = message + Environment.NewLine + Environment.NewLine + exceptionText;

            // The callback is fetched from the context by interface type on each call, so it must
            // be registered before anything is reported.
            var errorCallback = (IErrorCallback) BrExecutionContext.GetContextObject(typeof(IErrorCallback));
            errorCallback.Report(details, message, exceptionText, isWarning);

            ExecutionLogger.LogDebugMessage(details + "\n" + e?.InnerException);
        }


        /// <summary>
        /// Text starting with ORA- loses its first 11 characters, the length of a prefix like
        /// ORA-12345 with colon and space. Text starting with ORA-201 also drops everything up to
        /// the next colon and space. From there, any following line starting with ORA- is cut off.
        /// Example: ORA-20100: X: msg becomes msg. Other text is returned unchanged.
        /// </summary>
        private static string StripElredorBaseServerInfo(string error) 
        {
            if (error.StartsWith("ORA-"))
            {
                var result = error.Substring(11);

                if (error.StartsWith("ORA-201"))
                {
                    int colonPos = result.IndexOf(": ");
                    if (colonPos != -1)
                    {
                        result = result.Substring(colonPos+2);
                    }
                }

                int pos = result.IndexOf("\nORA-");
                if (pos != -1)
                {
                    result = result.Substring(0, pos);
                }

                return result;
            }

            return error;
        }

        /// <summary>
        /// Counts only entries that are not warnings, so a list holding only warnings gives zero.
        /// </summary>
        public static int ErrorCount
        {
            get
            {
                var count = 0;
                foreach (var errorMessage in ErrorMessages)
                {
                    if (!errorMessage.IsWarning)
                    {
                        count++;
                    }
                }

                return count;
            }
        }
    }
}
