/*
 * Holds static discovery settings: a service entry point parameter name and its default, a cursor
 * size, and a path separator.
 */
namespace RALSATOR.Discovery
{
    class Constants
    {
        public Constants()
        {
            
        }

        public static string PARAM_SERVICE_ENTRY_POINT = "ServiceEntryPoint";
        public static string DEFAULT_SERVICE_ENTRY_POINT = "mod_gsoap.dll?services";

        public static uint CURSOR_SIZE = 20;

        public static readonly string FILE_SEPERATOR = @"\";
    }
}
