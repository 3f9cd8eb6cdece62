using System;

namespace RALSATOR.RemoteStack
{
    /// <summary>
    /// Authentication flags the host passes to ConsoleLogin. Without the Kerberos bit digest is used.
    /// </summary>
    [Flags]
    public enum AmtAuthFlags : uint
    {
        RALSATOR_DIGEST_AUTH = 0,
        RALSATOR_KERBEROS_AUTH = 1,
        RALSATOR_KERBEROS_CURRENT_USER = 2,
        RALSATOR_FORCE_TLS = 4
    }
}
