using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RALSATOR
{
    /// <summary>
    /// Keeps the UI theme of each console handle and hands out the tool strip renderer of that
    /// theme. One shared instance raises ThemeChanged for every console; each console applies only
    /// the changes for its own handle.
    /// </summary>
    public class ThemeManager
    {
        private static readonly ThemeManager _instance = new ThemeManager();
        private readonly object _locker = new object();
        private readonly Dictionary<uint, UI.AmtUiTheme> _themes = new Dictionary<uint, UI.AmtUiTheme>();

        /// <summary>
        /// One renderer per theme, at the index of the theme's value. A value with no renderer
        /// makes the list throw ArgumentOutOfRangeException.
        /// </summary>
        private readonly List<ToolStripRenderer> _renderers = new List<ToolStripRenderer>
        {
            new ToolStripProfessionalRenderer(),
            new ToolStripSystemRenderer()
        };

        private ThemeManager()
        {
        }

        /// <summary>
        /// The shared theme manager.
        /// </summary>
        public static ThemeManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Raised by SetUiTheme with the console handle and the renderer of its new theme.
        /// </summary>
        public event EventHandler<ThemeChangedEventArgs> ThemeChanged;

        /// <summary>
        /// Sets the theme of one console and tells every console about it. A theme without a
        /// renderer throws ArgumentOutOfRangeException and changes nothing.
        /// </summary>
        public void SetUiTheme(uint consoleHandle, UI.AmtUiTheme theme)
        {
            ToolStripRenderer renderer = _renderers[(int)theme];
            lock (_locker)
            {
                _themes[consoleHandle] = theme;
            }

            EventHandler<ThemeChangedEventArgs> handler = ThemeChanged;
            if (handler != null)
            {
                handler(this, new ThemeChangedEventArgs(consoleHandle, renderer));
            }
        }

        /// <summary>
        /// The renderer of the console's theme; a console whose theme was never set gets the
        /// first theme's renderer.
        /// </summary>
        public ToolStripRenderer GetToolStripRenderer(uint consoleHandle)
        {
            UI.AmtUiTheme theme;
            lock (_locker)
            {
                _themes.TryGetValue(consoleHandle, out theme);
            }
            return _renderers[(int)theme];
        }
    }
}
