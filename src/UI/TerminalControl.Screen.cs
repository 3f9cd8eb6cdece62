using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace RALSATOR.UI
{
    /// <summary>
    /// The character screen of the terminal: it decodes the SOL bytes for the emulation (code page
    /// 437 for ANSI, UTF-8 for VT100), applies the control characters and the VT100/ANSI escape
    /// sequences a BIOS screen uses, and draws the cells on the TerminalArea.
    /// </summary>
    public partial class TerminalControl
    {
        #region Screen fields

        private const int Rows = 25;
        private const int Columns = 80;

        /// <summary>
        /// Cell attribute: bits 0-2 foreground colour, bit 3 bold, bits 4-6 background colour,
        /// bit 7 reverse video. 0x07 is light grey on black.
        /// </summary>
        private const byte DefaultAttribute = 0x07;
        private const byte BoldAttribute = 0x08;
        private const byte ReverseAttribute = 0x80;

        /// <summary>
        /// The ANSI colours in SGR order (black, red, green, yellow, blue, magenta, cyan, white),
        /// normal and bold.
        /// </summary>
        private static readonly Color[] _palette =
        {
            Color.FromArgb(0, 0, 0), Color.FromArgb(170, 0, 0), Color.FromArgb(0, 170, 0), Color.FromArgb(170, 85, 0),
            Color.FromArgb(0, 0, 170), Color.FromArgb(170, 0, 170), Color.FromArgb(0, 170, 170), Color.FromArgb(170, 170, 170)
        };
        private static readonly Color[] _boldPalette =
        {
            Color.FromArgb(85, 85, 85), Color.FromArgb(255, 85, 85), Color.FromArgb(85, 255, 85), Color.FromArgb(255, 255, 85),
            Color.FromArgb(85, 85, 255), Color.FromArgb(255, 85, 255), Color.FromArgb(85, 255, 255), Color.FromArgb(255, 255, 255)
        };
        private static readonly StringFormat _cellFormat = StringFormat.GenericTypographic;

        private enum ParserState
        {
            Text,
            Escape,
            ControlSequence,
            CharacterSet
        }

        /// <summary>
        /// Guards the cells, the parser and the decoder: bytes arrive on the library's thread and
        /// are drawn on the UI thread.
        /// </summary>
        private readonly object _screenLock = new object();
        private readonly char[,] _cells = new char[Rows, Columns];
        private readonly byte[,] _attributes = new byte[Rows, Columns];
        private int _row;
        private int _column;
        /// <summary>
        /// Set by a character written in the last column: the next one starts a new line first.
        /// </summary>
        private bool _wrapPending;
        private int _savedRow;
        private int _savedColumn;
        private byte _attribute;
        private ParserState _state;
        private readonly StringBuilder _parameters = new StringBuilder();
        private TerminalType _terminalType;
        private Encoding _encoding;
        private Decoder _decoder;
        private Font _font;
        private SizeF _cellSize;

        #endregion

        #region Decoding

        /// <summary>
        /// Applies bytes the device sent to the screen and has the area redrawn.
        /// </summary>
        internal void ProcessReceived(byte[] data)
        {
            lock (_screenLock)
            {
                char[] chars = new char[_decoder.GetCharCount(data, 0, data.Length)];
                int count = _decoder.GetChars(data, 0, data.Length, chars, 0);
                for (int i = 0; i < count; i++)
                {
                    Process(chars[i]);
                }
            }
            try
            {
                if (_terminalArea.IsHandleCreated)
                {
                    _terminalArea.BeginInvoke(new MethodInvoker(_terminalArea.Invalidate));
                }
            }
            catch (InvalidOperationException)
            {
                // The window was closed meanwhile.
            }
        }

        /// <summary>
        /// The bytes the device gets for a typed character in the emulation.
        /// </summary>
        private byte[] Encode(char c)
        {
            lock (_screenLock)
            {
                return _encoding.GetBytes(new char[] { c });
            }
        }

        private void SetEmulation(TerminalType terminalType)
        {
            lock (_screenLock)
            {
                _terminalType = terminalType;
                // ANSI with extended ASCII is the PC character set (code page 437: box drawing,
                // shading, ...); VT100 takes UTF-8.
                _encoding = terminalType == TerminalType.ANSIExtendedASCII ? Encoding.GetEncoding(437) : Encoding.UTF8;
                _decoder = _encoding.GetDecoder();
            }
        }

        private void Process(char c)
        {
            switch (_state)
            {
                case ParserState.Escape:
                    EscapeSequence(c);
                    return;
                case ParserState.ControlSequence:
                    // Parameters and intermediates are collected up to the final character.
                    if (c >= '@' && c <= '~')
                    {
                        _state = ParserState.Text;
                        ControlSequence(c, _parameters.ToString());
                        _parameters.Length = 0;
                    }
                    else
                    {
                        _parameters.Append(c);
                    }
                    return;
                case ParserState.CharacterSet:
                    // The designated character set is not switched: the emulation's encoding decides.
                    _state = ParserState.Text;
                    return;
            }

            switch (c)
            {
                case '\x1b':
                    _state = ParserState.Escape;
                    break;
                case '\r':
                    MoveTo(_row, 0);
                    break;
                case '\n':
                case '\v':
                case '\f':
                    LineFeed();
                    break;
                case '\b':
                    MoveTo(_row, _column - 1);
                    break;
                case '\t':
                    MoveTo(_row, (_column / 8 + 1) * 8);
                    break;
                default:
                    // Other control characters (NUL, BEL, DEL, ...) are not shown.
                    if (c >= ' ' && c != '\x7f')
                    {
                        Put(c);
                    }
                    break;
            }
        }

        private void EscapeSequence(char c)
        {
            _state = ParserState.Text;
            switch (c)
            {
                case '[':
                    _state = ParserState.ControlSequence;
                    break;
                case '(':
                case ')':
                    _state = ParserState.CharacterSet;
                    break;
                case '7':
                    SaveCursor();
                    break;
                case '8':
                    RestoreCursor();
                    break;
                case 'c':
                    ResetScreen();
                    break;
            }
        }

        private void ControlSequence(char final, string parameters)
        {
            // Private modes (ESC [ ? ...), such as hiding the cursor, are not emulated.
            if (parameters.StartsWith("?"))
            {
                return;
            }
            string[] values = parameters.Split(';');
            int count = Parameter(values, 0, 1);
            switch (final)
            {
                case 'A':
                    MoveTo(_row - count, _column);
                    break;
                case 'B':
                    MoveTo(_row + count, _column);
                    break;
                case 'C':
                    MoveTo(_row, _column + count);
                    break;
                case 'D':
                    MoveTo(_row, _column - count);
                    break;
                case 'H':
                case 'f':
                    MoveTo(count - 1, Parameter(values, 1, 1) - 1);
                    break;
                case 'J':
                    EraseDisplay(Parameter(values, 0, 0));
                    break;
                case 'K':
                    int lineStart = _row * Columns;
                    int cursor = lineStart + _column;
                    int mode = Parameter(values, 0, 0);
                    Erase(mode == 0 ? cursor : lineStart, mode == 1 ? cursor + 1 : lineStart + Columns);
                    break;
                case 'm':
                    foreach (string value in values)
                    {
                        SelectGraphicRendition(Parameter(new string[] { value }, 0, 0));
                    }
                    break;
                case 's':
                    SaveCursor();
                    break;
                case 'u':
                    RestoreCursor();
                    break;
            }
        }

        /// <summary>
        /// The numeric parameter at the index; the default when it is missing, empty or 0.
        /// </summary>
        private static int Parameter(string[] values, int index, int defaultValue)
        {
            int value;
            return index < values.Length && int.TryParse(values[index], out value) && value > 0 ? value : defaultValue;
        }

        private void SelectGraphicRendition(int code)
        {
            if (code == 0)
            {
                _attribute = DefaultAttribute;
            }
            else if (code == 1)
            {
                _attribute |= BoldAttribute;
            }
            else if (code == 22)
            {
                _attribute &= unchecked((byte)~BoldAttribute);
            }
            else if (code == 7)
            {
                _attribute |= ReverseAttribute;
            }
            else if (code == 27)
            {
                _attribute &= unchecked((byte)~ReverseAttribute);
            }
            else if ((code >= 30 && code <= 37) || code == 39)
            {
                _attribute = (byte)((_attribute & ~0x07) | (code == 39 ? 7 : code - 30));
            }
            else if ((code >= 40 && code <= 47) || code == 49)
            {
                _attribute = (byte)((_attribute & ~0x70) | (code == 49 ? 0 : code - 40) << 4);
            }
        }

        #endregion

        #region Cells

        private void Put(char c)
        {
            if (_wrapPending)
            {
                MoveTo(_row, 0);
                LineFeed();
            }
            _cells[_row, _column] = c;
            _attributes[_row, _column] = _attribute;
            if (_column == Columns - 1)
            {
                _wrapPending = true;
            }
            else
            {
                _column++;
            }
        }

        private void MoveTo(int row, int column)
        {
            _row = Math.Max(0, Math.Min(Rows - 1, row));
            _column = Math.Max(0, Math.Min(Columns - 1, column));
            _wrapPending = false;
        }

        /// <summary>
        /// Moves down a line, scrolling the screen up at the last one.
        /// </summary>
        private void LineFeed()
        {
            _wrapPending = false;
            if (_row < Rows - 1)
            {
                _row++;
                return;
            }
            Array.Copy(_cells, Columns, _cells, 0, (Rows - 1) * Columns);
            Array.Copy(_attributes, Columns, _attributes, 0, (Rows - 1) * Columns);
            Erase((Rows - 1) * Columns, Rows * Columns);
        }

        private void EraseDisplay(int mode)
        {
            int cursor = _row * Columns + _column;
            Erase(mode == 0 ? cursor : 0, mode == 1 ? cursor + 1 : Rows * Columns);
            // ANSI.SYS also homes the cursor when it clears the whole screen; VT100 leaves it.
            if (mode == 2 && _terminalType == TerminalType.ANSIExtendedASCII)
            {
                MoveTo(0, 0);
            }
        }

        /// <summary>
        /// Blanks the cells from one position to another (row-major, end excluded) in the current
        /// attribute.
        /// </summary>
        private void Erase(int from, int to)
        {
            for (int i = from; i < to; i++)
            {
                _cells[i / Columns, i % Columns] = ' ';
                _attributes[i / Columns, i % Columns] = _attribute;
            }
        }

        private void SaveCursor()
        {
            _savedRow = _row;
            _savedColumn = _column;
        }

        private void RestoreCursor()
        {
            MoveTo(_savedRow, _savedColumn);
        }

        private void ResetScreen()
        {
            lock (_screenLock)
            {
                _attribute = DefaultAttribute;
                _state = ParserState.Text;
                _parameters.Length = 0;
                Erase(0, Rows * Columns);
                MoveTo(0, 0);
            }
        }

        /// <summary>
        /// The characters of a screen row.
        /// </summary>
        internal string RowText(int row)
        {
            char[] line = new char[Columns];
            for (int column = 0; column < Columns; column++)
            {
                line[column] = _cells[row, column];
            }
            return new string(line);
        }

        /// <summary>
        /// The colours a cell is drawn in, after bold and reverse video.
        /// </summary>
        internal void CellColors(int row, int column, out Color foreground, out Color background)
        {
            byte attribute = _attributes[row, column];
            foreground = ((attribute & BoldAttribute) != 0 ? _boldPalette : _palette)[attribute & 0x07];
            background = _palette[(attribute >> 4) & 0x07];
            if ((attribute & ReverseAttribute) != 0)
            {
                Color swap = foreground;
                foreground = background;
                background = swap;
            }
        }

        #endregion

        #region Drawing

        private void SetFont(Font font)
        {
            if (_font != null)
            {
                _font.Dispose();
            }
            _font = font;
            // A cell is the average advance of a monospaced character by the font's line height.
            using (Bitmap bitmap = new Bitmap(1, 1))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                SizeF line = graphics.MeasureString(new string('W', Columns), _font, PointF.Empty, _cellFormat);
                _cellSize = new SizeF(line.Width / Columns, _font.Height);
            }
            _terminalArea.Size = Size.Ceiling(new SizeF(_cellSize.Width * Columns, _cellSize.Height * Rows));
            _terminalArea.Invalidate();
        }

        /// <summary>
        /// Draws each row in runs of cells of one attribute, and the cursor as an underline while
        /// the SOL session is open.
        /// </summary>
        private void TerminalArea_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            Color foreground;
            Color background;
            lock (_screenLock)
            {
                for (int row = 0; row < Rows; row++)
                {
                    string line = RowText(row);
                    for (int start = 0, end; start < Columns; start = end)
                    {
                        for (end = start + 1; end < Columns && _attributes[row, end] == _attributes[row, start]; end++)
                        {
                        }
                        CellColors(row, start, out foreground, out background);
                        RectangleF cells = new RectangleF(start * _cellSize.Width, row * _cellSize.Height, (end - start) * _cellSize.Width, _cellSize.Height);
                        using (Brush backgroundBrush = new SolidBrush(background))
                        using (Brush foregroundBrush = new SolidBrush(foreground))
                        {
                            graphics.FillRectangle(backgroundBrush, cells);
                            graphics.DrawString(line.Substring(start, end - start), _font, foregroundBrush, cells.Location, _cellFormat);
                        }
                    }
                }
                if (_solStarted)
                {
                    CellColors(_row, _column, out foreground, out background);
                    using (Brush cursorBrush = new SolidBrush(foreground))
                    {
                        graphics.FillRectangle(cursorBrush, _column * _cellSize.Width, (_row + 1) * _cellSize.Height - 2, _cellSize.Width, 2);
                    }
                }
            }
        }

        #endregion
    }
}
