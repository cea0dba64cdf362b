// Stand-in for the maker's native patient monitor control (not available): shows the manikin's
// vital values as text, and its lab values in a message box.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NetClientLib;
using NetParamLibCS;

namespace LaerdalUserControls
{
  public class MFCPatientMonitorControl : UserControl, IGenericUserControl
  {
    private object job;
    private IControlForm controlForm;

    public MFCPatientMonitorControl()
    {
      BackColor = Color.Black;
      ForeColor = Color.Lime;
      Font = new Font(FontFamily.GenericSansSerif, 28);
      ContextMenuStrip = new ContextMenuStrip();
      ContextMenuStrip.Items.Add("Select manikin...", null, delegate { controlForm.OnSelectNewManikin(); });
      ContextMenuStrip.Items.Add("Undock", null, delegate
      {
        if (!(FindForm() is UndockedControlForm))
        {
          UndockedControlForm undocked = new UndockedControlForm(this);
          undocked.Show();
          controlForm.UndockMe(undocked);
        }
      });
    }

    public string DisplayName
    {
      get { return "Patient Monitor"; }
    }

    public Control OriginalControl
    {
      get { return this; }
    }

    public void SetupParameters()
    {
      job = NetClientManager.sGet().addJob("PARAMS", delegate(string reply)
      {
        Text = format(reply);
        Invalidate();
      });
    }

    public void prepareToClose()
    {
      NetClientManager.sGet().removeJob(job);
    }

    public void PMShowLabsDialog()
    {
      MessageBox.Show(format(NetClientManager.sGet().request("LABS")), "Lab values");
    }

    private static string format(string reply)
    {
      return string.Join(Environment.NewLine, ParamList.parse(reply).Select(p => p.Key + "  " + p.Value));
    }

    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);
      controlForm = FindForm() as IControlForm ?? controlForm;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      TextRenderer.DrawText(e.Graphics, Text, Font, new Point(20, 20), ForeColor);
    }
  }
}
