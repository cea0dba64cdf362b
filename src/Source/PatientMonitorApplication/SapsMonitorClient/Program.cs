using System;
using System.Windows.Forms;
using System.IO;
using SapsCommonResources;
using SapsMonitorClient.Properties;

namespace SapsClient
{
  static class Program
  {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {

      // Reading any setting forces user.config to load, so a corrupt file throws here at startup
      // instead of later.
      try
      {
        // Check if any corrupt settings exist, if so delete corrupt settings and restart app.
        bool tempres = Settings.Default.MyFullScreen;
        Console.WriteLine("Config was loaded. If cannot come get this text if there's a corrup user.config file");
      }
      catch (System.Configuration.ConfigurationErrorsException e)
      {
        // Take the file name from the inner exception when it is a ConfigurationErrorsException,
        // otherwise from the outer one.
        string filename = ((e.InnerException as System.Configuration.ConfigurationErrorsException) ?? e).Filename;
        File.Delete(filename);
        // The new instance rebuilds settings from defaults; return so this one does not go on.
        Application.Restart();
        return;
      }

      Translator.setCultureInfoFromStartArgs(args);
      Translator.SapsCommonResourcesBridge_enableBridge();
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new SapsMonitorClientMainForm());
    }
  }
}
