// Stand-in for the maker's NetParamLibCS (not available): the manikin's parameter lists,
// written "name=value;name=value".
using System.Collections.Generic;

namespace NetParamLibCS
{
  public static class ParamList
  {
    public static List<KeyValuePair<string, string>> parse(string text)
    {
      List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();
      foreach (string item in text.Split(';'))
      {
        int equals = item.IndexOf('=');
        if (equals > 0)
        {
          values.Add(new KeyValuePair<string, string>(item.Substring(0, equals).Trim(), item.Substring(equals + 1).Trim()));
        }
      }
      return values;
    }
  }
}
