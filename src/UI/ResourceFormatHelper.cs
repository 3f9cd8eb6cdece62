using System;

namespace RALSATOR.UI
{
    /// <summary>
    /// Formats resource texts without letting a bad format string break the caller.
    /// </summary>
    public static class ResourceFormatHelper
    {
        /// <summary>
        /// Returns string.Format(format, args), or format unchanged when formatting fails.
        /// </summary>
        public static string TryFormat(string format, params object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch (Exception)
            {
                return format;
            }
        }
    }
}
