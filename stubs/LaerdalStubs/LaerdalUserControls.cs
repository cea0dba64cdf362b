// Stand-in for the maker's LaerdalUserControls (not available): the plain windows that the
// program opens. Each shows its texts as text; the help window cannot play Flash here, so it
// names the help file and topic.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LaerdalUserControls
{
  public interface IControlForm
  {
    void UndockMe(UndockedControlForm undockedControlForm);
    void OnSelectNewManikin();
  }

  public interface IGenericUserControl
  {
    string Name { get; }
    string DisplayName { get; }
    Control OriginalControl { get; }
  }

  public enum HelpDialogId
  {
    PatientMonitor
  }

  public enum ReconnectResult
  {
    Cancel,
    Connected
  }

  // A text above a row of buttons.
  public class StandInDialog : Form
  {
    private FlowLayoutPanel buttons = new FlowLayoutPanel();

    public StandInDialog(string title, string text)
    {
      Text = title;
      ClientSize = new Size(420, 200);
      StartPosition = FormStartPosition.CenterScreen;
      Label message = new Label();
      message.Text = text;
      message.Dock = DockStyle.Fill;
      message.Padding = new Padding(10);
      buttons.Dock = DockStyle.Bottom;
      buttons.FlowDirection = FlowDirection.RightToLeft;
      buttons.Height = 36;
      Controls.Add(message);
      Controls.Add(buttons);
    }

    internal Button addButton(string text, EventHandler click)
    {
      Button button = new Button();
      button.Text = text;
      button.Click += click;
      buttons.Controls.Add(button);
      return button;
    }
  }

  public class Splash : StandInDialog
  {
    public Splash() : base("Patient Monitor", "Patient Monitor" + Environment.NewLine + "Starting...")
    {
      FormBorderStyle = FormBorderStyle.None;
      Show();
      Application.DoEvents();
    }

    public void CloseSplash()
    {
      Close();
    }
  }

  public class AboutDialog : StandInDialog
  {
    public AboutDialog(string product, string version, string machineId, string licenseInfo, DateTime buildDate)
      : base("About " + product, product + Environment.NewLine + version + Environment.NewLine + "Machine ID: " + machineId +
             Environment.NewLine + "License: " + licenseInfo + Environment.NewLine + "Build date: " + buildDate.ToLongDateString())
    {
      addButton("OK", delegate { Close(); });
    }
  }

  public class SwfHelpDialog : StandInDialog
  {
    public SwfHelpDialog(string helpFile, HelpDialogId id)
      : base("Help", "Help file: " + helpFile + Environment.NewLine + "Topic: " + id + Environment.NewLine + "(Flash help cannot be shown here)")
    {
      addButton("Close", delegate { Close(); });
    }
  }

  public class ReconnectDialog : StandInDialog
  {
    private Func<bool> reconnect;

    public ReconnectResult ReconnnectResult { get; private set; }

    public ReconnectDialog() : base("Reconnect", "The connection to the manikin was lost.")
    {
      addButton("Cancel", delegate { Close(); });
      addButton("Reconnect", delegate
      {
        bool connected = false;
        try
        {
          connected = reconnect();
        }
        catch (Exception)
        {
        }
        if (connected)
        {
          ReconnnectResult = ReconnectResult.Connected;
          Close();
        }
      });
    }

    public void ShowAndWait(IWin32Window owner, Func<bool> reconnectFunction)
    {
      reconnect = reconnectFunction;
      ShowDialog(owner);
    }
  }

  public class UndockedControlForm : Form
  {
    private IGenericUserControl control;

    public UndockedControlForm(IGenericUserControl undockedControl)
    {
      control = undockedControl;
      Text = control.DisplayName;
      ClientSize = control.OriginalControl.Size;
      Control dockedParent = control.OriginalControl.Parent;
      Controls.Add(control.OriginalControl);
      FormClosed += delegate { dockedParent.Controls.Add(control.OriginalControl); };
    }

    public IGenericUserControl GetGenericUserControl()
    {
      return control;
    }

    public void BringToFront(object sender, EventArgs e)
    {
      if (!IsDisposed)
      {
        Activate();
        BringToFront();
      }
    }
  }
}
