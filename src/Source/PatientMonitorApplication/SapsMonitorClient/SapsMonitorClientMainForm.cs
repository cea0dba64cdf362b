/*
 * Hosts a patient monitor control in a borderless-capable window and runs the client's connect,
 * reconnect and shutdown flow. The constructor starts a splash timer. The Load handler waits for
 * that timer, then loops through login until it succeeds or the user gives up. Once logged in it
 * wires reconnect callbacks and starts a connection poll. When a connection is obtained, the
 * window either restores its saved geometry or goes full screen on a secondary screen. Window
 * size, location, state and full-screen flag persist through Settings on exit and before entering
 * full screen. Custom window messages open help, toggle full screen, show the labs dialog, or show
 * an exit menu from the taskbar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using System.Collections.Specialized;
using NetClientLib;
using NetDataLib;
using NetRpcLib.Wcf.Client;
using LaerdalUserControls;
using LaerdalUserControls.LoginManagers;
using LaerdalUtil;
using NetParamLibCS;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Threading;
using System.IO;
using SapsMonitorClient.Properties;
using System.Reflection;
using SapsCommonResources;

namespace SapsClient
{

  public class SapsMonitorClientMainForm : System.Windows.Forms.Form, LaerdalUserControls.IControlForm
  {

    /// <summary>
    /// Handled in WndProc to show the exit context menu when the window is borderless and the
    /// taskbar button is right-clicked.
    /// </summary>
    public const int WM_TaskbarRClick = 0x00000313;
    public const int WM_USER = 0X400;
    /// <summary>
    /// Offsets from WM_USER (0x400 = 1024) give 1541, 1542 and 1543 for the help, full-screen and
    /// labs messages.
    /// </summary>
    public const int WM_MYHELP = WM_USER + 517;
    public const int WM_FULLSCREEN = WM_USER + 518;
    public const int WM_SHOWLABSDIALOG = WM_USER + 519;

    private LaerdalUserControls.MFCPatientMonitorControl mfcPatientMonitorControl;
    private NameValueCollection allAppSettings;
    private bool autoExpand = false;
    private MonitorClientLoginManager monitorClientLoginManager;
    private ReconnectDialog reconnectDialog;
    private Splash splash;
    private System.Timers.Timer splashTimer;
    /// <summary>
    /// Set by splashTimer_Elapsed, which for a System.Timers.Timer without a SynchronizingObject
    /// runs on a pool thread, and polled by the Load handler.
    /// </summary>
    private bool hideSplash = false;
    private int splashDisplayTime;
    private int lastSessionID;
    private LaerdalUserControls.SwfHelpDialog help = null;
    private System.ComponentModel.IContainer components;
    private MenuStrip menuStrip1;
    private ToolStripMenuItem fileToolStripMenuItem;
    private ToolStripMenuItem exitToolStripMenuItem;
    private ToolStripMenuItem aboutToolStripMenuItem;
    private System.Windows.Forms.Timer connectionPollTimer;
    private ToolStripMenuItem helpStripMenuItem;
    private ToolStripMenuItem helpToolStripMenuItem;
    private Panel monitorPanel;
    private ToolStripMenuItem fullScreenToolStripMenuItem;
    private ToolStripMenuItem viewToolStripMenuItem;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem exitToolStripMenuItem1;

    public SapsMonitorClientMainForm()
    {
      allAppSettings = ConfigurationManager.AppSettings;
      // int.Parse throws if the splashDisplayTime key is missing or not an integer, so the form
      // cannot be built without it.
      splashDisplayTime = int.Parse(allAppSettings["splashDisplayTime"]);
      splash = new Splash();
      // The timer starts here, so the splash time is measured from construction, not from Load.
      splashTimer = new System.Timers.Timer(splashDisplayTime);
      splashTimer.Elapsed += new System.Timers.ElapsedEventHandler(splashTimer_Elapsed);
      splashTimer.Enabled = true;
      InitializeComponent();
      this.Icon = Resources.PM;
      mfcPatientMonitorControl = new LaerdalUserControls.MFCPatientMonitorControl();
      mfcPatientMonitorControl.Dock = DockStyle.Fill;
      monitorPanel.Controls.Add(mfcPatientMonitorControl);
      monitorClientLoginManager = new MonitorClientLoginManager(this);
      // ConnectionObtained applies the window layout once the login manager has a connection.
      monitorClientLoginManager.ConnectionObtained += new Action<INetClient>(ConnectionObtained);
    }

    private void splashTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
    {
      // Disabling on the first Elapsed makes the timer fire only once.
      splashTimer.Enabled = false;
      hideSplash = true;
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void Exit(bool exit)
    {
      // Geometry is saved first, while the form still has its final bounds, before the monitor
      // control and network client are shut down.
      saveWindowState();
      connectionPollTimer.Stop();
      mfcPatientMonitorControl.prepareToClose();
      NetClientManager.sGet().terminateClient();
      if (exit)
      {
        Application.Exit();
        Application.ExitThread();
      }
    }

    private void SapsMonitorClientMainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // A close caused by Application.Exit arrives with ApplicationExitCall, so Exit(false) cleans
      // up without calling Application.Exit a second time.
      Exit(e.CloseReason != CloseReason.ApplicationExitCall);
    }

    private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
    {

      var dt = new DateTime();
      String versionString = "";
      try
      {
        int intBuildNumber = Assembly.GetExecutingAssembly().GetName().Version.Build;
        int intRevisionNumber = Assembly.GetExecutingAssembly().GetName().Version.Revision;

        FileVersionInfo f = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        versionString = f.ProductMajorPart + "." + f.ProductMinorPart + " " + GetVersionAndBuildInfoFromFile();
        // Convert build number and revision number to year, week of year and build day:
        // 1/1/2000 is day 1
        IFormatProvider en_US = new System.Globalization.CultureInfo("en-US", true);
        dt = DateTime.Parse("1/1/2000 00:00:00", en_US);
        // Build counts days and Revision counts two-second steps from the base date: Build 3 and
        // Revision 1800 add 3 days and 3600 seconds.
        TimeSpan ts = new TimeSpan(intBuildNumber, 0, 0, intRevisionNumber * 2);
        dt = dt + ts;
      }
      catch (Exception ex)
      {
        // On failure dt keeps its default value and versionString stays empty if the error came
        // before it was set; the dialog still opens.
        MessageBox.Show(CultureConverter.translate("Error retrieving About dialog information") + Environment.NewLine + ex.Message);
      }
      LicenseManager licman = new LicenseManager(false);
      String licenseInfo = licman.GetLicenseInformation();
      String machineId = licman.GetMachineId();
      AboutDialog aboutDialog = new AboutDialog("Patient Monitor",
              "Version: " + versionString,
              machineId,
              licenseInfo,
              dt);
      aboutDialog.ShowDialog();
    }

    private void SapsMonitorClientMainForm_Load(object sender, EventArgs e)
    {

      // Blocks the UI thread in 100 ms steps until the splash timer has fired, so the splash stays
      // up at least splashDisplayTime.
      while (hideSplash == false)
      {
        Thread.Sleep(100);
      }
      splash.CloseSplash();

      while (true)
      {
        try
        {
          bool connectResult;
          // The connectAtStartup setting is passed to login as its flag; a missing or non-boolean
          // value throws inside the try.
          if (bool.Parse(allAppSettings["connectAtStartup"]) == true)
          {
            connectResult = monitorClientLoginManager.login(true);
          }
          else
          {
            connectResult = monitorClientLoginManager.login(false);
          }
          if (connectResult == false)
          {
            // A false login result means the user gave up, so the form closes and the retry loop
            // ends.
            Close();
            break;
          }
          mfcPatientMonitorControl.SetupParameters();
          monitorClientLoginManager.ConnectionEstablished(NetClientManager.sGet());
          // OnReconnect is registered with both the login manager and the network client, so
          // either can start the reconnect flow.
          monitorClientLoginManager.OnReconnect += new SapsManikinProxy.OnReconnectDelegate(OnReconnect);
          NetClientManager.sGet().SetOnReconnectCallback(new SapsManikinProxy.OnReconnectDelegate(OnReconnect));
          connectionPollTimer.Enabled = true;
        }
        catch (System.Exception)
        {
          // Any exception in the login sequence shows this warning and the loop retries from
          // login.
          MessageBox.Show("Failed connecting to Manikin, please try again.", "Connection failed 2", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          continue;
        }
        break;
      }
    }

    public void UndockMe(UndockedControlForm undockedControlForm)
    {

      IGenericUserControl control = undockedControlForm.GetGenericUserControl();
      // When autoExpand is set and the undocked control sat in a SplitContainer, the panel left
      // empty is collapsed; Panel1 is checked first.
      if (autoExpand && control.OriginalControl.Parent.GetType().Equals(typeof(SplitContainer)))
      {
        SplitContainer container = (SplitContainer)control.OriginalControl.Parent;
        if (container.Panel1.Controls.Count == 0)
        {
          container.Panel1Collapsed = true;
        }
        else if (container.Panel2.Controls.Count == 0)
        {
          container.Panel2Collapsed = true;
        }
      }

      ToolStripMenuItem toolStripMenuItem = new ToolStripMenuItem();
      toolStripMenuItem.Name = control.Name;
      toolStripMenuItem.Text = control.DisplayName;
      // Clicking the View menu entry brings the undocked form to the front.
      toolStripMenuItem.Click += new EventHandler(undockedControlForm.BringToFront);
      viewToolStripMenuItem.DropDownItems.Add(toolStripMenuItem);
    }


    private void connectionPollTimer_Tick(object sender, EventArgs e)
    {
      // With a 100 ms interval, the check is skipped while a login is running.
      if (monitorClientLoginManager.isLoggingIn())
      {
        return;
      }
      // The timer is stopped during the check and restarted after, so the next interval counts
      // from the end of the check. A lost connection is only logged here.
      connectionPollTimer.Enabled = false;

      if (!NetClientManager.sGet().isServerConnectionOk())
      {
        ClientWarningManager.get().addDataToLocalLog("The connection to the server was lost (periodical check)");
      }
      connectionPollTimer.Enabled = true;
    }

    public void OnReconnect()
    {

      // A non-null dialog means a reconnect is already in progress, so nested calls return at
      // once.
      if (reconnectDialog != null)
      {
        return;
      }

      bool firstTime = true;
      try
      {
        while (true)
        {
          if (firstTime)
          {
            // The last simulation ID is recorded and the client stopped only once, before the
            // first dialog.
            lastSessionID = SessionManager.get().getLastStartedSimulationID();
            NetClientManager.sGet().stopClient();
            firstTime = false;
          }
          reconnectDialog = new ReconnectDialog();
          reconnectDialog.ShowAndWait(this, () => { return monitorClientLoginManager.reconnect(false); });
          if (reconnectDialog.ReconnnectResult == ReconnectResult.Connected)
          {
            int currentSessionID = SessionManager.get().getCurrentSimulationID();
            // Example: last 7, current 7 resumes; last 7, current 0 retries; last 7, current 9
            // exits; last 0 always exits, even with current 0.
            if (currentSessionID != lastSessionID || lastSessionID == 0)
            {
              if (currentSessionID == 0 && lastSessionID != 0)
              {
                // Current ID 0 with a known last ID means the manikin has not reported its session
                // yet, so the dialog is shown again.
                continue;
              }
              MessageBox.Show(CultureConverter.translate("SessionDiffersText"),
                              CultureConverter.translate("SessionDiffersTitle"),
                              MessageBoxButtons.OK);
              ClientWarningManager.get().addDataToLocalLog("The session on the manikin differs from the one you disconnected from." +
                                     "The application will terminate, but can be started again from the start menu.");
              Exit(true);
            }
            else
            {
              try
              {
                // Re-queues the jobs held from before the disconnect; if that fails, the dialog is
                // shown again.
                NetClientManager.sGet().addOldJobs();
              }
              catch (Exception jobEx)
              {
                ClientWarningManager.get().reportException(jobEx, "Failed to reconnect");
                continue;
              }
            }
            break;
          }
          else if (reconnectDialog.ReconnnectResult == ReconnectResult.Cancel)
          {
            // Cancel ends the application. Any other result loops and opens a new dialog.
            Exit(true);
            break;
          }
        }
      }
      catch (Exception ex)
      {
        ClientWarningManager.get().reportException(ex);
      }
      // Cleared after every outcome, including exceptions, so a later reconnect can run.
      reconnectDialog = null;
    }

    private void ShowHelp()
    {
      // One help dialog is reused; it is recreated only if never made or already disposed.
      if (help == null || help.IsDisposed)
      {
        help = new LaerdalUserControls.SwfHelpDialog("Patient Monitor Application Help.swf", LaerdalUserControls.HelpDialogId.PatientMonitor);
      }
      if (help.WindowState == FormWindowState.Minimized)
      {
        help.WindowState = FormWindowState.Normal;
      }
      help.Show();
      help.BringToFront();
    }

    private void helpToolStripMenuItem_Click(object sender, EventArgs e)
    {
      ShowHelp();
    }

    public void OnSelectNewManikin()
    {
      monitorClientLoginManager.reselectManikin();
    }

    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        case WM_MYHELP:
          ShowHelp();
          break;
        case WM_FULLSCREEN:
          fullScreenToolStripMenuItem_Click(null, null);
          break;
        case WM_SHOWLABSDIALOG:
          mfcPatientMonitorControl.PMShowLabsDialog();
          break;
        case WM_TaskbarRClick:
          // Only a borderless window shows the custom menu; otherwise the message gets default
          // handling.
          if (this.FormBorderStyle == FormBorderStyle.None)
          {
            var x = Cursor.Position.X - this.Location.X;
            // Borderless, the window origin equals the client origin, so screen minus location
            // gives client coordinates. Subtracting the item height lifts the menu above the
            // cursor.
            var y = Cursor.Position.Y - this.Location.Y - exitToolStripMenuItem1.Height;
            Point offset = new Point(x, y);
            contextMenuStrip1.Show(this, offset);
          }
          else
          {
            base.WndProc(ref m);
          }
          break;
        default:
          base.WndProc(ref m);
          break;
      }
    }

    private string GetVersionAndBuildInfoFromFile()
    {
      string myPath = Path.Combine(Application.StartupPath, "ver.txt");
      if (File.Exists(myPath))
      {
        try
        {
          using (StreamReader sr = new StreamReader(myPath))
          {
            string versionAndBuildInfo = sr.ReadLine();
            // Needs at least two space-separated tokens. "Build42 x" returns "Build42", and "1.2
            // Build42 x" returns "1.2 Build42".
            string[] parts = versionAndBuildInfo.Split(' ');
            if (parts.Length > 1)
            {
              if (parts[0].IndexOf("Build") == 0)
              {
                return parts[0];
              }
              else if (parts[1].IndexOf("Build") == 0)
              {
                return parts[0] + " " + parts[1];
              }
            }
          }
        }
        catch (Exception e)
        {
          // An empty file makes ReadLine return null, so the exception lands here and the result
          // is "N/A".
          Console.WriteLine(e);
        }
      }
      return "N/A";
    }

    private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (this.FormBorderStyle == FormBorderStyle.None)
      {
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        menuStrip1.Visible = true;
        // Leaving full screen restores only the saved size and location, not the window state.
        restoreWindowState(false);
      }
      else
      {
        // Saving before the border is removed stores the pre-full-screen geometry with
        // MyFullScreen false.
        saveWindowState();
        this.FormBorderStyle = FormBorderStyle.None;
        // Full screen covers the whole screen the form is mostly on, taskbar area included, and
        // hides the menu.
        Screen screen = Screen.FromControl(this);
        this.Left = screen.Bounds.Left;
        this.Top = screen.Bounds.Top;
        this.Width = screen.Bounds.Width;
        this.Height = screen.Bounds.Height;
        menuStrip1.Visible = false;
      }
    }

    private void saveWindowState()
    {
      Settings.Default.MyState = this.WindowState;
      // Borderless counts as normal because its bounds are the screen. Maximized or minimized
      // stores RestoreBounds instead.
      if ((WindowState == FormWindowState.Normal) || (FormBorderStyle == FormBorderStyle.None))      // save location and size if the state is normal
      {
        Settings.Default.MySize = this.Size;
        Settings.Default.MyLoc = this.Location;
      }
      else
      {                                 // save the restored bounds if the state is maximized
        Settings.Default.MySize = this.RestoreBounds.Size;
        Settings.Default.MyLoc = this.RestoreBounds.Location;
      }
      Settings.Default.MyFullScreen = FormBorderStyle == FormBorderStyle.None;
      // Writes the user config that Program.Main reads at startup, deleting it if it is corrupt.
      Settings.Default.Save();
    }

    private void restoreWindowState(bool restoreFullFlag)
    {
      // Only the startup path applies the saved full-screen flag and window state; the toggle path
      // passes false.
      if (restoreFullFlag)
      {
        if (Settings.Default.MyFullScreen)
        {
          menuStrip1.Visible = false;
          FormBorderStyle = FormBorderStyle.None;
          WindowState = FormWindowState.Normal;
        }
        else
        {
          menuStrip1.Visible = true;
          FormBorderStyle = FormBorderStyle.Sizable;
          WindowState = Settings.Default.MyState;
        }
      }

      // Set window location
      this.Size = Settings.Default.MySize;
      Point p = new Point(0, 0);
      foreach (Screen s in Screen.AllScreens)
      {
        // A saved location outside every screen's working area falls back to (0, 0). Example:
        // (-1600, 100) after that monitor was removed.
        if (s.WorkingArea.Contains(Settings.Default.MyLoc))
        {
          p = Settings.Default.MyLoc;
          break;
        }
      }
      this.Location = p;
    }

    private void ConnectionObtained(INetClient newConnection)
    {
      String fullScreenSetting = System.Configuration.ConfigurationManager.AppSettings["enableFullScreenMenus"];
      // The comparison is case-sensitive, so "True" or any other value takes the full-screen
      // branch.
      if (fullScreenSetting == null || fullScreenSetting == "true")
      {
        restoreWindowState(true);
      }
      else
      {
        this.FormBorderStyle = FormBorderStyle.None;
        Screen theScreen = null;
        // Picks the first non-primary screen. With only the primary present, the loop ends on the
        // primary.
        foreach (Screen s in Screen.AllScreens)
        {
          theScreen = s;
          if (s != Screen.PrimaryScreen)
          {
            break;
          }
        }
        this.Left = theScreen.Bounds.Left;
        this.Top = theScreen.Bounds.Top;
        this.Width = theScreen.Bounds.Width;
        this.Height = theScreen.Bounds.Height;
        menuStrip1.Visible = false;
      }
    }

    private void SapsMonitorClientMainForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds File &gt; Exit, View &gt; Full screen and Help &gt; About/Help, the 100 ms poll
    /// timer, and the context menu whose Exit item shares the File &gt; Exit handler. The resource
    /// manager applies localized text and layout.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SapsMonitorClientMainForm));
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.connectionPollTimer = new System.Windows.Forms.Timer(this.components);
      this.monitorPanel = new System.Windows.Forms.Panel();
      this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.menuStrip1.SuspendLayout();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpStripMenuItem});
      resources.ApplyResources(this.menuStrip1, "menuStrip1");
      this.menuStrip1.Name = "menuStrip1";
      // 
      // fileToolStripMenuItem
      // 
      this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
      this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
      resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // viewToolStripMenuItem
      // 
      this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fullScreenToolStripMenuItem});
      this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
      resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
      // 
      // fullScreenToolStripMenuItem
      // 
      this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
      resources.ApplyResources(this.fullScreenToolStripMenuItem, "fullScreenToolStripMenuItem");
      this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
      // 
      // helpStripMenuItem
      // 
      this.helpStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.helpToolStripMenuItem});
      this.helpStripMenuItem.Name = "helpStripMenuItem";
      resources.ApplyResources(this.helpStripMenuItem, "helpStripMenuItem");
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // helpToolStripMenuItem
      // 
      this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
      resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
      this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
      // 
      // connectionPollTimer
      // 
      this.connectionPollTimer.Interval = 100;
      this.connectionPollTimer.Tick += new System.EventHandler(this.connectionPollTimer_Tick);
      // 
      // monitorPanel
      // 
      this.monitorPanel.BackColor = System.Drawing.Color.Black;
      resources.ApplyResources(this.monitorPanel, "monitorPanel");
      this.monitorPanel.Name = "monitorPanel";
      // 
      // contextMenuStrip1
      // 
      this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem1});
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
      // 
      // exitToolStripMenuItem1
      // 
      resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
      this.exitToolStripMenuItem1.Image = global::SapsMonitorClient.Properties.Resources.x1;
      this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
      this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
      // 
      // SapsMonitorClientMainForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.monitorPanel);
      this.Controls.Add(this.menuStrip1);
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "SapsMonitorClientMainForm";
      this.Load += new System.EventHandler(this.SapsMonitorClientMainForm_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SapsMonitorClientMainForm_FormClosing);
      this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.SapsMonitorClientMainForm_PreviewKeyDown);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  }
}
