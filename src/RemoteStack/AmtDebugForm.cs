namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Debug trace of the remote stack (state changes of the managed systems).
    /// </summary>
    public static class AmtDebugForm
    {
        /// <summary>
        /// Writes the message, preceded by the type of its sender, to the log.
        /// </summary>
        public static void LogEvent(object sender, string message)
        {
            CalteRixLogWriter.Instance.WriteLog((sender == null ? "" : sender.GetType().Name + ": ") + message);
        }
    }
}
