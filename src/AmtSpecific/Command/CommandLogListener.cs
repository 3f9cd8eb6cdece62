/*
 * Gathers log messages in memory, appending each one with a CRLF line end, and returns all the
 * text gathered so far through Log.
 */
using System.Text;

namespace RALSATOR.AmtSpecific.Command
{
    public class CommandLogListener : ICommandLogListener
    {
        private StringBuilder _log;

        public CommandLogListener()
        {
            _log = new StringBuilder();
        }

        public string Log
        {
            get { return _log.ToString(); }
        }

        public void AddLogMessage(string message)
        {
            _log.Append(message);
            _log.Append("\r\n");
        }
    }
}
