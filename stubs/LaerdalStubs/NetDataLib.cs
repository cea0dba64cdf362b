// Stand-in for the maker's NetDataLib (not available): the simulation session on the manikin.
using NetClientLib;

namespace NetDataLib
{
  public class SessionManager
  {
    private static SessionManager instance = new SessionManager();
    private int lastStartedSimulationID;

    public static SessionManager get()
    {
      return instance;
    }

    public int getCurrentSimulationID()
    {
      lastStartedSimulationID = int.Parse(NetClientManager.sGet().request("SESSION"));
      return lastStartedSimulationID;
    }

    public int getLastStartedSimulationID()
    {
      return lastStartedSimulationID;
    }
  }
}
