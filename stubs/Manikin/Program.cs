// Stand-in for the manikin (the device cannot be had here): answers one line request a
// connection on 127.0.0.1 with what it was started with.
// Manikin.exe <port> <simulationId> <vitals> <labs>, the lists written "HR=72;SpO2=97".
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Manikin
{
  static class Program
  {
    static void Main(string[] args)
    {
      TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
      listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
      listener.Start();
      Console.WriteLine("Manikin listening on 127.0.0.1:" + args[0] + ", simulation " + args[1]);
      while (true)
      {
        using (TcpClient client = listener.AcceptTcpClient())
        {
          try
          {
            StreamReader reader = new StreamReader(client.GetStream());
            StreamWriter writer = new StreamWriter(client.GetStream());
            string request = reader.ReadLine();
            writer.WriteLine(request == "SESSION" ? args[1] : request == "PARAMS" ? args[2] : request == "LABS" ? args[3] : "ERROR unknown request");
            writer.Flush();
          }
          catch (IOException)
          {
          }
        }
      }
    }
  }
}
