using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static SapsMonitorClient.Tests.ProgramRun;

namespace SapsMonitorClient.Tests
{
  public class ConnectionTests
  {
    /// <summary>
    /// Counts how often the text occurs in the log, and gives 0 when the log does not exist.
    /// Regex.Escape makes the text match literally: without it, "(periodical check)" would be read
    /// as a group and would match the words without their brackets.
    /// </summary>
    private static int logged(string text)
    {
      string log = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Laerdal", "ClientLog.txt");
      return File.Exists(log) ? Regex.Matches(File.ReadAllText(log), Regex.Escape(text)).Count : 0;
    }

    private static void reconnect()
    {
      click(window("Reconnect"), "Reconnect");
      click(window("Select manikin"), "OK");
    }

    [Fact]
    public void LostManikinIsLoggedOnceAndCancelInTheReconnectDialogEndsTheProgram()
    {
      string lost = "The connection to the server was lost (periodical check)";
      int before = logged(lost);
      using (ProgramRun program = new ProgramRun())
      {
        // Simulation 7 with a heart rate of 72; leaving the block kills the process while the
        // program is showing its values.
        using (new Manikin(7, "HR=72"))
        {
          showsValues(monitor(mainForm()), "HR=72");
        }
        Form dialog = window("Reconnect");
        // Gives the program time to write the log entry before it is counted.
        Thread.Sleep(500);
        Assert.Equal(before + 1, logged(lost));
        click(dialog, "Cancel");
        // Ended waits up to 20 s for the program's thread, so this fails if Cancel leaves the
        // program running.
        Assert.True(program.Ended);
      }
    }

    [Fact]
    public void ReconnectToTheSameSimulationResumesTheMonitor()
    {
      using (ProgramRun program = new ProgramRun())
      {
        using (new Manikin(7, "HR=72"))
        {
          showsValues(monitor(mainForm()), "HR=72");
        }
        window("Reconnect");
        // The new manikin has the same simulation ID but other vitals, so seeing 140 proves that
        // the readings come from the new connection and not from the old text.
        using (new Manikin(7, "HR=140"))
        {
          reconnect();
          showsValues(monitor(mainForm()), "HR=140");
        }
      }
    }

    [Fact]
    public void ReconnectToNoSimulationAsksAgainAndToAnotherEndsTheProgram()
    {
      string differs = "The session on the manikin differs from the one you disconnected from.";
      int before = logged(differs);
      using (ProgramRun program = new ProgramRun())
      {
        using (new Manikin(7, "HR=72"))
        {
          showsValues(monitor(mainForm()), "HR=72");
        }
        window("Reconnect");
        // Simulation 0 is expected to give no working session, so the Reconnect window must come
        // back.
        using (new Manikin(0, "HR=72"))
        {
          reconnect();
          window("Reconnect");
        }
        // Simulation 8 differs from the 7 that was lost, and the program is expected to refuse it
        // and then end.
        using (new Manikin(8, "HR=72"))
        {
          reconnect();
          Form message = window("Incorrect Session");
          Assert.StartsWith(differs + Environment.NewLine + Environment.NewLine + "The application will not be usable", messageText(message));
          click(message, "OK");
          Assert.True(program.Ended);
        }
      }
      // Read only after the program run has been disposed, which waits for its thread to end.
      Assert.Equal(before + 1, logged(differs));
    }

    [Fact]
    public void SelectManikinLeadsThroughTheReconnectDialog()
    {
      // Here the manikin is already running before the program starts, so the first login can
      // connect.
      using (new Manikin(7, "HR=72"))
      using (ProgramRun program = new ProgramRun())
      {
        Form form = mainForm();
        click(form, monitor(form).ContextMenuStrip.Items, "Select manikin...");
        reconnect();
        Thread.Sleep(500);
        showsValues(monitor(form), "HR=72");
        // Also checks that no Reconnect window is left open after the reconnect.
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Reconnect" && f.Visible);
      }
    }
  }
}
