// Stand-in for the maker's NetRpcLib (not available): the link to the manikin,
// one line request and one line reply over TCP.
using System.IO;
using System.Net.Sockets;

namespace NetRpcLib.Wcf.Client
{
  public class SapsManikinProxy
  {
    public delegate void OnReconnectDelegate();

    private string host;
    private int port;

    public SapsManikinProxy(string address)
    {
      string[] parts = address.Split(':');
      host = parts[0];
      port = int.Parse(parts[1]);
    }

    public string request(string line)
    {
      using (TcpClient client = new TcpClient())
      {
        if (!client.ConnectAsync(host, port).Wait(2000))
        {
          throw new IOException("The manikin at " + host + ":" + port + " does not answer");
        }
        client.ReceiveTimeout = 2000;
        StreamWriter writer = new StreamWriter(client.GetStream());
        writer.WriteLine(line);
        writer.Flush();
        string reply = new StreamReader(client.GetStream()).ReadLine();
        if (reply == null)
        {
          throw new IOException("The manikin closed the connection");
        }
        return reply;
      }
    }
  }
}
