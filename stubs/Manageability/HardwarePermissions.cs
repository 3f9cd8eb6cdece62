// Stand-in for the namespace Intel.Manageability.Hardware_permissions of the outside library:
// AmtSpecific/AmtModel.cs imports it but calls nothing in it, so it only has to exist.
namespace Intel.Manageability.Hardware_permissions
{
    internal static class NamespaceMarker
    {
    }
}
