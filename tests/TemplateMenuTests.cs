using System.Linq;
using Intel.Manageability.BootControl;
using RALSATOR.CustomCommand;
using RALSATOR.RemoteStack;
using Xunit;

namespace RALSATOR.Tests
{
    /// <summary>
    /// The default command toolbar: Properties.Resources.TemplateMainMenu read into CommandManager.
    /// </summary>
    public class TemplateMenuTests
    {
        [Fact]
        public void DefaultToolbarTemplateLoadsItsMenusAndCommands()
        {
            new ResourceInitializer();
            MainMenuItem[] menus = CommandManager.GetCloneFromTemplate().MenuItems;

            Assert.Equal(new[] { "Remote Control", "Execute Command", "Power" }, menus.Select(m => m.MenuName));
            Assert.Equal(new[] { 0, 1, 2 }, menus.Select(m => m.ImageIndex));
            Assert.Equal(new[] { 4, 3, 3 }, menus.Select(m => m.CommandItems.Length));

            MenuCommand remoteCd = menus[0].CommandItems[3];
            Assert.Equal("Boot from remote CD", remoteCd.CommandName);
            Assert.Equal(RemoteControlCommand.Reset, remoteCd.CommandNode.RemoteControlCommandType);
            Assert.Equal(BootSourceEnum.IDERCD, remoteCd.CommandNode.BootSourceType);
            Assert.Equal(BootOptionsFlags.UseSol, remoteCd.CommandNode.BootOptions);
            Assert.Equal(BootOptionsFlags.BiosSetup | BootOptionsFlags.UseSol, menus[0].CommandItems[1].CommandNode.BootOptions);
            Assert.Equal(RemoteControlCommand.PowerUp, menus[2].DefaultCommand.CommandNode.RemoteControlCommandType);
        }
    }
}
