// Stand-in for the maker's LaerdalUtil (not available): translation of texts and the licence
// manager. The licence server is not rebuilt: this stand-in always reports no valid licence.
using System;
using System.Resources;
using System.Security.Cryptography;
using System.Text;

namespace LaerdalUtil
{
  public static class CultureConverter
  {
    internal static ResourceManager bridge;

    public static string translate(string text)
    {
      string translated = bridge == null ? null : bridge.GetString(text);
      return translated ?? text;
    }
  }

  public class LicenseManager
  {
    public LicenseManager(bool checkOnline)
    {
    }

    public string GetMachineId()
    {
      byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + Environment.ProcessorCount));
      return BitConverter.ToString(hash, 0, 8);
    }

    public string GetLicenseInformation()
    {
      return "No valid licence found";
    }
  }
}
