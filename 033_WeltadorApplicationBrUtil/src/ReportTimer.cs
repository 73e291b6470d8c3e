/*
 * Collects debug timing rows plus request, response and data-set text for a report run, with one
 * instance per thread through a ThreadLocal. Initialize(true) must run on a thread before anything
 * is recorded. Until then, or after Initialize(false), every method returns at once and the
 * getters yield empty strings or null. Start adds a timing row, ReportTime fills in that row's
 * seconds and adds them to a running total, and Close appends the total as a final row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

namespace Weltador.Application.Br.Util
{
    public class ReportTimer
    {
        private long mStartTicks;
        private StringBuilder response;
        private StringBuilder request;
        private StringBuilder dataSetLog;
        private List<string[]> mMessageList;
        /// <summary>
        /// Each thread gets its own instance on first access, so rows recorded on one thread are
        /// not visible through Instance on another thread.
        /// </summary>
        private static readonly ThreadLocal<ReportTimer> Lazy = new ThreadLocal<ReportTimer>(() => new ReportTimer());
        private double totalTime;
        private bool debugEnabled;

        public static ReportTimer Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        public string GetResponseLog()
        {
            if (debugEnabled == false)
            {
                return "";
            }

            try
            {
                return response.ToString();
            }
            catch (Exception e)
            {
                return string.Format(Translations.Instance.MSGRESPONSELOGERROR + "\n" + e.Message);
            }
        }

        public string GetRequestLog()
        {
            if (debugEnabled == false)
            {
                return "";
            }

            return request.ToString();
        }

        public string GetDataSetInfo()
        {
            if (debugEnabled == false)
            {
                return "";
            }
            return dataSetLog.ToString();
        }

        /// <summary>
        /// Calling this again with true discards earlier rows and text and resets the total.
        /// Calling it with false keeps the old buffers but hides them.
        /// </summary>
        public void Initialize(bool debug)
        {
            debugEnabled = debug;

            if (debugEnabled == false)
            {
                return;
            }

            response = new StringBuilder();
            request = new StringBuilder();
            dataSetLog = new StringBuilder();
            mMessageList = new List<string[]>();

            totalTime = 0;
        }

        public void LogResponse(string view)
        {
            if (debugEnabled == false)
            {
                return;
            }

            try
            {
                response.Append(view + "\n");
            }
            catch (Exception e)
            {
                response.Append(string.Format(Translations.Instance.MSGRESPONSELOGERROR + "\n" + e.Message));
            }
        }

        public void LogRequest(string view)
        {
            if (debugEnabled == false)
            {
                return;
            }

            request.Append(view + "\n");
        }

        public void LogDateSetInfo(string text)
        {
            if (debugEnabled == false)
            {
                return;
            }

            dataSetLog.Append(text + "\n");
        }

        public void Start(string operation, string activityGroup)
        {
            if (debugEnabled == false)
            {
                return;
            }

            // Only one start time is held, so a second Start before ReportTime restarts the clock
            // for the new row.
            mStartTicks = DateTime.Now.Ticks;
            var timeData = new[] { operation, "", activityGroup };
            mMessageList.Add(timeData);
        }

        public void Close()
        {
            if (debugEnabled == false)
            {
                return;
            }

            var messageData = new[] { "Total Time ", totalTime.ToString(CultureInfo.CurrentCulture), "NULL" };
            mMessageList.Add(messageData);
        }

        public void ReportTime()
        {
            if (debugEnabled == false)
            {
                return;
            }

            // A tick is 100 ns, so 25,000,000 ticks give 2.5 seconds. The value is written into
            // the last row, which is the row Start added as long as nothing was appended in
            // between.
            double tim = (DateTime.Now.Ticks - mStartTicks) / 10000000.0;
            totalTime = totalTime + tim;
            mMessageList[mMessageList.Count - 1][1] = tim.ToString(CultureInfo.CurrentCulture);
        }

        public void ReportTimeForParticularActivity(string subActivityMessage, string executionTimeInSeconds, string mainActivityMessage)
        {
            if (debugEnabled == false)
            {
                return;
            }

            var messageInfo = new[] { subActivityMessage, executionTimeInSeconds, mainActivityMessage };
            // Rows inserted here go to the front of the list, and their time is not added to the
            // total that Close reports.
            mMessageList.Insert(0, messageInfo);
        }

        public List<string[]> List()
        {
            if (debugEnabled == false)
            {
                return null;
            }

            // Returns the live list, not a copy; each row holds the message, the seconds as text
            // and the activity group.
            return mMessageList;
        }
    }
}
