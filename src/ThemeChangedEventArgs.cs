using System;
using System.Windows.Forms;

namespace RALSATOR
{
    /// <summary>
    /// Tells which console got a new theme and the tool strip renderer to use for it.
    /// </summary>
    public class ThemeChangedEventArgs : EventArgs
    {
        private readonly uint _consoleHandle;
        private readonly ToolStripRenderer _renderer;

        public ThemeChangedEventArgs(uint consoleHandle, ToolStripRenderer renderer)
        {
            _consoleHandle = consoleHandle;
            _renderer = renderer;
        }

        /// <summary>
        /// The console whose theme changed.
        /// </summary>
        public uint ConsoleHandle
        {
            get { return _consoleHandle; }
        }

        /// <summary>
        /// The tool strip renderer of the new theme.
        /// </summary>
        public ToolStripRenderer Renderer
        {
            get { return _renderer; }
        }
    }
}
