/*
 * Two xUnit tests drive the program's forms through helpers imported from ProgramRun. The first
 * serves values from a Manikin, checks they are shown, then closes the main form and checks the
 * run ended under the given culture. The second tries a blank address, then one nothing answers,
 * and cancels.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SapsMonitorClient.Tests.ProgramRun;

namespace SapsMonitorClient.Tests
{
  public class StartTests
  {
    [Fact]
    public void StartLogsInAutomaticallyAndShowsTheManikinsValues()
    {
      using (new Manikin(7, "HR=72;SpO2=97"))
      using (ProgramRun program = new ProgramRun("culture=de-DE"))
      {
        Form form = mainForm();
        showsValues(monitor(form), "HR=72;SpO2=97");
        // BeginInvoke queues Close on the form's own thread without waiting for it to run.
        form.BeginInvoke((Action)form.Close);
        Assert.True(program.Ended);
        Assert.Equal("de-DE", program.Culture);
      }
    }

    [Fact]
    public void ManikinThatDoesNotAnswerGivesTheMessageAndTheLoginAgainAndCancelEndsTheProgram()
    {
      using (ProgramRun program = new ProgramRun())
      {
        Form login = window("Select manikin");
        TextBox address = all(login).OfType<TextBox>().Single();
        // Invoke runs the text change on the login form's thread.
        login.Invoke((MethodInvoker)(() => address.Text = " "));
        click(login, "OK");
        // After a blank address, the same login window must still be the one found.
        Assert.Same(login, window("Select manikin"));
        // No Manikin is created in this test, so nothing is expected to answer at this address.
        login.Invoke((MethodInvoker)(() => address.Text = "localhost:" + Manikin.Port));
        click(login, "OK");
        click(window("Connection failed 2"), "OK");
        click(window("Select manikin"), "Cancel");
        Assert.True(program.Ended);
      }
    }
  }
}
