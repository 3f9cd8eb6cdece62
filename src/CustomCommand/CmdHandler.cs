/*
 * Holds one shared CmdHandler, created on the first read of Instance and returned on every later
 * read.
 */
namespace RALSATOR.CustomCommand
{
  class CmdHandler
  {
    static private CmdHandler instance;

    static public CmdHandler Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new CmdHandler();
        }
        return instance;
      }
    }
  }

}
