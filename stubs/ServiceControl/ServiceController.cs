// Stand-in for the Windows service control manager as System.ServiceProcess.ServiceController reaches it. On Linux Mono's
// ServiceController has no service manager behind it (its Refresh/Start/Stop throw NotImplementedException); services run
// under mono-service. This controller starts the service's exe with `mono-service -l:<lock> -d:<dir> <exe> <args>`, reads
// the state from the lock file mono-service keeps (the service's pid), and stops it with SIGTERM, on which mono-service
// calls the service's OnStop.
// Which exe a service name stands for is what the service manager learns at install time: here the calling program's
// appSettings key "<ServiceName>.Executable" (a path, relative to the program's folder or absolute).
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;

namespace ServiceControl
{
    public class ServiceController
    {
        private Process started;
        private bool stopRequested;

        public ServiceController(string name)
        {
            ServiceName = name;
            Refresh();
        }

        public string ServiceName { get; private set; }

        public ServiceControllerStatus Status { get; private set; }

        public bool CanStop
        {
            get { return Status == ServiceControllerStatus.Running; }
        }

        private string LockFile
        {
            get { return Path.Combine(Path.GetTempPath(), ServiceName + ".lock"); }
        }

        private string Executable
        {
            get
            {
                string path = ConfigurationManager.AppSettings[ServiceName + ".Executable"];
                if (string.IsNullOrEmpty(path))
                {
                    throw new InvalidOperationException("Service " + ServiceName + " is not installed (no appSetting " + ServiceName + ".Executable).");
                }
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            }
        }

        private int RunningPid()
        {
            try
            {
                int pid;
                if (File.Exists(LockFile) && int.TryParse(File.ReadAllText(LockFile).Trim(), out pid))
                {
                    using (Process process = Process.GetProcessById(pid))
                    {
                        return process.HasExited ? 0 : pid;
                    }
                }
            }
            catch (ArgumentException)
            {
            }
            return 0;
        }

        public void Refresh()
        {
            if (RunningPid() != 0)
            {
                Status = stopRequested ? ServiceControllerStatus.StopPending : ServiceControllerStatus.Running;
            }
            else if (started != null && !started.HasExited && !stopRequested)
            {
                Status = ServiceControllerStatus.StartPending;
            }
            else
            {
                Status = ServiceControllerStatus.Stopped;
                stopRequested = false;
            }
        }

        public void Start(string[] args)
        {
            Refresh();
            if (Status != ServiceControllerStatus.Stopped)
            {
                throw new InvalidOperationException("Service " + ServiceName + " is already " + Status + ".");
            }
            string exe = Executable;
            // mono-service leaves its lock file behind after a stop and won't start while it is there; the lock of a
            // service that isn't running is stale, and the service manager starts the service whatever a run left.
            File.Delete(LockFile);
            ProcessStartInfo info = new ProcessStartInfo("mono-service")
            {
                Arguments = string.Join(" ", new[] { "-l:" + LockFile, "-d:" + Path.GetDirectoryName(exe), exe }.Concat(args ?? new string[0]).Select(Quote)),
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe)
            };
            started = Process.Start(info);
            Status = ServiceControllerStatus.StartPending;
        }

        public void Start()
        {
            Start(new string[0]);
        }

        public void Stop()
        {
            int pid = RunningPid();
            if (pid == 0)
            {
                throw new InvalidOperationException("Service " + ServiceName + " is not running.");
            }
            using (Process kill = Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }))
            {
                kill.WaitForExit();
            }
            stopRequested = true;
            Status = ServiceControllerStatus.StopPending;
        }

        /// <summary>
        /// Waits (polling Refresh) until the service reaches the status or the time runs out.
        /// </summary>
        public void WaitForStatus(ServiceControllerStatus desired, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            Refresh();
            while (Status != desired)
            {
                if (DateTime.UtcNow > end)
                {
                    throw new System.ServiceProcess.TimeoutException("Service " + ServiceName + " did not reach " + desired + ".");
                }
                System.Threading.Thread.Sleep(200);
                Refresh();
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
