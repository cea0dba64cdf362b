// Stand-in for the maker's NetClientLib (not available): the client that runs the
// program's jobs against the manikin, and the local warning log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetDataLib;
using NetRpcLib.Wcf.Client;

namespace NetClientLib
{
  public interface INetClient
  {
  }

  public class NetClientManager : INetClient
  {
    private class Job
    {
      public string Request;
      public Action<string> Handler;
    }

    private static NetClientManager instance = new NetClientManager();
    private SapsManikinProxy proxy;
    private bool started;
    private List<Job> jobs = new List<Job>();
    private List<Job> oldJobs = new List<Job>();
    private System.Windows.Forms.Timer jobTimer;
    private SapsManikinProxy.OnReconnectDelegate onReconnect;

    public static NetClientManager sGet()
    {
      return instance;
    }

    // Called on the UI thread by the login manager.
    public void connect(SapsManikinProxy newProxy)
    {
      proxy = newProxy;
      SessionManager.get().getCurrentSimulationID();
      started = true;
      if (jobTimer == null)
      {
        jobTimer = new System.Windows.Forms.Timer();
        jobTimer.Interval = 1000;
        jobTimer.Tick += delegate { runJobs(); };
        jobTimer.Start();
      }
    }

    public string request(string line)
    {
      if (proxy == null)
      {
        throw new InvalidOperationException("Not connected to a manikin");
      }
      return proxy.request(line);
    }

    public object addJob(string request, Action<string> handler)
    {
      Job job = new Job { Request = request, Handler = handler };
      jobs.Add(job);
      runJobs();
      return job;
    }

    public void removeJob(object job)
    {
      jobs.Remove((Job)job);
      oldJobs.Remove((Job)job);
    }

    private void runJobs()
    {
      foreach (Job job in jobs.ToArray())
      {
        try
        {
          job.Handler(request(job.Request));
        }
        catch (Exception)
        {
          // The periodical connection check reports a lost manikin.
        }
      }
    }

    public bool isServerConnectionOk()
    {
      if (!started)
      {
        return true;
      }
      try
      {
        SessionManager.get().getCurrentSimulationID();
        return true;
      }
      catch (Exception)
      {
        stopClient();
        if (onReconnect != null)
        {
          // Handed on to the UI thread's message loop, after this check.
          System.Windows.Forms.Timer handOn = new System.Windows.Forms.Timer();
          handOn.Interval = 1;
          handOn.Tick += delegate { handOn.Dispose(); onReconnect(); };
          handOn.Start();
        }
        return false;
      }
    }

    public void SetOnReconnectCallback(SapsManikinProxy.OnReconnectDelegate callback)
    {
      onReconnect = callback;
    }

    public void stopClient()
    {
      started = false;
      oldJobs.AddRange(jobs);
      jobs.Clear();
    }

    public void addOldJobs()
    {
      if (!started)
      {
        throw new InvalidOperationException("Not connected to a manikin");
      }
      jobs.AddRange(oldJobs);
      oldJobs.Clear();
      runJobs();
    }

    public void terminateClient()
    {
      stopClient();
      oldJobs.Clear();
      proxy = null;
      if (jobTimer != null)
      {
        jobTimer.Dispose();
        jobTimer = null;
      }
    }
  }

  public class ClientWarningManager
  {
    private static ClientWarningManager instance = new ClientWarningManager();

    public static ClientWarningManager get()
    {
      return instance;
    }

    private static readonly string logFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Laerdal", "ClientLog.txt");

    public void addDataToLocalLog(string text)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(logFile));
      File.AppendAllText(logFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
    }

    public void reportException(Exception ex, string text = null)
    {
      addDataToLocalLog((text == null ? "" : text + ": ") + ex);
      MessageBox.Show((text == null ? "" : text + Environment.NewLine) + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }
}
