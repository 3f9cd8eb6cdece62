using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    /// <summary>
    /// Singleton that gives the windows their texts. The key of a control is the full type name of
    /// the Form or UserControl that holds it, with '.' replaced by '_', followed by the names of the
    /// controls on the way down to it, each without its leading '_' and each after a '_'; e.g.
    /// "RALSATOR_UI_AmtConsoleLogin_tabControlLogin_tabPageCredentials_groupBoxLogin". An unnamed
    /// control on the way (a SplitterPanel) gives an empty part. The holder is the nearest Form or
    /// UserControl, so a key does not change when a UserControl is put on a form later.
    /// </summary>
    public class WinFormsResourceProxy
    {
        /// <summary>
        /// Null until Init is first called; later Init calls keep this same object.
        /// </summary>
        private static WinFormsResourceProxy _instance;

        private IResourceStrategy _resourceStrategy;

        private WinFormsResourceProxy(IResourceStrategy resourceStrategy) { _resourceStrategy = resourceStrategy; }

        /// <summary>
        /// This method needs to be called once before accessing Instance.
        /// </summary>
        public static void Init(IResourceStrategy resourceStrategy)
        {
            if (_instance == null)
                _instance = new WinFormsResourceProxy(resourceStrategy);
            else
                _instance._resourceStrategy = resourceStrategy;
        }

        /// <summary>
        /// The shared instance; null if Init has not been called yet.
        /// </summary>
        public static WinFormsResourceProxy Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The string stored under resourceName, or null when there is none.
        /// </summary>
        public string GetResourceString(string resourceName)
        {
            return _resourceStrategy.GetResourceString(resourceName);
        }

        /// <summary>
        /// The string stored under the key of the control, or null.
        /// </summary>
        public string GetResourceString(Control control)
        {
            return GetResourceString(GetControlKey(control));
        }

        /// <summary>
        /// The string stored under the key of the control followed by '_' and suffix, or null.
        /// </summary>
        public string GetResourceString(Control control, string suffix)
        {
            return GetResourceString(GetControlKey(control) + "_" + suffix);
        }

        /// <summary>
        /// Sets the control's Text from its key; a control whose key is missing keeps its text.
        /// </summary>
        public void SetString(Control control)
        {
            string text = GetResourceString(control);
            if (text != null)
            {
                control.Text = text;
            }
        }

        /// <summary>
        /// Lays the control out right to left when the UI culture is written right to left.
        /// </summary>
        public void SetRTL(Control control)
        {
            if (CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                control.RightToLeft = RightToLeft.Yes;
                Form form = control as Form;
                if (form != null)
                {
                    form.RightToLeftLayout = true;
                }
            }
        }

        /// <summary>
        /// The resource key of a control; see the class summary.
        /// </summary>
        internal static string GetControlKey(Control control)
        {
            StringBuilder path = new StringBuilder();
            while (!(control is Form || control is UserControl) && control.Parent != null)
            {
                path.Insert(0, "_" + control.Name.TrimStart('_'));
                control = control.Parent;
            }
            return control.GetType().FullName.Replace('.', '_') + path;
        }
    }
}
