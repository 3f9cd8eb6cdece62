using System;
using RALSATOR.CustomCommand;
using System.Windows.Forms;
using System.IO;

namespace RALSATOR.UI
{
    /// <summary>
    /// This class defines a Damn ugly way of helping the application out where possible.
    /// </summary>
    class IDERedirectionSettingsHelper
    {

        /// <summary>
        /// ISO and IMG checker for the file paths (CD and Floppy)
        /// </summary>
        /// <param name="image"></param>
        /// <param name="imageExtension"></param>
        public static bool CheckImage(String image, String imageExtension)
        {
            // Null is treated as "", which never ends with "ISO" or "IMG", so the result is false.
            image = (image == null ? "" : image);
            try
            {
                // The extension compare ignores case: "disk.iso" passes for "ISO".
                if (image.ToUpper().EndsWith(imageExtension.ToUpper()))
                {
                    FileInfo fileInfo = new FileInfo(image);
                    // The file has to exist. FileInfo throws on an invalid path, and that is
                    // caught below as false.
                    return fileInfo.Exists;
                }

            }
            catch (Exception)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// This method checks whether the drive exists
        /// </summary>
        /// <param name="drive"></param>
        /// <returns></returns>
        public static bool CheckDrive(String drive)
        {
            try
            {
                // True when DriveInfo accepts the name, for example "D" or "D:", and the drive is
                // present on the machine. Null, or a name DriveInfo rejects, makes it throw, and
                // that gives false.
                DriveInfo driveInfo = new DriveInfo(drive);
                return driveInfo.DriveType != DriveType.NoRootDirectory;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This method gets the drive (passed from the Command file)
        /// </summary>
        /// <param name="drive"></param>
        /// <returns></returns>
        public static String GetDrive(String drive)
        {
            // Examples: " e " becomes "e:", "Z:\dir" becomes "Z:", and "" stays "". A
            // two-character input is returned trimmed but otherwise unchanged.
            drive = (drive == null ? "" : drive);
            drive = drive.Trim();
            if (drive.Length == 1)
            {
                drive += ":";// So that we consistently have something in the format 'Z:'
            }
            else if (drive.Length > 2)
            {
                drive = drive.Substring(0, 2);
            }
            return drive;
        }

        /// <summary>
        /// This method confirms whether the path points to a valid drive.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsDrive(String path)
        {
            try
            {
                bool isDrive;
                // A null path throws here; the catch below turns that into false.
                String trimmedPath = path.Trim();
                // Anything longer than three characters cannot be a bare root such as "C:\".
                if (trimmedPath.Length > 3)
                {
                    isDrive = false;
                }
                else
                {
                    DriveInfo _drive = new DriveInfo(trimmedPath);

                    // The compares ignore case against the root name DriveInfo reports. "c:\"
                    // matches directly, and "c:" matches once a backslash is added.
                    if (string.Compare(_drive.Name, trimmedPath, true) == 0)
                    {
                        isDrive = true;
                    }
                    else if (string.Compare(_drive.Name, (trimmedPath + @"\"), true) == 0)
                    {
                        isDrive = true;
                    }
                    else if (string.Compare(_drive.Name + @"\", trimmedPath, true) == 0)
                    {
                        isDrive = true;
                    }
                    else
                    {
                        isDrive = false;
                    }

                }

                return isDrive;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// This method checks whether the settings are valid as the Types they are supposed to be.
        /// </summary>
        public static bool CheckCustomRedirectionSettings(TerminalControl.RedirectionSource iderSrc, String redirectPath)
        {
            // A CD source passes with an existing .ISO file or a drive name DriveInfo accepts.
            // Floppy uses .IMG the same way. Any other source always passes.
            if (iderSrc == TerminalControl.RedirectionSource.CDROM
                && !CheckImage(redirectPath, "ISO")
                && !CheckDrive(redirectPath))
            {
                return false;
            }

            if (iderSrc == TerminalControl.RedirectionSource.Floppy
                && !CheckImage(redirectPath, "IMG")
                && !CheckDrive(redirectPath))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method does the IDER redirection settings checks and dialog shows.
        /// 
        /// This method is used in both AMT Console connect page, and in command wizard page.
        /// Caller is responsible for calling owner.ValidateChildren() before this method.
        /// Even if the owner doesn't have children.
        /// 
        /// After this method returns, the GUI can call wrd: e.Cancel = value of PageDescriptor.Validate();
        /// Navigation is not automatically supported.
        /// </summary>
        /// <returns>TRUE if redirection settings are satisfactory. FALSE if the changes should be canceled.</returns>
        public static bool ConfirmRedirectionPaths(IWin32Window owner, TerminalControl terminalControl, clsCustomCommand command, uint consoleHandle, out String confirmedCdPath, out string confirmedFloppyPath)
        {
            // Both out paths stay null unless AskForOverrodePaths gets a path from the user.
            confirmedFloppyPath = null;
            confirmedCdPath = null;

            if (command.IsUseIDER())
            {
                if (command.IsIderBootDeviceCD())
                {
                    if (command.cmdIsCDPathOverride)
                    {
                        // Short-circuit: the user is only asked when the stored override path is
                        // empty or fails the check. If the stored path passes, confirmedCdPath
                        // stays null.
                        return (!string.IsNullOrEmpty(command.cmdIDERCDPath) && CheckCustomRedirectionSettings(TerminalControl.RedirectionSource.CDROM, command.cmdIDERCDPath))
                            || AskForOverrodePaths(owner, command, TerminalControl.RedirectionSource.CDROM, consoleHandle, out confirmedCdPath);
                    }
                    else //if (!command.cmdIsCDPathOverride)
                    {
                        return terminalControl.CheckRedirectionSettings(owner, TerminalControl.RedirectionSource.CDROM, true);
                    }
                }
                else //if isIderBootDeviceFloppy
                {
                    if (command.cmdIsFloppyPathOverride)
                    {
                        return (!string.IsNullOrEmpty(command.cmdIDERFloppyPath) && CheckCustomRedirectionSettings(TerminalControl.RedirectionSource.Floppy, command.cmdIDERFloppyPath))
                            || AskForOverrodePaths(owner, command, TerminalControl.RedirectionSource.Floppy, consoleHandle, out confirmedFloppyPath);
                    }
                    else //if (!command.cmdIsFloppyPathOverride)
                    {
                        return terminalControl.CheckRedirectionSettings(owner, TerminalControl.RedirectionSource.Floppy, true);
                    }
                }
            }
            else //if not use IDER
            {
                // Both outcomes return true; without IDER there is nothing to confirm here.
                if (command.IsGeneralUseRedirection())
                {
                    return true;
                }
            }

            return true; //if no need to run redirection
        }


        public static bool AskForOverrodePaths(IWin32Window owner, clsCustomCommand command, TerminalControl.RedirectionSource source, uint consoleHandle, out String updatedOverrodePath)
        {
            updatedOverrodePath = null;
            // The message key falls back to the CD-ROM text for any source other than Floppy.
            string extraInformation = source == TerminalControl.RedirectionSource.Floppy
                ? "AMTConsoleControl_errIDERNotSpecifiedFloppy"
                : "AMTConsoleControl_errIDERNotSpecifiedCDROM";
            // Answering No cancels and leaves updatedOverrodePath null.
            if (DialogResult.No == MessageBox.Show(
                owner, //Do not use "this" after exit.
                ErrorMessagesResourceProxy.Instance.GetResourceString(extraInformation),
                AmtConsole.GetMessageBoxCaption(consoleHandle),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question))
            {
                return false;
            }

            //If you attempt to power on or reset the platform without the IDER information filled, you get an error
            string oldIDERPath = source == TerminalControl.RedirectionSource.CDROM ? command.cmdIDERCDPath : command.cmdIDERFloppyPath;
            OverrideIDERPathsDialog iderOverrideDialog = new OverrideIDERPathsDialog(
                source == TerminalControl.RedirectionSource.CDROM,
                consoleHandle,
                oldIDERPath);
            // The dialog must not accept an empty path.
            iderOverrideDialog.AllowEmptyPath = false;

            // Only Cancel aborts. Any other result is taken as acceptance of SettingPath.
            if (iderOverrideDialog.ShowDialog(owner) == DialogResult.Cancel)
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // on both return paths.
                iderOverrideDialog.Dispose();
                return false;
            }

            //At this time, we are certain this configuration will go ahead.
            updatedOverrodePath = iderOverrideDialog.SettingPath;
            // The command is updated in place, so later checks on it see the new path. The caller
            // also gets it through the out parameter.
            if (source == TerminalControl.RedirectionSource.CDROM)
            {
                command.cmdIDERCDPath = iderOverrideDialog.SettingPath;
            }
            else
            {
                command.cmdIDERFloppyPath = iderOverrideDialog.SettingPath;
            }
            iderOverrideDialog.Dispose();
            return true;
        }
    }
}
