using System.Windows.Forms;

namespace RALSATOR.AmtSpecific
{
    /// <summary>
    /// Turns a special key into the bytes the terminal sends for it.
    /// </summary>
    internal interface ITerminalSpecialKeyBuilder
    {
        bool SendEscTwice { get; set; }

        /// <summary>
        /// Returns the bytes for the key, or null when the key has no special sequence.
        /// </summary>
        byte[] Translate(Keys key, bool Alt, bool Control, bool Shift);
    }
}
