/*
 * Downloads the ClickOnce file groups named by the keys of a sorted list, one at a time, showing
 * progress for the current group, overall bytes and an estimated time remaining. Load starts the
 * first key. Each completion removes the head entry and starts the next key, until the list is
 * empty and the form closes with Yes. Handlers are attached before each download and detached when
 * it completes or fails to start, so each is attached only once at a time. Progress events are
 * marshalled to the UI thread when InvokeRequired, under a lock shared with the closing flag.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Diagnostics
{
    internal partial class DownloadAllFileGroups : Form
    {
        private ApplicationDeployment deployment;
        private string groupName;
        private int groupsTotal;
        private int groupCurrent;
        /// <summary>
        /// Caller's byte estimate for all groups, used as the overall bar maximum and as the
        /// denominator of the time estimate.
        /// </summary>
        private int totalBytes;
        /// <summary>
        /// Sum of BytesTotal for groups whose progress reached 100 percent.
        /// </summary>
        private int totalBytesDownloaded;
        private SortedList<string, string> groups;
        private Exception error;
        /// <summary>
        /// Environment.TickCount in milliseconds when Load ran; elapsed time for the estimate is
        /// measured from here.
        /// </summary>
        private int ticksStart;
        private DeploymentProgressChangedEventHandler downloadFileGroupProgressChanged;
        private DownloadFileGroupCompletedEventHandler downloadFileGroupCompleted;
        /// <summary>
        /// Set by FormClosing and read under the lock before any progress update is marshalled.
        /// </summary>
        private bool isClosing;
        private object updateLockObject = new Object();
        public object UpdateLockObject { get { return updateLockObject; } }

        private delegate void OnDownloadFileGroupCompletedDelegate(DownloadFileGroupCompletedEventArgs e);
        private delegate void OnDownloadFileGroupProgressChangedDelegate(DeploymentProgressChangedEventArgs e);

        public DownloadAllFileGroups()
        {
            InitializeComponent();
            // The marquee stays until a progress event with BytesTotal above zero switches the bar
            // to Continuous.
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.MarqueeAnimationSpeed = 500;
            progressBar1.Value = 0;
            progressBarTotal.Style = ProgressBarStyle.Continuous;
            progressBarTotal.Value = 0;
        }

        /// <summary>
        /// The list is consumed: entries are removed as groups finish, and all are cleared on
        /// cancel.
        /// </summary>
        public DownloadAllFileGroups(ApplicationDeployment current, SortedList<string, string> groups, int totalBytes) : this()
        {
            this.deployment = current;
            this.groups = groups;
            this.totalBytes = totalBytes;
            this.progressBarTotal.Maximum = totalBytes;
        }

        private void DownloadFileGroup_Load(object sender, EventArgs e)
        {
            // If either argument is null, nothing is downloaded and the form just waits.
            if (deployment != null && groups != null)
            {
                // These delegates need to be stored in fields so that we can unget them (event handlers)
                this.downloadFileGroupProgressChanged = new
                           DeploymentProgressChangedEventHandler(this.deployment_DownloadFileGroupProgressChanged);
                this.downloadFileGroupCompleted = new
                           DownloadFileGroupCompletedEventHandler(this.deployment_DownloadFileGroupCompleted);

                ticksStart = Environment.TickCount;

                // Start downloading the first file group
                if (groups.Count > 0)
                {
                    groupsTotal = groups.Count;
                    // Keys[0] is the first key in sort order, so groups download in ascending key
                    // order.
                    groupName = groups.Keys[0];
                    DownloadFileGroupAsync(groupName);
                }
            }
        }

        /// <summary>
        /// Counts the group, shows e.g. "File group: X (2 of 5)", and subscribes before starting so
        /// the first events are not missed.
        /// </summary>
        private void DownloadFileGroupAsync(string fileGroup)
        {
            groupCurrent++;
            this.elredorLabelFileGroup.Text = "File group: " + fileGroup + " (" + groupCurrent + " of " + groupsTotal + ")";
            progressBar1.Value = 0;
            deployment.DownloadFileGroupProgressChanged += this.downloadFileGroupProgressChanged;
            deployment.DownloadFileGroupCompleted += this.downloadFileGroupCompleted;
            try
            {
                deployment.DownloadFileGroupAsync(fileGroup);
            }
            catch (InvalidOperationException ex)
            {
                ElredorTrace.WriteLine("ClickOnce", "DownloadFileGroupAsync failed:  " + ex.Message);
                error = ex;
                progressBar1.Visible = false;
                elredorLabelProgress.Text = ex.Message;
                this.elredorButtonCancel.Text = "Close";
                // Removes the subscriptions just added, so the next start does not attach them a
                // second time and double every event.
                deployment.DownloadFileGroupProgressChanged -= this.downloadFileGroupProgressChanged;
                deployment.DownloadFileGroupCompleted -= this.downloadFileGroupCompleted;
            }
        }

        private void deployment_DownloadFileGroupProgressChanged(
            object sender, DeploymentProgressChangedEventArgs e)
        {
            // Invoke blocks until the UI update finishes, so the lock is held for the whole
            // update, and FormClosing's flag is seen before another update is queued.
            lock (UpdateLockObject)
            {
                if (isClosing) return;
                if (this.IsDisposed) return;

                if (this.InvokeRequired)
                {
                    this.Invoke(new OnDownloadFileGroupProgressChangedDelegate(OnDownloadFileGroupProgressChanged), e);
                }
                else
                {
                    this.OnDownloadFileGroupProgressChanged(e);
                }
            }
        }

        private void OnDownloadFileGroupProgressChanged(DeploymentProgressChangedEventArgs e)
        {
            if (this.IsDisposed) return;

            try
            {
                // Events with BytesTotal of zero change nothing, leaving the marquee running.
                if (e.BytesTotal > 0)
                {
                    this.progressBar1.Style = ProgressBarStyle.Continuous;
                    this.elredorLabelProgress.Text = ProgressFormatter.FormatProgressText(e.BytesCompleted, e.BytesTotal);
                    this.Text = "Downloading all packages - WELTADOR Applications";
                    this.progressBar1.Value = e.ProgressPercentage;

                    // Finished groups plus the current group's bytes, e.g. 2000 done and 500 of
                    // 1000 gives 2500; if the estimate was too small, the maximum is raised so
                    // setting Value does not throw.
                    int tbd = totalBytesDownloaded + (int)e.BytesCompleted;
                    if (tbd > this.progressBarTotal.Maximum)
                    {
                        this.progressBarTotal.Maximum = totalBytesDownloaded + (int)e.BytesCompleted;
                    }

                    this.progressBarTotal.Value = tbd;
                    // Added only after Value is set, so the current reading is not counted twice;
                    // the next group then starts from this sum.
                    if (e.ProgressPercentage == 100)
                        totalBytesDownloaded += (int)e.BytesTotal;
                    labelTotalProgress.Text = "Total: "
                        + ProgressFormatter.FormatBytes(progressBarTotal.Value)
                        + " of " + ProgressFormatter.FormatBytes(progressBarTotal.Maximum);

                    // Fraction done: finished-group bytes over the estimate, or the current
                    // group's bytes while no group has finished, e.g. 2500 of 10000 gives 0.25.
                    double tmp = (double)(totalBytesDownloaded == 0 ? e.BytesCompleted : totalBytesDownloaded) / (double)totalBytes;

                    int ticksNow = Environment.TickCount;

                    int ticksStep = ticksNow - ticksStart;
                    if (tmp != 0)
                    {                            
                        // Remaining is elapsed divided by fraction minus elapsed: 30000 ms at 0.25
                        // gives 120000 minus 30000, so 90000 ms shows as "About 1 minute 30
                        // seconds".
                        TimeSpan t = TimeSpan.FromMilliseconds((int)(ticksStep / tmp) - ticksStep);
                        string eta = string.Empty;

                        if (t.Days > 0)
                        {
                            eta += t.Days.ToString() + " day" + (t.Days > 1 ? "s " : " ");
                        }
                        if (t.Hours > 0)
                        {
                            eta += t.Hours.ToString() + " hour" + (t.Hours > 1 ? "s " : " ");
                        }
                        if (t.Minutes > 0)
                        {
                            eta += t.Minutes.ToString() + " minute" + (t.Minutes > 1 ? "s " : " ");
                        }
                        if (t.Seconds > 0)
                        {
                            eta += t.Seconds.ToString() + " second" + (t.Seconds > 1 ? "s " : " ");
                        }
                        // Under one second every part is zero, so the label is cleared rather than
                        // prefixed.
                        if (!string.IsNullOrEmpty(eta))
                        {
                            eta = "Time remaining: About " + eta;
                        }
                        labelTimeRemaining.Text = eta;
                    }
                    else
                    {
                        labelTimeRemaining.Text = "Time remaining: Calculating";
                    }                        
                    this.Invalidate();
                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Unlike the progress handler, this path takes no lock and ignores the closing flag.
        /// </summary>
        private void deployment_DownloadFileGroupCompleted(object sender, DownloadFileGroupCompletedEventArgs e)
        {
            if (this.IsDisposed) return;

            if (this.InvokeRequired)
            {
                this.Invoke(new OnDownloadFileGroupCompletedDelegate(OnDownloadFileGroupCompleted), e);
            }
            else
            {
                this.OnDownloadFileGroupCompleted(e);
            }
        }

        private void DownloadFileGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
        }

        private void OnDownloadFileGroupCompleted(DownloadFileGroupCompletedEventArgs e)
        {
            if (this.IsDisposed) return;

            // Detached on every completion so the next DownloadFileGroupAsync can attach them
            // again exactly once.
            deployment.DownloadFileGroupProgressChanged -= this.downloadFileGroupProgressChanged;
            deployment.DownloadFileGroupCompleted -= this.downloadFileGroupCompleted;

            if (e.Error != null)
            {
                elredorLabelProgress.Text = "Could not download files. " + e.Error.Message;
                error = e.Error;
                progressBar1.Visible = false;
                this.elredorButtonCancel.Text = "Close";
                // Only InvalidDeploymentException closes the form at once; other errors leave it
                // open with a Close button that returns No.
                if(error is InvalidDeploymentException)
                {
                    Close();
                }
            }
            else if (e.Cancelled)
            {
                elredorLabelProgress.Text = "The file download has been cancelled.";
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                elredorLabelProgress.Text = "";

                // The head entry is the group just finished; the count check covers a list already
                // emptied by the cancel button, in which case the form closes with Yes.
                if (groups.Count > 0)
                    groups.RemoveAt(0);

                if (groups.Count > 0)
                {
                    groupName = groups.Keys[0];
                    DownloadFileGroupAsync(groupName);
                }
                else
                {
                    this.DialogResult = DialogResult.Yes;
                    Close();
                }
            } 
        }

        /// <summary>
        /// The last start or download failure, or null if none occurred.
        /// </summary>
        public Exception Error
        {
            get
            {
                return error;
            }
        }

        /// <summary>
        /// After an error the button closes with No; otherwise it cancels.
        /// </summary>
        private void elredorButtonCancel_Click(object sender, EventArgs e)
        {
            if (error != null)
            {
                this.DialogResult = DialogResult.No;
                Close();
            }
            else
            {
                // Cleared first so that a completion that arrives without the cancelled flag
                // starts no further group.
                groups.Clear(); // removes all remaining groups
                if (groupName != null)
                {
                    // The resulting cancelled completion sets DialogResult to Cancel and closes
                    // the form.
                    deployment.DownloadFileGroupAsyncCancel(groupName);
                }
            }
        }
    }
}
