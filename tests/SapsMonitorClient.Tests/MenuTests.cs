/*
 * Drives the main form's menus, its window messages and the monitor's context menu, and checks
 * what each one leads to. In every test a Manikin is started before the program, so the program
 * connects at start-up. Window messages go through ProgramRun.send, using the message IDs that the
 * main form makes public. Two tests also read state the form keeps private: its exit context menu,
 * read by reflection, and the assembly version.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LaerdalUserControls;
using SapsClient;
using Xunit;
using static SapsMonitorClient.Tests.ProgramRun;

namespace SapsMonitorClient.Tests
{
  public class MenuTests
  {
    [Fact]
    public void ExitSavesTheWindowStateAndTheNextStartRestoresIt()
    {
      using (new Manikin(7, "HR=72"))
      {
        using (ProgramRun program = new ProgramRun())
        {
          Form form = mainForm();
          showsValues(monitor(form), "HR=72");
          // The form belongs to the program's thread, so its bounds are set there through Invoke.
          form.Invoke((MethodInvoker)(() => form.Bounds = new Rectangle(20, 30, 640, 480)));
          click(form, form.MainMenuStrip.Items, "&File", "E&xit");
          Assert.True(program.Ended);
        }
        // A second run of the program, in the same test process, must come up with the bounds the
        // first run saved on Exit.
        using (ProgramRun program = new ProgramRun())
        {
          Form form = mainForm();
          waitFor(() => form.Bounds == new Rectangle(20, 30, 640, 480) ? form : null);
        }
      }
    }

    [Fact]
    public void FullScreenGoesBorderlessWithoutMenuWhereTheTaskbarClickShowsExitAndBack()
    {
      using (new Manikin(7, "HR=72"))
      using (ProgramRun program = new ProgramRun())
      {
        Form form = mainForm();
        showsValues(monitor(form), "HR=72");
        ContextMenuStrip exitMenu = (ContextMenuStrip)typeof(SapsMonitorClientMainForm).GetField("contextMenuStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        // Before full screen, a right click on the taskbar must not open the exit menu.
        send(form, SapsMonitorClientMainForm.WM_TaskbarRClick);
        Thread.Sleep(500);
        Assert.False(exitMenu.Visible);
        click(form, form.MainMenuStrip.Items, "&View", "&Full Screen");
        // In full screen the form has no border and no menu, and its bounds equal the bounds of
        // its screen.
        waitFor(() => form.FormBorderStyle == FormBorderStyle.None && !form.MainMenuStrip.Visible && form.Bounds == Screen.FromControl(form).Bounds ? form : null);
        send(form, SapsMonitorClientMainForm.WM_TaskbarRClick);
        waitFor(() => exitMenu.Visible && exitMenu.Items[0].Text == "Exit" ? exitMenu : null);
        // The menu is closed on the UI thread before full screen is switched off again.
        form.Invoke((MethodInvoker)exitMenu.Close);
        send(form, SapsMonitorClientMainForm.WM_FULLSCREEN);
        waitFor(() => form.FormBorderStyle == FormBorderStyle.Sizable && form.MainMenuStrip.Visible ? form : null);
      }
    }

    [Fact]
    public void AboutShowsVersionWithBuildInfoFromVerTxtRefusedLicenceAndBuildDate()
    {
      // Application.StartupPath gives the folder of this process's executable, so the file is
      // written there. The finally block deletes it, so later tests do not see it.
      string verTxt = Path.Combine(Application.StartupPath, "ver.txt");
      File.WriteAllText(verTxt, "1.0.3 Build456 Release");
      try
      {
        using (new Manikin(7, "HR=72"))
        using (ProgramRun program = new ProgramRun())
        {
          Form form = mainForm();
          click(form, form.MainMenuStrip.Items, "&Help", "&About");
          Form dialog = window("About Patient Monitor");
          string about = all(dialog).OfType<Label>().Single().Text;
          click(dialog, "OK");
          Version version = typeof(SapsMonitorClientMainForm).Assembly.GetName().Version;
          // The expected text joins the version with the first two words from ver.txt.
          Assert.Contains("Version: 1.0 1.0.3 Build456", about);
          Assert.Contains("License: No valid licence found", about);
          // Expects the build date that an automatic assembly version encodes: the build number
          // counts days from 1 January 2000, and the revision counts seconds since midnight
          // halved. For example, revision 21600 adds 43200 seconds, which is twelve hours.
          Assert.Contains(new DateTime(2000, 1, 1).AddDays(version.Build).AddSeconds(version.Revision * 2).ToLongDateString(), about);
        }
      }
      finally
      {
        File.Delete(verTxt);
      }
    }

    [Fact]
    public void HelpOpensOneHelpWindowNamingTheHelpFile()
    {
      using (new Manikin(7, "HR=72"))
      using (ProgramRun program = new ProgramRun())
      {
        Form form = mainForm();
        send(form, SapsMonitorClientMainForm.WM_MYHELP);
        // The WM_MYHELP message opens the help window.
        Assert.Contains("Patient Monitor Application Help.swf", all(window("Help")).OfType<Label>().Single().Text);
        click(form, form.MainMenuStrip.Items, "&Help", "&Help");
        Thread.Sleep(500);
        // The menu's Help item is opened after that, and after 500 ms exactly one Help window may
        // be open.
        Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Text == "Help");
      }
    }

    [Fact]
    public void LabsShowTheManikinsLabValues()
    {
      // The lab values "Na=140;K=4.1" are expected back as one line per value, with the name and
      // the value split by two spaces.
      using (new Manikin(7, "HR=72", "Na=140;K=4.1"))
      using (ProgramRun program = new ProgramRun())
      {
        Form form = mainForm();
        send(form, SapsMonitorClientMainForm.WM_SHOWLABSDIALOG);
        Form labs = window("Lab values");
        Assert.Equal("Na  140" + Environment.NewLine + "K  4.1", messageText(labs));
        click(labs, "OK");
      }
    }

    [Fact]
    public void UndockMovesTheMonitorToItsOwnWindowThatTheViewMenuReachesAndClosingDocksItBack()
    {
      using (new Manikin(7, "HR=72"))
      using (ProgramRun program = new ProgramRun())
      {
        Form form = mainForm();
        MFCPatientMonitorControl monitor = ProgramRun.monitor(form);
        click(form, monitor.ContextMenuStrip.Items, "Undock");
        // After Undock, the monitor's FindForm becomes the UndockedControlForm.
        Form undocked = waitFor(() => monitor.FindForm() as UndockedControlForm);
        // The View menu must have exactly one Patient Monitor item, or Single throws.
        click(form, form.MainMenuStrip.Items, "&View", "Patient Monitor");
        undocked.BeginInvoke((Action)undocked.Close);
        // Closing the undocked window must put the monitor back into the main form.
        waitFor(() => monitor.FindForm() == form ? form : null);
      }
    }
  }
}
