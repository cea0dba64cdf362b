// Stand-in for the maker's SapsCommonResources (not available): culture from the command line
// and the bridge from CultureConverter to the program's own resources.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading;
using LaerdalUtil;

namespace SapsCommonResources
{
  public static class Translator
  {
    public static void setCultureInfoFromStartArgs(string[] args)
    {
      foreach (string arg in args)
      {
        if (arg.StartsWith("culture="))
        {
          try
          {
            CultureInfo culture = new CultureInfo(arg.Substring("culture=".Length));
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
          }
          catch (ArgumentException)
          {
          }
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SapsCommonResourcesBridge_enableBridge()
    {
      Assembly program = Assembly.GetCallingAssembly();
      CultureConverter.bridge = new ResourceManager(program.GetName().Name + ".Properties.Resources", program);
    }
  }
}
