/*
 * Runs the program and its manikin the way a user would, for the tests. Manikin starts Manikin.exe
 * under mono as its own process on the port from appSettings "manikinAddress". ProgramRun runs the
 * program's entry point on an STA thread inside the test process, so that Application.OpenForms
 * shows its forms. The static helpers poll for forms and controls with waitFor, and hand each
 * click and message to the UI thread with BeginInvoke. With BeginInvoke the test thread does not
 * wait while a click opens a modal dialog. The assembly attribute turns off parallel tests,
 * because every run shares one port, one log file and Application.OpenForms.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SapsMonitorClient.Tests
{
  // The manikin stand-in, started as a user starts it, on the configured port.
  internal class Manikin : IDisposable
  {
    public static readonly string Port = ConfigurationManager.AppSettings["manikinAddress"].Split(':')[1];
    private Process process;

    public Manikin(int simulationId, string vitals, string labs = "Hb=14")
    {
      // The arguments follow Manikin.exe's order: port, simulation ID, vitals, labs. The path and
      // both lists are quoted, so each of them stays one argument.
      ProcessStartInfo start = new ProcessStartInfo("mono", string.Format("\"{0}\" {1} {2} \"{3}\" \"{4}\"",
        Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manikin.exe"), Port, simulationId, vitals, labs));
      start.UseShellExecute = false;
      start.RedirectStandardOutput = true;
      process = Process.Start(start);
      Assert.StartsWith("Manikin listening", process.StandardOutput.ReadLine());
    }

    public void Dispose()
    {
      // WaitForExit makes sure the process is gone before the test goes on, so the program's next
      // request finds no manikin.
      process.Kill();
      process.WaitForExit();
    }
  }

  // The program started as Program.Main starts it, on a UI thread of its own.
  internal class ProgramRun : IDisposable
  {
    private Thread thread;

    public ProgramRun(params string[] args)
    {
      thread = new Thread(() =>
      {
        // Main takes a string array, so args is wrapped as the single element of the argument
        // array.
        typeof(SapsClient.SapsMonitorClientMainForm).Assembly.EntryPoint.Invoke(null, new object[] { args });
        // Set only after Main returns, so Culture stays null while the program runs.
        Culture = Thread.CurrentThread.CurrentCulture.Name;
      });
      // Windows Forms needs a single-threaded apartment on its UI thread.
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
    }

    public string Culture { get; private set; }

    public bool Ended
    {
      // True once the program's thread has ended, waiting at most 20 s for it.
      get { return thread.Join(TimeSpan.FromSeconds(20)); }
    }

    /// <summary>
    /// Tries up to 200 times, 100 ms apart, which is about 20 s, and then throws TimeoutException.
    /// Enumerating Application.OpenForms or a Controls collection while the UI thread changes it
    /// throws InvalidOperationException, as does Single on no match, so such a try counts as not
    /// found.
    /// </summary>
    public static T waitFor<T>(Func<T> find) where T : class
    {
      for (int i = 0; i < 200; i++)
      {
        try
        {
          T found = find();
          if (found != null)
          {
            return found;
          }
        }
        catch (InvalidOperationException)
        {
        }
        Thread.Sleep(100);
      }
      throw new TimeoutException();
    }

    public static SapsClient.SapsMonitorClientMainForm mainForm()
    {
      return waitFor(() => Application.OpenForms.OfType<SapsClient.SapsMonitorClientMainForm>().FirstOrDefault(f => f.Visible));
    }

    public static LaerdalUserControls.MFCPatientMonitorControl monitor(Form form)
    {
      // Single searches the whole tree of the form, so it throws when the monitor is not inside
      // the form or appears twice.
      return all(form).OfType<LaerdalUserControls.MFCPatientMonitorControl>().Single();
    }

    public static void showsValues(Control monitor, string values)
    {
      // Turns the monitor's text back into list form: the lines "Na  140" and "K  4.1" become
      // "Na=140;K=4.1", which is then compared with the expected list.
      waitFor(() => monitor.Text.Replace(Environment.NewLine, ";").Replace("  ", "=") == values ? monitor : null);
    }

    // Clicks a menu item the way a user does: the menu path, or a context menu's item.
    public static void click(Form form, ToolStripItemCollection items, params string[] path)
    {
      // Texts must match exactly, including the mnemonic "&", and Single throws when an item on
      // the path is missing or appears twice.
      ToolStripItem item = items.Cast<ToolStripItem>().Single(i => i.Text == path[0]);
      for (int i = 1; i < path.Length; i++)
      {
        item = ((ToolStripMenuItem)item).DropDownItems.Cast<ToolStripItem>().Single(d => d.Text == path[i]);
      }
      form.BeginInvoke((Action)item.PerformClick);
    }

    // Delivers a window message to the form's WndProc, as Windows does.
    public static void send(Form form, int msg)
    {
      // WndProc is protected, so it is called by reflection, on the UI thread, with zero wParam
      // and lParam.
      form.BeginInvoke((Action)(() => typeof(SapsClient.SapsMonitorClientMainForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
        .Invoke(form, new object[] { Message.Create(form.Handle, msg, IntPtr.Zero, IntPtr.Zero) })));
    }

    // The text of a MessageBox, which Mono draws itself.
    public static string messageText(Form box)
    {
      // GetField gives null on a form that has no such field, and then GetValue throws.
      return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
    }

    public static Form window(string text)
    {
      // Only visible forms count, and the title must match exactly.
      return waitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == text && f.Visible));
    }

    public static void click(Form form, string text)
    {
      // Waits until a button with this text exists anywhere in the form's tree, then clicks it on
      // the UI thread.
      Control button = waitFor(() => all(form).FirstOrDefault(c => c is ButtonBase && c.Text == text));
      form.BeginInvoke((Action)(() => ((Button)button).PerformClick()));
    }

    public static Control[] all(Control parent)
    {
      // Depth first: each control comes before its own children, and the children of every level
      // are included.
      return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(all(c))).ToArray();
    }

    public void Dispose()
    {
      // ToArray takes a snapshot, because closing removes forms from OpenForms. Forms without a
      // handle are skipped, because BeginInvoke needs one. The reversed order closes the forms
      // opened last, such as dialogs, before the ones opened earlier.
      foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.IsHandleCreated).Reverse().ToArray())
      {
        form.BeginInvoke((Action)form.Close);
      }
      // Waits at most 20 s for the program to end, so a run that hangs does not block the next
      // test for ever.
      thread.Join(TimeSpan.FromSeconds(20));
    }
  }
}
