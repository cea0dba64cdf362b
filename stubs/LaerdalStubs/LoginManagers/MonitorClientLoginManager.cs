// Stand-in for the maker's login manager (not available): connects NetClientManager to the
// manikin at the configured address (appSettings "manikinAddress"), or at a host:port that
// the user gives in a small dialog.
using System;
using System.Configuration;
using System.Windows.Forms;
using NetClientLib;
using NetRpcLib.Wcf.Client;

namespace LaerdalUserControls.LoginManagers
{
  public class MonitorClientLoginManager
  {
    private IWin32Window owner;
    private bool loggingIn;
    private string address = ConfigurationManager.AppSettings["manikinAddress"];

    public event Action<INetClient> ConnectionObtained;
    public event SapsManikinProxy.OnReconnectDelegate OnReconnect;

    public MonitorClientLoginManager(IWin32Window owner)
    {
      this.owner = owner;
    }

    public bool login(bool auto)
    {
      loggingIn = true;
      try
      {
        if (auto)
        {
          try
          {
            NetClientManager.sGet().connect(new SapsManikinProxy(address));
            return true;
          }
          catch (Exception)
          {
          }
        }
        string chosen = askAddress();
        if (chosen == null)
        {
          return false;
        }
        NetClientManager.sGet().connect(new SapsManikinProxy(chosen));
        address = chosen;
        return true;
      }
      finally
      {
        loggingIn = false;
      }
    }

    public bool reconnect(bool auto)
    {
      return login(auto);
    }

    public bool isLoggingIn()
    {
      return loggingIn;
    }

    public void ConnectionEstablished(INetClient client)
    {
      if (ConnectionObtained != null)
      {
        ConnectionObtained(client);
      }
    }

    public void reselectManikin()
    {
      if (OnReconnect != null)
      {
        OnReconnect();
      }
    }

    private string askAddress()
    {
      using (StandInDialog dialog = new StandInDialog("Select manikin", "Manikin address (host:port):"))
      {
        TextBox box = new TextBox();
        box.Text = address;
        box.Dock = DockStyle.Bottom;
        dialog.Controls.Add(box);
        dialog.Controls.SetChildIndex(box, 1);
        dialog.ActiveControl = box;
        dialog.addButton("Cancel", delegate { dialog.DialogResult = DialogResult.Cancel; });
        dialog.AcceptButton = dialog.addButton("OK", delegate
        {
          if (box.Text.Trim().Length > 0)
          {
            dialog.DialogResult = DialogResult.OK;
          }
        });
        return dialog.ShowDialog(owner) == DialogResult.OK ? box.Text.Trim() : null;
      }
    }
  }
}
