/*
 * Supplies logging metadata: a snapshot of the current process and thread, and a hex key derived
 * from text by MD5.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Weltador.Elredor.Core.Logging
{
  public static class ElredorLogHelperClass
  {
    public static ElredorProcessInfo GetCurrentProcessInfo()
    {
      ElredorProcessInfo pinfo = new ElredorProcessInfo();
      Process process = Process.GetCurrentProcess();
      pinfo.ApplicationDomain = AppDomain.CurrentDomain.FriendlyName;
      pinfo.Machine = process.MachineName;
      pinfo.ProcessId = process.Id.ToString();
      pinfo.ProcessName = process.ProcessName;
      // The managed thread id is stored here rather than an operating-system id, and ThreadName is
      // null for unnamed threads.
      pinfo.Win32ThreadId = Thread.CurrentThread.ManagedThreadId.ToString();
      pinfo.ThreadName = Thread.CurrentThread.Name;
      pinfo.StartTime = process.StartTime.ToLongTimeString();
      return pinfo;
    }

    public static string GenerateLogKey(string text)
    {
      MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
      // BitConverter renders the 16 hash bytes as dash-separated pairs, so removing the dashes
      // leaves 32 uppercase hex characters; the input bytes depend on Encoding.Default.
      string checksum = BitConverter.ToString(x.ComputeHash(Encoding.Default.GetBytes(text)));
      return Regex.Replace(checksum, @"-", "");
    }
  }
}
