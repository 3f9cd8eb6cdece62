using System.Globalization;
using RALSATOR.UI;

namespace RALSATOR
{
    /// <summary>
    /// Points the three resource proxies at the string tables built into this assembly.
    /// AmtConsole's static constructor creates one; only the constructor matters.
    /// </summary>
    internal class ResourceInitializer
    {
        public ResourceInitializer()
        {
            ErrorMessagesResourceProxy.Init(new ResourceManagerStrategy("RALSATOR.UI.ErrorMessages"));
            WinFormsResourceProxy.Init(new ResourceManagerStrategy("RALSATOR.UI.WinFormsResources"));
            AmtResourceProxy.Init(new ResourceManagerStrategy("RALSATOR.RemoteStack.PET.PetResources"), CultureInfo.CurrentCulture);
        }
    }
}
