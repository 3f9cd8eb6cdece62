/*
 * Runs remote power and boot commands against the DeviceServer that DeviceFixture starts; the
 * fixture's constructor puts the server's ports into environment variables, and the console
 * connects through them. Each test opens a logged-in terminal with TerminalTests.OpenTerminal and
 * builds an XmlNodeCmd with Command. It sends the command through Run or
 * TerminalControl.CustomCommand, then polls with WaitFor until the StatePoller's events or the SOL
 * screen rows show the device's reaction. IDE-R tests write their console settings before the
 * fixture starts and the terminal opens. Each test uses its own console handle, so settings from
 * one test cannot reach another.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Intel.Manageability;
using Intel.Manageability.BootControl;
using RALSATOR.CustomCommand;
using RALSATOR.RemoteStack;
using RALSATOR.Settings;
using RALSATOR.UI;
using Xunit;
using static RALSATOR.Tests.TerminalTests;

namespace RALSATOR.Tests
{
    /// <summary>
    /// Power actions, a reboot into BIOS setup and IDE-R boots from the console's or a command's own
    /// image through TerminalControl.CustomCommand, and the rules they rest on: the order in which
    /// IDE-R paths are taken and the boot options a failed power action leaves.
    /// </summary>
    public class RemoteCommandTests
    {
        /// <summary>
        /// Every instance builds a ResourceInitializer and discards it; only its constructor's work
        /// is wanted, and it is done before any test method runs.
        /// </summary>
        public RemoteCommandTests()
        {
            new ResourceInitializer();
        }

        /// <summary>
        /// An ISO 9660 image whose volume is named, and a floppy image with a boot sector.
        /// </summary>
        private static string Iso(string volume)
        {
            // Seventeen 2048-byte sectors, so sector 16 exists; ISO 9660 places the first volume
            // descriptor there, and sectors 0 to 15 stay zero.
            byte[] image = new byte[17 * 2048];
            // Descriptor type 1 followed by the standard identifier marks a primary volume
            // descriptor at the start of sector 16.
            Encoding.ASCII.GetBytes("\u0001CD001").CopyTo(image, 16 * 2048);
            // The volume identifier is a 32-byte field at offset 40 of the descriptor. PadRight
            // fills it with spaces but does not cut, so a name over 32 characters would write past
            // the field.
            Encoding.ASCII.GetBytes(volume.PadRight(32)).CopyTo(image, 16 * 2048 + 40);
            // The file name carries the volume, so two calls with the same volume write the same
            // file with the same bytes, as CONSOLECD does in two tests.
            string path = Path.Combine(Path.GetTempPath(), "remote-" + volume + ".iso");
            File.WriteAllBytes(path, image);
            return path;
        }

        private static string Img(string oemName)
        {
            // A single 512-byte boot sector.
            byte[] image = new byte[512];
            // The OEM name field of a FAT boot sector starts at offset 3, after the jump
            // instruction, and holds eight bytes; FLOPPY01 fills it exactly.
            Encoding.ASCII.GetBytes(oemName).CopyTo(image, 3);
            // 0x55 then 0xAA at offsets 510 and 511 form the boot sector signature.
            image[510] = 0x55;
            image[511] = 0xAA;
            string path = Path.Combine(Path.GetTempPath(), "remote-" + oemName + ".img");
            File.WriteAllBytes(path, image);
            return path;
        }

        [Fact]
        public void PowerActionsReachTheDeviceAndThePollerFollows()
        {
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(3001, out system);
                // Starts at ERROR_GETTING_STATE, so the first wait passes only after the poller
                // has really reported S0_POWERED and not because of a default value.
                AmtPowerStates reported = AmtPowerStates.ERROR_GETTING_STATE;
                // The handler only keeps the latest reported state; each WaitFor below polls this
                // local until the expected state shows up.
                terminal.StatePoller.PowerStateChanged += (sender, e) => reported = e.PowerState;
                WaitFor(() => reported == AmtPowerStates.S0_POWERED);

                // Each power action waits for the poller's report before the next is sent, so the
                // device is really off when PowerUp arrives.
                Assert.True(Run(terminal, Command(RemoteControlCommand.PowerDown, BootOptionsFlags.Default, BootSourceEnum.None)));
                WaitFor(() => reported == AmtPowerStates.S5_SOFT_OFF);
                Assert.True(Run(terminal, Command(RemoteControlCommand.PowerUp, BootOptionsFlags.Default, BootSourceEnum.None)));
                WaitFor(() => reported == AmtPowerStates.S0_POWERED);
                // The device tells a power cycle and a reset apart on the SOL terminal.
                Assert.True(Run(terminal, Command(RemoteControlCommand.PowerCycleReset, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Power cycle"));
                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Reset"));
                // Disposed inside the using block, so the terminal is closed before the fixture
                // stops the server.
                terminal.DisposeTerminal();
            }
        }

        [Fact]
        public void RebootToBiosSetupWithSolShowsTheBiosOnTheTerminal()
        {
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(3101, out system);
                // Waits until the device runs before the reboot command is sent.
                WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S0_POWERED);
                // CustomCommandType with BiosSetup and UseSol asks for a reboot into setup with
                // SOL on, so the BIOS text reaches this terminal.
                Assert.True(Run(terminal, Command(RemoteControlCommand.CustomCommandType, BootOptionsFlags.BiosSetup | BootOptionsFlags.UseSol, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Entering BIOS setup"));
                terminal.DisposeTerminal();
            }
        }

        [Fact]
        public void IdeRBootsFromTheConsolesImagesAndCountsTheBytes()
        {
            const uint handle = 3201;
            // These settings are changed before the fixture and terminal start. The commands below
            // carry no paths of their own, so they boot from these console defaults.
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(handle);
            settings.CDRomImage = Iso("CONSOLECD");
            settings.CDRomImageActive = true;
            settings.FloppyImage = Img("FLOPPY01");
            settings.FloppyImageActive = true;
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(handle, out system);
                long sent = 0;
                // An event whose Stats or Stats.Stats is null keeps sent at its last value instead
                // of resetting it.
                terminal.StatePoller.IDEStatsChanged += (sender, e) => sent = e.Stats != null && e.Stats.Stats != null ? e.Stats.Stats.DataSent : sent;

                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.IDERCD)));
                WaitFor(() => Shows(terminal, "Booting from the redirected CD, volume CONSOLECD"));
                // At least one 2048-byte sector read from the CD image shows that the byte counter
                // moves.
                WaitFor(() => sent >= 2048);
                Assert.True(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.IDERFloppy)));
                WaitFor(() => Shows(terminal, "Booting from the redirected floppy, OEM name FLOPPY01"));

                // A default image that is gone fails the check; the settings dialog asks, and Cancel stops the command.
                settings.CDRomImage = Path.Combine(Path.GetTempPath(), "remote-missing.iso");
                // Registered before Run because the dialog is modal and Run does not return until
                // it closes; the idle handler finds the visible dialog and presses Cancel.
                WhenShown<IDERedirectionSettingsDialog>(dialog => Find<System.Windows.Forms.Button>(dialog, "_btnCancel").PerformClick());
                Assert.False(Run(terminal, Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.IDERCD)));
                terminal.DisposeTerminal();
            }
        }

        [Fact]
        public void ACommandsOwnImageGoesBeforeTheConsolesDefault()
        {
            const uint handle = 3501;
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(handle);
            settings.CDRomImage = Iso("CONSOLECD");
            settings.CDRomImageActive = true;
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(handle, out system);
                XmlNodeCmd cmd = Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol, BootSourceEnum.IDERCD);
                // The console default CONSOLECD stays active, so the boot message naming OWNCD
                // shows that the command's override won.
                cmd.OverrideCDPath = true;
                cmd.IDERCDPath = Iso("OWNCD");
                string cdPath;
                string floppyPath;
                // Called directly instead of through Run so the path handed back in cdPath can be
                // checked.
                Assert.True(terminal.CustomCommand(null, cmd, "own image", out cdPath, out floppyPath));
                // A valid override is taken as it is, so there is no new path to hand back.
                Assert.Null(cdPath);
                WaitFor(() => Shows(terminal, "Booting from the redirected CD, volume OWNCD"));
                terminal.DisposeTerminal();
            }
        }

        [Fact]
        public void AFailedPowerActionClearsTheBootOptions()
        {
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(3002, out system);
                WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S0_POWERED);
                // A first reboot without BiosSetup writes one normal-boot line to the terminal.
                Assert.True(Run(terminal, Command(RemoteControlCommand.CustomCommandType, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                // The device is on, so it refuses a power-up; the BIOS setup asked for must not stay pending.
                clsCustomCommand powerUp = new clsCustomCommand(Command(RemoteControlCommand.PowerUp, BootOptionsFlags.BiosSetup, BootSourceEnum.None));
                Assert.ThrowsAny<Exception>(() => powerUp.ExecuteCommand(system, AmtPowerStates.S0_POWERED));
                // Reads the private _amt field by reflection, so a plain reset reaches the device
                // without a command and its boot options. If the field is renamed, GetField
                // returns null and the test fails here.
                RALSATORInstance amt = (RALSATORInstance)typeof(AmtSystem).GetField("_amt", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system);
                amt.Power.Reset();
                // Exactly two rows must start with the normal-boot line: one from the first reboot
                // and one from this reset. A leftover BIOS setup request would show its own text
                // instead, which the next assert rules out.
                WaitFor(() => Enumerable.Range(0, 25).Count(row => terminal.RowText(row).StartsWith("Booting in the normal boot order")) == 2);
                Assert.False(Shows(terminal, "Entering BIOS setup"));
                terminal.DisposeTerminal();
            }
        }
    }
}
