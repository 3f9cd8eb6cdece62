/*
 * Tests the SOL terminal control in three kinds of test. Job tests log in to the DeviceServer,
 * reboot it with SOL and type through the control's key handlers. They then watch both the screen
 * rows and the bytes gathered by Echo. Settings tests drive the modal dialogs through WhenShown,
 * then save, unload and reload the settings file so the asserts read values that came back from
 * disk. Rule tests build terminals on systems that never connect and feed ProcessReceived
 * directly, checking rows, cell colours, decoding and key translation. The helpers are internal
 * static and are imported by RemoteCommandTests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Intel.Manageability.BootControl;
using Intel.Manageability.Redirection;
using RALSATOR.AmtSpecific;
using RALSATOR.CustomCommand;
using RALSATOR.RemoteStack;
using RALSATOR.Settings;
using RALSATOR.UI;
using Xunit;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The SOL terminal and its IDE-R and console settings, and the rules they rest on: the
    /// character screen, the two emulations and the special keys.
    /// </summary>
    public class TerminalTests
    {
        /// <summary>
        /// Builds and discards a ResourceInitializer for its constructor's work before each test.
        /// </summary>
        public TerminalTests()
        {
            new ResourceInitializer();
        }

        #region Helpers

        /// <summary>
        /// The terminal of a console logged in to the device stand-in as its admin, as the main
        /// window builds it.
        /// </summary>
        internal static TerminalControl OpenTerminal(uint handle, out AmtSystem system)
        {
            system = new AmtSystem(handle);
            Exception exception;
            // A failed login fails the test at this assert; the exception it reports is not used.
            Assert.True(system.Connect(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, "127.0.0.1", null, 0, out exception));
            // The model and the terminal get the same handle, which picks that console's entry in
            // XmlSettingsProvider.
            return new TerminalControl(new AmtModel(system), handle, null);
        }

        internal static XmlNodeCmd Command(RemoteControlCommand type, BootOptionsFlags options, BootSourceEnum source)
        {
            // Only the command type, boot options and boot source are set; every other field keeps
            // XmlNodeCmd's defaults.
            XmlNodeCmd cmd = new XmlNodeCmd();
            cmd.RemoteControlCommandType = type;
            cmd.BootOptions = options;
            cmd.BootSourceType = source;
            return cmd;
        }

        internal static bool Run(TerminalControl terminal, XmlNodeCmd cmd)
        {
            string cdPath;
            string floppyPath;
            // The CD and floppy paths that CustomCommand hands back are dropped; tests that need
            // them call CustomCommand directly.
            return terminal.CustomCommand(null, cmd, "test", out cdPath, out floppyPath);
        }

        internal static void WaitFor(Func<bool> condition)
        {
            // Up to 150 checks 100 ms apart, about 15 seconds, stopping early as soon as the
            // condition holds.
            for (int i = 0; i < 150 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            // Checked once more after the loop, so a timeout fails as an assertion and a condition
            // that turns true after the last sleep still passes.
            Assert.True(condition());
        }

        internal static bool Shows(TerminalControl terminal, string text)
        {
            // Looks at 25 rows, the screen height the scrolling test relies on. A match must lie
            // within one row, so text split across a wrap is not found.
            return Enumerable.Range(0, 25).Any(row => terminal.RowText(row).Contains(text));
        }

        /// <summary>
        /// Drives the next form of type T once its modal loop shows it.
        /// </summary>
        internal static void WhenShown<T>(Action<T> drive) where T : Form
        {
            // Declared as null first so the delegate can refer to itself when it unsubscribes.
            EventHandler idle = null;
            idle = delegate
            {
                // Application.Idle is raised by the message loop that a modal ShowDialog runs, so
                // the visible dialog is found while the call that opened it is still blocked.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Unsubscribes before drive runs, so the form is driven only once even if
                    // drive's clicks let more idle events through.
                    Application.Idle -= idle;
                    drive(form);
                }
            };
            // Must be registered before calling the handler that opens the dialog, because that
            // call does not return until the dialog closes.
            Application.Idle += idle;
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested child controls; if no control has the name, indexing [0] throws
            // IndexOutOfRangeException instead of returning null.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static TerminalControl Offline(uint handle, TerminalType emulation)
        {
            // The emulation is written to this console's settings before the terminal is
            // constructed. The system never connects, so text reaches these terminals only through
            // ProcessReceived.
            XmlSettingsProvider.Instance.Settings(handle).TerminalEmulation = emulation;
            return new TerminalControl(new AmtModel(new AmtSystem(handle)), handle, null);
        }

        private static List<byte> Echo(AmtSystem system)
        {
            List<byte> echo = new List<byte>();
            // Gathers the bytes reported through OnSOLStatusChange only from the moment of
            // subscribing; anything received earlier is not in the list.
            system.OnSOLStatusChange += delegate(object sender, SOLEventArgs e)
            {
                // The lock keeps the handler's AddRange and Received's scan from running over the
                // list at the same time.
                lock (echo)
                {
                    echo.AddRange(e.Data);
                }
            };
            return echo;
        }

        private static bool Received(List<byte> echo, params byte[] bytes)
        {
            lock (echo)
            {
                // Slides a window of bytes.Length over the list and looks for an exact run.
                // Math.Max keeps the range empty when the list is shorter: with 3 bytes gathered
                // and a 7-byte pattern, the count is -3, clamped to 0, so the answer is false.
                return Enumerable.Range(0, Math.Max(0, echo.Count - bytes.Length + 1)).Any(i => echo.Skip(i).Take(bytes.Length).SequenceEqual(bytes));
            }
        }

        #endregion

        #region Jobs

        [Fact]
        public void TypedTextAndSpecialKeysReachTheDeviceAndASessionReopens()
        {
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(2901, out system);
                // A reset with UseSol opens the SOL session that the typing below goes through.
                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Booting in the normal boot order"));
                // Subscribed after the boot message, so only bytes caused by the keys below are
                // matched.
                List<byte> echo = Echo(system);

                terminal.TerminalControl_KeyPress(this, new KeyPressEventArgs('h'));
                terminal.TerminalControl_KeyPress(this, new KeyPressEventArgs('i'));
                WaitFor(() => Shows(terminal, "hi"));
                // The BIOS is Intel's, so Automatic sends Intel's F2 and Esc once.
                KeyEventArgs f2 = new KeyEventArgs(Keys.F2);
                terminal.TerminalControl_KeyDown(this, f2);
                terminal.TerminalControl_KeyDown(this, new KeyEventArgs(Keys.Up));
                // SuppressKeyPress set by KeyDown means F2 sends no character through KeyPress
                // after its sequence.
                Assert.True(f2.SuppressKeyPress);
                // F2's Intel sequence, the same bytes the key mode test expects, must come
                // straight before the Up key's sequence, in the order the keys were pressed.
                WaitFor(() => Received(echo, 27, 91, 79, 81, 27, 91, 65));

                terminal.DisposeTerminal();
                // A new control on the same system and handle after the old one was disposed; a
                // second reset and fresh typing show that a SOL session can be opened again.
                terminal = new TerminalControl(new AmtModel(system), 2901, null);
                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Booting in the normal boot order"));
                terminal.TerminalControl_KeyPress(this, new KeyPressEventArgs('z'));
                terminal.TerminalControl_KeyPress(this, new KeyPressEventArgs('q'));
                WaitFor(() => Shows(terminal, "zq"));
                terminal.DisposeTerminal();
            }
        }

        [Fact]
        public void ConsoleSettingsChangeTheRunningTerminalAndAreKeptInTheSettingsFile()
        {
            const uint handle = 3701;
            string file = Path.Combine(Path.GetTempPath(), "terminal-settings-3701.xml");
            File.Delete(file);
            // Loads a file that was just deleted, so this console starts without saved terminal
            // settings.
            XmlSettingsProvider.Instance.Load(handle, file);
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(handle, out system);
                WhenShown<AmtConsoleSettingsDialog>(dialog =>
                {
                    Find<ComboBox>(dialog, "_cbTerminalType").SelectedValue = TerminalType.ANSIExtendedASCII;
                    Find<ComboBox>(dialog, "_cbSpecialKeyMode").SelectedValue = TerminalSpecialKeyMode.VT100Plus;
                    Find<ComboBox>(dialog, "_cbEscapeMode").SelectedValue = TerminalEscapeKeyMode.SendTwice;
                    ListBox sizes = Find<ListBox>(dialog, "_listBoxSize");
                    // The last size in the list, which is saved as "40" and checked at the end.
                    sizes.SelectedIndex = sizes.Items.Count - 1;
                    Find<Button>(dialog, "_btnOk").PerformClick();
                });
                // Opens the settings dialog modally; the handler registered just above fills it in
                // and presses OK.
                terminal.AmtConsoleSettingsHandler(this, EventArgs.Empty);

                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Booting in the normal boot order"));
                List<byte> echo = Echo(system);
                // These keys are pressed only after the boot message, so the running terminal must
                // already use the settings chosen in the dialog.
                terminal.TerminalControl_KeyDown(this, new KeyEventArgs(Keys.F2));
                terminal.TerminalControl_KeyDown(this, new KeyEventArgs(Keys.Escape));
                // Code page 437 for the ANSI emulation: 0x82 is é.
                terminal.TerminalControl_KeyPress(this, new KeyPressEventArgs('é'));
                // VT100Plus sends F2 as three bytes, as in the key mode test, then SendTwice
                // doubles Escape, then é follows as its code page byte, all in that order.
                WaitFor(() => Received(echo, 27, 79, 81, 27, 27, 0x82));
                // The é must also appear on screen, which means it is decoded with the same code
                // page.
                WaitFor(() => Shows(terminal, "é"));
                terminal.DisposeTerminal();
            }

            // Save, Unload and Load make the asserts below read the values stored in the file, not
            // the ones the dialog left in memory.
            XmlSettingsProvider.Instance.Save(handle, file);
            XmlSettingsProvider.Instance.Unload(handle);
            XmlSettingsProvider.Instance.Load(handle, file);
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(handle);
            Assert.Equal(TerminalType.ANSIExtendedASCII, settings.TerminalEmulation);
            Assert.Equal(TerminalSpecialKeyMode.VT100Plus, settings.TerminalSpecialKeyMode);
            Assert.Equal(TerminalEscapeKeyMode.SendTwice, settings.TerminalEscMode);
            Assert.Equal("40", settings.TerminalFontSize);
        }

        [Fact]
        public void IdeRSettingsKeepTheChosenImagesInTheSettingsFile()
        {
            const uint handle = 3601;
            string file = Path.Combine(Path.GetTempPath(), "terminal-settings-3601.xml");
            string iso = Path.Combine(Path.GetTempPath(), "terminal-3601.iso");
            string img = Path.Combine(Path.GetTempPath(), "terminal-3601.img");
            File.Delete(file);
            // Zero-filled files of one CD sector and one floppy sector. Only their paths are
            // stored, and no server is started, because this test never connects.
            File.WriteAllBytes(iso, new byte[2048]);
            File.WriteAllBytes(img, new byte[512]);
            XmlSettingsProvider.Instance.Load(handle, file);
            TerminalControl terminal = new TerminalControl(new AmtModel(new AmtSystem(handle)), handle, null);
            WhenShown<IDERedirectionSettingsDialog>(dialog =>
            {
                Find<TextBox>(dialog, "_tbCdROM").Text = iso;
                Find<RadioButton>(dialog, "_rbCDImage").Checked = true;
                Find<TextBox>(dialog, "_tbFloppy").Text = img;
                Find<RadioButton>(dialog, "_rbFloppyImage").Checked = true;
                Find<Button>(dialog, "_btnOk").PerformClick();
            });
            // Opens the IDE-R dialog modally; the handler above enters both paths, picks the image
            // options and presses OK.
            terminal.IDESettingsHandler(this, EventArgs.Empty);
            // The default now passes the dialog's own check, so nothing is asked.
            Assert.True(terminal.CheckRedirectionSettings(null, TerminalControl.RedirectionSource.Floppy, true));
            terminal.DisposeTerminal();

            XmlSettingsProvider.Instance.Save(handle, file);
            XmlSettingsProvider.Instance.Unload(handle);
            XmlSettingsProvider.Instance.Load(handle, file);
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(handle);
            Assert.Equal(iso, settings.CDRomImage);
            Assert.True(settings.CDRomImageActive);
            Assert.Equal(img, settings.FloppyImage);
            Assert.True(settings.FloppyImageActive);
        }

        #endregion

        #region Rules

        [Fact]
        public void EscapeSequencesPlaceEraseAndColourTheCells()
        {
            TerminalControl terminal = Offline(9001, TerminalType.VT100UTF8);
            // The ESC[2J sequence erases "old". ESC[3;5H puts A at row 2, column 4 (0-based); C
            // gets bold yellow on blue, D adds reverse, and ESC[0m resets. On row 1, xyz is
            // written, ESC[2D moves back to column 1 and ESC[K erases from there, leaving x. On
            // row 3, the backspace lets c overwrite b, and the tab moves d to column 8.
            terminal.ProcessReceived(Encoding.ASCII.GetBytes(
                "old\x1b[2J\x1b[3;5HAB\x1b[1;33;44mC\x1b[7mD\x1b[0m\x1b[2;1Hxyz\x1b[2D\x1b[K\x1b[4;1Hab\bc\td\x1b[?25l"));
            Assert.Equal("", terminal.RowText(0).Trim());
            Assert.Equal("x", terminal.RowText(1).TrimEnd());
            Assert.Equal("    ABCD", terminal.RowText(2).TrimEnd());
            Assert.Equal("ac      d", terminal.RowText(3).TrimEnd());

            Color foreground;
            Color background;
            // Cell (2,4) holds A with default attributes: grey on black.
            terminal.CellColors(2, 4, out foreground, out background);
            Assert.Equal(Color.FromArgb(170, 170, 170), foreground);
            Assert.Equal(Color.FromArgb(0, 0, 0), background);
            // Cell (2,6) holds C: bold turns colour 33 into bright yellow 255,255,85, and 44 gives
            // blue 0,0,170.
            terminal.CellColors(2, 6, out foreground, out background);
            Assert.Equal(Color.FromArgb(255, 255, 85), foreground);
            Assert.Equal(Color.FromArgb(0, 0, 170), background);
            // Cell (2,7) holds D: reverse is added on top of C's attributes, so the same two
            // colours swap places.
            terminal.CellColors(2, 7, out foreground, out background);
            Assert.Equal(Color.FromArgb(0, 0, 170), foreground);
            Assert.Equal(Color.FromArgb(255, 255, 85), background);

            // A full last row waits for the next character to wrap, so CR LF scrolls once.
            terminal.ProcessReceived(Encoding.ASCII.GetBytes("\x1b[25;1H" + new string('a', 80) + "\r\nb"));
            Assert.Equal(new string('a', 80), terminal.RowText(23));
            Assert.Equal("b", terminal.RowText(24).TrimEnd());
            // The single scroll moved every row up by one, so row 2's "    ABCD" is now row 1.
            Assert.Equal("    ABCD", terminal.RowText(1).TrimEnd());
            terminal.DisposeTerminal();
        }

        [Fact]
        public void AnsiDecodesCodePage437AndVt100DecodesUtf8AcrossChunks()
        {
            TerminalControl ansi = Offline(9002, TerminalType.ANSIExtendedASCII);
            // The three box bytes are printed first, then ESC[2J clears them and homes the cursor,
            // so A lands at column 0.
            ansi.ProcessReceived(new byte[] { 0xC9, 0xCD, 0xBB, 0x1B, 0x5B, 0x32, 0x4A, 0x41 });
            // ANSI.SYS homes the cursor when it clears the screen.
            Assert.Equal("A", ansi.RowText(0).TrimEnd());
            // A second chunk continues right after A on the same row.
            ansi.ProcessReceived(new byte[] { 0xC9, 0xCD, 0xBB });
            Assert.Equal("A╔═╗", ansi.RowText(0).TrimEnd());
            ansi.DisposeTerminal();

            TerminalControl vt100 = Offline(9003, TerminalType.VT100UTF8);
            // A three-byte UTF-8 character is split across two calls; its first two bytes must be
            // held until the third arrives, and é's two bytes then follow in the same chunk.
            vt100.ProcessReceived(new byte[] { 0xE2, 0x95 });
            vt100.ProcessReceived(new byte[] { 0x94, 0xC3, 0xA9 });
            Assert.Equal("╔é", vt100.RowText(0).TrimEnd());
            vt100.DisposeTerminal();
        }

        [Fact]
        public void EachKeyModeTranslatesItsOwnSequencesAndAutomaticFallsBackWithoutHardwareAssets()
        {
            // Built on a system that never logs in, which is the case the Automatic mode checks
            // below depend on.
            TerminalKeyBuilderFactory factory = new TerminalKeyBuilderFactory(new AmtSystem(9004));
            Assert.Equal(new byte[] { 27, 91, 79, 81 }, factory.GetBuilder(TerminalSpecialKeyMode.Intel).Translate(Keys.F2, false, false, false));
            Assert.Equal(new byte[] { 27, 50 }, factory.GetBuilder(TerminalSpecialKeyMode.Alternative).Translate(Keys.F2, false, false, false));
            ITerminalSpecialKeyBuilder vt100Plus = factory.GetBuilder(TerminalSpecialKeyMode.VT100Plus);
            Assert.Equal(new byte[] { 27, 79, 81 }, vt100Plus.Translate(Keys.F2, false, false, false));
            // A plain letter gets null: it has no special sequence and is left to ordinary typing.
            Assert.Null(vt100Plus.Translate(Keys.A, false, false, false));
            Assert.Equal(new byte[] { 27 }, vt100Plus.Translate(Keys.Escape, false, false, false));
            // SendEscTwice changes this builder in place, so the next Escape gives two bytes.
            vt100Plus.SendEscTwice = true;
            Assert.Equal(new byte[] { 27, 27 }, vt100Plus.Translate(Keys.Escape, false, false, false));

            // Not logged in, so no hardware assets: the default mode, flagged for the warning.
            Assert.Equal(new byte[] { 27, 91, 79, 81 }, factory.GetBuilder(TerminalSpecialKeyMode.Automatic).Translate(Keys.F2, false, false, false));
            // Only missing hardware assets are flagged, not an unknown BIOS, and the Escape mode
            // detected here is SendOnce.
            Assert.True(factory.WarnHardwareAssetsNotAvailable);
            Assert.False(factory.WarnUnknownBIOS);
            Assert.Equal(TerminalEscapeKeyMode.SendOnce, factory.DetectEscMode());
        }

        #endregion
    }
}
