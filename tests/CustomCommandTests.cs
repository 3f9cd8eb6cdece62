/*
 * Drives the console's custom-command dialogs through their own controls and checks what reaches
 * the device, the command file and the XML. The two device tests run inside a DeviceFixture and
 * poll with WaitFor until the terminal shows the expected text or power state. The customization
 * tests point CommandManager.ConfigFilePath at a fresh temporary directory and call Reload, so
 * they start from the default template and read back what the dialog saved. Confirmation boxes are
 * answered by ConfirmNext, which must be armed before the click that raises the box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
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
    /// Sending a custom command and customizing the command toolbar, and the rules they rest on:
    /// the command node's XML in both formats, and the boot each Force* command makes.
    /// </summary>
    public class CustomCommandTests
    {
        /// <summary>
        /// Runs a ResourceInitializer constructor before every test, since xUnit builds a new
        /// instance of the class per test; the object itself is discarded, so only its construction
        /// matters.
        /// </summary>
        public CustomCommandTests()
        {
            new ResourceInitializer();
        }

        /// <summary>
        /// PerformClick raises the button's Click handler as a user click would; if that handler
        /// shows a modal box, the call returns only after the box closes, which is why ConfirmNext
        /// is armed before such clicks.
        /// </summary>
        private static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Clicks the confirming (first) button of the next confirmation box.
        /// </summary>
        private static void ConfirmNext(string confirmKey)
        {
            // The confirming button is matched by caption, so its text is read up front from the
            // resource key the caller passes.
            string confirm = WinFormsResourceProxy.Instance.GetResourceString(confirmKey);
            // Declared as null first so the anonymous handler can refer to itself when it
            // unsubscribes.
            EventHandler idle = null;
            idle = delegate
            {
                // On an idle tick, the first visible open form other than the customization dialog
                // is taken as the box; a modal box's message loop raises Idle, so this runs while
                // Click is still blocked.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !(f is DlgMenuCustomization));
                if (box != null)
                {
                    // Unsubscribed before clicking, so the handler acts once and does not click a
                    // later box.
                    Application.Idle -= idle;
                    // First throws if no button in the box carries that caption.
                    Descendants(box).OfType<Button>().First(b => b.Text == confirm).PerformClick();
                }
            };
            // Subscribing only arms the handler; nothing happens until the message loop goes idle.
            Application.Idle += idle;
        }

        /// <summary>
        /// Depth-first walk, parent before children, so buttons nested inside panels of the box are
        /// found too.
        /// </summary>
        private static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// The name the dialog gives a fourth menu.
        /// </summary>
        private static string NewMenuName()
        {
            // The new-menu resource string, a space and 4, because the menu added after the
            // template's three menus (tree.Nodes[3] in the customize test) is the fourth.
            return WinFormsResourceProxy.Instance.GetResourceString("RALSATOR_CustomCommand_DlgMenuCustomization_NewMenuItem") + " 4";
        }

        [Fact]
        public void SendCommandBootsTheDeviceAsEditedWithinItsCapabilities()
        {
            using (new DeviceFixture())
            using (AmtConsoleControl window = EventLogTests.Open(DeviceFixture.AdminUser, DeviceFixture.AdminPassword, 6))
            {
                TerminalControl terminal = EventLogTests.Field<TerminalControl>(window, "_terminalControl");
                // Waits for the powered state so the power-down below starts from a running
                // device.
                EventLogTests.WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S0_POWERED);
                // Powering down first gives the PowerUp sent through the dialog an off device to
                // start.
                Assert.True(Run(terminal, Command(RemoteControlCommand.PowerDown, BootOptionsFlags.UseSol, BootSourceEnum.None)));
                BootSourceEnum[] offered = null;
                bool sent = false;
                // Set up before the menu click below, which opens the dialog; everything that acts
                // on the dialog happens inside this callback.
                WhenShown<DlgSendCustomCmd>(dialog =>
                {
                    // PowerUp is chosen before the list is read, so the snapshot shows the sources
                    // offered for that command.
                    Find<ComboBox>(dialog, "_cbCommand").SelectedValue = RemoteControlCommand.PowerUp;
                    ComboBox bootSource = Find<ComboBox>(dialog, "_cbBootSource");
                    // Snapshot of the items bound to the combo after the command change; the
                    // assertion below checks it has no diagnostics entry and no repeats.
                    offered = ((IEnumerable<BindableItem<BootSourceEnum>>)bootSource.DataSource).Select(i => i.Value).ToArray();
                    bootSource.SelectedValue = BootSourceEnum.HD;
                    Find<CheckBox>(dialog, "_chbLockKeyboard").Checked = true;
                    Click(dialog, "_btnSendCommand");
                    // The window closes the dialog once the command is sent; else it is closed here.
                    sent = !dialog.Visible;
                    if (!sent)
                    {
                        dialog.Close();
                    }
                });
                // The window's menu item opens the dialog, and the window sends its command.
                EventLogTests.Field<ToolStripMenuItem>(window, "_toolStripMenuItemSendCmd").PerformClick();

                // The device has no diagnostics boot; every other source is offered once, after
                // each update of the list.
                Assert.Equal(new[] { BootSourceEnum.None, BootSourceEnum.PXE, BootSourceEnum.HD, BootSourceEnum.CD, BootSourceEnum.IDERFloppy, BootSourceEnum.IDERCD }, offered);
                Assert.True(sent);
                // The expected text stops after LockKeyboard, leaving room for any further options
                // the terminal lists.
                EventLogTests.WaitFor(() => Shows(terminal, "Booting from hard drive 0 (options: LockKeyboard"));
                EventLogTests.Close(window);
            }
        }

        [Fact]
        public void CustomizeEditsTheToolbarAndTheNextStartReadsIt()
        {
            // A uniquely named directory, so Reload finds no saved file and the template captured
            // below is the default one.
            string dir = Path.Combine(Path.GetTempPath(), "cmds-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            CommandManager.ConfigFilePath = Path.Combine(dir, "console.xml");
            CommandManager.Reload();
            // Captured before any edit, as the reference for the edited order and for the reset.
            string[] template = CommandManager.Instance.MenuItems.Select(m => m.MenuName).ToArray();
            using (DlgMenuCustomization dialog = new DlgMenuCustomization(null, 3401))
            {
                dialog.Show();
                TreeView tree = Find<TreeView>(dialog, "_treeViewMenu");
                // Adds menu 4 at the end and a command to it; tree.Nodes[3] below relies on the
                // template's three menus.
                Click(dialog, "_btAddMenu");
                Click(dialog, "_btAddCommand");
                tree.SelectedNode = tree.Nodes[3];
                // The menu editor: the new command becomes the menu's button.
                Find<ComboBox>(dialog, "_cbDefaultCommand").SelectedIndex = 1;
                // Menu order becomes template 0, template 1, new menu, template 2; deleting node 0
                // next leaves template 1, new menu, template 2, the order asserted after reload.
                Click(dialog, "_btMoveUp");
                tree.SelectedNode = tree.Nodes[0];
                // Armed before Delete, because deleting a menu raises a confirmation box.
                ConfirmNext("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_btnDeleteMenu");
                Click(dialog, "_btDelete");
                Click(dialog, "_btOK");
            }

            // Rereads the file written by OK, as the next start of the program would.
            CommandManager.Reload();
            // toolbar[1] is the added menu; it should be a split button holding only the added
            // command.
            ToolStripItem[] toolbar = CommandManager.Instance.CreateCustomMenu(null);
            Assert.Equal(new[] { template[1], NewMenuName(), template[2] }, toolbar.Select(i => i.Text).ToArray());
            ToolStripSplitButton added = Assert.IsType<ToolStripSplitButton>(toolbar[1]);
            Assert.Single(added.DropDownItems);

            using (DlgMenuCustomization dialog = new DlgMenuCustomization(null, 3401))
            {
                dialog.Show();
                // Resetting the toolbar also asks for confirmation, so the handler is armed before
                // the reset click.
                ConfirmNext("RALSATOR_CustomCommand_DlgMenuCustomization_ConfirmBox_btnResetToolbar");
                Click(dialog, "_btResetToDefault");
                Click(dialog, "_btOK");
            }
            CommandManager.Reload();
            // Reset must restore the captured names in their original order.
            Assert.Equal(template, CommandManager.Instance.MenuItems.Select(m => m.MenuName).ToArray());
        }

        [Fact]
        public void CommandsMovedUpAndDownOrDeletedInCustomizeStandOnceInTheTreeAndTheFile()
        {
            CommandManager.ConfigFilePath = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cmds-" + Guid.NewGuid().ToString("N"))).FullName, "console.xml");
            CommandManager.Reload();
            string[] commands = CommandManager.Instance.MenuItems[0].CommandItems.Select(c => c.CommandName).ToArray();
            // Trace for four commands c0..c3: moving c3 up gives c0,c1,c3,c2; moving c0 down gives
            // c1,c0,c3,c2; deleting node 3 leaves c1,c0,c3, so the first menu holds exactly four.
            string[] edited = { commands[1], commands[0], commands[3] };
            using (DlgMenuCustomization dialog = new DlgMenuCustomization(null, 3403))
            {
                dialog.Show();
                TreeView tree = Find<TreeView>(dialog, "_treeViewMenu");
                tree.SelectedNode = tree.Nodes[0].Nodes[3];
                Click(dialog, "_btMoveUp");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Click(dialog, "_btMoveDown");
                tree.SelectedNode = tree.Nodes[0].Nodes[3];
                Click(dialog, "_btDelete");
                // Checked in the tree before OK, so a node duplicated or lost by a move shows up
                // before the file is written.
                Assert.Equal(edited, tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Click(dialog, "_btOK");
            }

            CommandManager.Reload();
            Assert.Equal(edited, CommandManager.Instance.MenuItems[0].CommandItems.Select(c => c.CommandName));

            // The first command moved up goes to the end of the last menu, here a new empty one.
            using (DlgMenuCustomization dialog = new DlgMenuCustomization(null, 3403))
            {
                dialog.Show();
                TreeView tree = Find<TreeView>(dialog, "_treeViewMenu");
                Click(dialog, "_btAddMenu");
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Click(dialog, "_btMoveUp");
                // The top command of the first menu, moved up, lands in the empty menu just added
                // as its only node; OK is never clicked, so this edit is not saved.
                Assert.Equal(new[] { edited[0] }, tree.Nodes[tree.Nodes.Count - 1].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void ChoosingAToolbarCommandShowsItsOwnTypeAndSettings()
        {
            // The directory is not created, so no file exists at this path when Reload runs.
            CommandManager.ConfigFilePath = Path.Combine(Path.GetTempPath(), "cmds-" + Guid.NewGuid().ToString("N"), "console.xml");
            CommandManager.Reload();
            // The main window has built its toolbar from the default template.
            CommandManager.Instance.CreateCustomMenu(null);
            using (DlgMenuCustomization dialog = new DlgMenuCustomization(null, 3402))
            {
                dialog.Show();
                TreeView tree = Find<TreeView>(dialog, "_treeViewMenu");
                // Power off, then a remote CD boot of the default toolbar: another type on each.
                tree.SelectedNode = tree.Nodes[2].Nodes[1];
                Assert.Equal(RemoteControlCommand.PowerDown, Find<ComboBox>(dialog, "_cbCommand").SelectedValue);
                // Selecting a second command must refill the fields from that command's own node:
                // Reset, remote CD and SOL instead of the power-off values.
                tree.SelectedNode = tree.Nodes[0].Nodes[3];
                Assert.Equal(RemoteControlCommand.Reset, Find<ComboBox>(dialog, "_cbCommand").SelectedValue);
                Assert.Equal(BootSourceEnum.IDERCD, Find<ComboBox>(dialog, "_cbBootSource").SelectedValue);
                Assert.True(Find<CheckBox>(dialog, "_chbUseSOL").Checked);
                // Cancel closes the dialog without saving the file.
                Click(dialog, "_btCancel");
            }
        }

        [Fact]
        public void CommandNodeKeepsItsSettingsThroughTheXmlFile()
        {
            MenuCommand command = new MenuCommand("Boot floppy", 0);
            command.CommandNode = Command(RemoteControlCommand.Reset, BootOptionsFlags.UseSol | BootOptionsFlags.BiosPause, BootSourceEnum.IDERFloppy);
            command.CommandNode.BootSourceIndex = 2;
            command.CommandNode.FirmwareVerbosity = FirmwareVerbosityEnum.Quiet;
            command.CommandNode.OverrideFloppyPath = true;
            command.CommandNode.IDERFloppyPath = "/images/dos.img";
            // Serialized and read back as a whole MenuCommand, so the node passes through its XML
            // form inside the parent element.
            XmlSerializer serializer = new XmlSerializer(typeof(MenuCommand));
            StringWriter text = new StringWriter();
            serializer.Serialize(text, command);

            XmlNodeCmd read = ((MenuCommand)serializer.Deserialize(new StringReader(text.ToString()))).CommandNode;
            Assert.Equal(RemoteControlCommand.Reset, read.RemoteControlCommandType);
            Assert.Equal(BootSourceEnum.IDERFloppy, read.BootSourceType);
            Assert.Equal(2, read.BootSourceIndex);
            Assert.Equal(BootOptionsFlags.UseSol | BootOptionsFlags.BiosPause, read.BootOptions);
            Assert.Equal(FirmwareVerbosityEnum.Quiet, read.FirmwareVerbosity);
            Assert.True(read.OverrideFloppyPath);
            Assert.Equal("/images/dos.img", read.IDERFloppyPath);
        }

        [Fact]
        public void OlderCommandElementsBecomeBootSourceOptionsAndVerbosity()
        {
            const string xml = "<MenuCommand><CommandName>Old</CommandName><CommandNode>"
                + "<SpecialCommandType>ForceHardDriveSafeModeBoot</SpecialCommandType>"
                + "<SpecialParametersType>265</SpecialParametersType>"   // UseIder | BiosSetup | IderBootCD
                + "<BootOptionsType>24608</BootOptionsType>"              // ScreenBlank | LockKeyboard
                + "<OEMParametersType>UseSol</OEMParametersType>"
                + "</CommandNode></MenuCommand>";
            // Only the older element names are given, so every value asserted below comes from
            // converting them.
            XmlNodeCmd read = ((MenuCommand)new XmlSerializer(typeof(MenuCommand)).Deserialize(new StringReader(xml))).CommandNode;

            Assert.Equal(BootSourceEnum.IDERCD, read.BootSourceType);
            // Safe mode from the special command, BiosSetup from the special parameters,
            // LockKeyboard from the boot options and UseSol from the OEM parameters merge into one
            // flag set.
            Assert.Equal(BootOptionsFlags.ForceBootSafeMode | BootOptionsFlags.BiosSetup | BootOptionsFlags.LockKeyboard | BootOptionsFlags.UseSol, read.BootOptions);
            // ScreenBlank from the old boot options becomes the verbosity, not a boot flag.
            Assert.Equal(FirmwareVerbosityEnum.ScreenBlank, read.FirmwareVerbosity);
            // A special command type is read back as a PowerUp.
            Assert.Equal(RemoteControlCommand.PowerUp, read.RemoteControlCommandType);
        }

        [Fact]
        public void ForceCommandsBootWhatTheyNameByResetOrPowerUp()
        {
            // The same handle selects the settings written here and opens the terminal below, so
            // the terminal uses this floppy image.
            const uint handle = 3302;
            // A 512-byte image with FORCEFD1 written from offset 3 and its last two bytes set; the
            // terminal is later expected to report that text as the OEM name.
            byte[] floppy = new byte[512];
            Encoding.ASCII.GetBytes("FORCEFD1").CopyTo(floppy, 3);
            floppy[510] = 0x55;
            floppy[511] = 0xAA;
            RalsaTorConsoleSettings settings = XmlSettingsProvider.Instance.Settings(handle);
            settings.FloppyImage = Path.Combine(Path.GetTempPath(), "force-floppy.img");
            settings.FloppyImageActive = true;
            // Written before the fixture starts, so the image exists when the terminal opens.
            File.WriteAllBytes(settings.FloppyImage, floppy);
            using (new DeviceFixture())
            {
                AmtSystem system;
                TerminalControl terminal = OpenTerminal(handle, out system);
                WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S0_POWERED);
                // BiosPause holds the device before boot, so it is running but not booted when the
                // first Force command arrives.
                Assert.True(Run(terminal, Command(RemoteControlCommand.Intel_Oem, BootOptionsFlags.UseSol | BootOptionsFlags.BiosPause, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "BIOS paused before boot"));
                // Running, so the device is reset; the command's source gives way to the one it names.
                Assert.True(Run(terminal, Command(RemoteControlCommand.ForceHardDriveBoot, BootOptionsFlags.Default, BootSourceEnum.PXE)));
                WaitFor(() => Shows(terminal, "Booting from hard drive 0"));

                Assert.True(Run(terminal, Command(RemoteControlCommand.PowerDown, BootOptionsFlags.Default, BootSourceEnum.None)));
                // Waiting for soft-off matters: sent earlier, the next Force command could take
                // the reset path instead of power-up.
                WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S5_SOFT_OFF);
                // Off, so the device is powered up (it refuses a reset now). The floppy or
                // removable medium is the redirected one, the console's floppy image.
                Assert.True(Run(terminal, Command(RemoteControlCommand.ForceFloppyOrRemovableBoot, BootOptionsFlags.Default, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Booting from the redirected floppy, OEM name FORCEFD1"));

                // The floppy command powered the device up; once it runs again, the CD/DVD and
                // BIOS setup commands take the reset path.
                WaitFor(() => terminal.StatePoller.PowerState == AmtPowerStates.S0_POWERED);
                Assert.True(Run(terminal, Command(RemoteControlCommand.ForceCdOrDvdBoot, BootOptionsFlags.Default, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Booting from the CD/DVD drive"));
                Assert.True(Run(terminal, Command(RemoteControlCommand.ForceBiosSetup, BootOptionsFlags.Default, BootSourceEnum.None)));
                WaitFor(() => Shows(terminal, "Entering BIOS setup"));
                // Disposed inside the fixture's using, before the device goes away.
                terminal.DisposeTerminal();
            }
        }
    }
}
