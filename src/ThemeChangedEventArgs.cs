using System;
using System.Windows.Forms;

namespace RALSATOR
{
    /// <summary>
    /// Tells which console got a new theme and the tool strip renderer to use for it.
    /// </summary>
    public class ThemeChangedEventArgs : EventArgs
    {
        public ThemeChangedEventArgs(uint consoleHandle, ToolStripRenderer renderer)
        {
            ConsoleHandle = consoleHandle;
            Renderer = renderer;
        }

        /// <summary>
        /// The console whose theme changed.
        /// </summary>
        public uint ConsoleHandle { get; private set; }

        /// <summary>
        /// The tool strip renderer of the new theme.
        /// </summary>
        public ToolStripRenderer Renderer { get; private set; }
    }
}
