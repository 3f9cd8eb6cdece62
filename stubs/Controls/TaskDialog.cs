// Stand-in for the outside task-dialog library (namespace PSTaskDialog) that the console calls from
// UI/ErrorDialog.cs and CustomCommand/DlgMenuCustomization.cs: a modal dialog built with plain
// WinForms that shows a caption, an icon, a main instruction, content, expandable details and the
// '|'-separated command buttons, and tells which command button was clicked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PSTaskDialog
{
    /// <summary>
    /// Standard buttons under the command buttons. The callers use none.
    /// </summary>
    public enum eTaskDialogButtons
    {
        None
    }

    /// <summary>
    /// The system icon shown beside the main instruction.
    /// </summary>
    public enum eSysIcons
    {
        Error,
        Warning,
        Information
    }

    /// <summary>
    /// Shows task dialogs. The settings are static and shared by every dialog.
    /// </summary>
    public static class cTaskDialog
    {
        /// <summary>
        /// Kept for the callers; this replacement always shows its own WinForms dialog.
        /// </summary>
        public static bool ForceEmulationMode { get; set; }

        /// <summary>
        /// Text of the button that shows the details.
        /// </summary>
        public static string ShowDetailsText { get; set; } = "Show details";

        /// <summary>
        /// Text of the button that hides the details.
        /// </summary>
        public static string HideDetailsText { get; set; } = "Hide details";

        /// <summary>
        /// Index of the command button that closed the last dialog (0 = first), or -1 when it was
        /// closed another way.
        /// </summary>
        public static int CommandButtonResult { get; private set; }

        /// <summary>
        /// Shows the dialog modally. commandButtons lists the captions separated by '|'. When
        /// onAction is given, the first command button calls it (the button is the sender) and the
        /// dialog stays open; every other command button closes the dialog. The three texts after
        /// the details, the second icon and the last flag are passed empty or fixed by every caller
        /// and show nothing here.
        /// </summary>
        public static DialogResult ShowTaskDialogBox(EventHandler onAction, IWin32Window owner, string title, string mainInstruction,
            string content, string details, string unusedText1, string unusedText2, string unusedText3, string commandButtons,
            eTaskDialogButtons buttons, eSysIcons mainIcon, eSysIcons secondIcon, bool unusedFlag)
        {
            CommandButtonResult = -1;
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                form.Padding = new Padding(10);

                TableLayoutPanel table = new TableLayoutPanel();
                table.AutoSize = true;
                table.ColumnCount = 2;
                table.Location = new Point(10, 10);

                PictureBox icon = new PictureBox();
                icon.Size = new Size(32, 32);
                icon.Image = GetIcon(mainIcon).ToBitmap();
                table.Controls.Add(icon, 0, 0);
                table.SetRowSpan(icon, 5);

                Label instruction = NewLabel(mainInstruction);
                instruction.Font = new Font(form.Font.FontFamily, form.Font.Size * 1.25f, FontStyle.Bold);
                table.Controls.Add(instruction, 1, 0);
                table.Controls.Add(NewLabel(content), 1, 1);

                if (!string.IsNullOrEmpty(details))
                {
                    TextBox detailsBox = new TextBox();
                    detailsBox.Multiline = true;
                    detailsBox.ReadOnly = true;
                    detailsBox.ScrollBars = ScrollBars.Vertical;
                    detailsBox.Size = new Size(420, 110);
                    detailsBox.Text = details.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
                    detailsBox.Visible = false;

                    Button toggle = new Button();
                    toggle.AutoSize = true;
                    toggle.Text = ShowDetailsText;
                    toggle.Click += delegate
                    {
                        detailsBox.Visible = !detailsBox.Visible;
                        toggle.Text = detailsBox.Visible ? HideDetailsText : ShowDetailsText;
                    };
                    table.Controls.Add(toggle, 1, 2);
                    table.Controls.Add(detailsBox, 1, 3);
                }

                FlowLayoutPanel commands = new FlowLayoutPanel();
                commands.AutoSize = true;
                commands.FlowDirection = FlowDirection.TopDown;
                commands.WrapContents = false;
                string[] captions = (commandButtons ?? "").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < captions.Length; i++)
                {
                    int index = i;
                    Button command = new Button();
                    command.Text = captions[i];
                    command.AutoSize = true;
                    command.MinimumSize = new Size(240, 30);
                    command.TextAlign = ContentAlignment.MiddleLeft;
                    command.Click += delegate
                    {
                        if (index == 0 && onAction != null)
                        {
                            onAction(command, EventArgs.Empty);
                            return;
                        }
                        CommandButtonResult = index;
                        form.DialogResult = DialogResult.OK;
                    };
                    commands.Controls.Add(command);
                }
                table.Controls.Add(commands, 1, 4);

                form.Controls.Add(table);
                return form.ShowDialog(owner);
            }
        }

        private static Label NewLabel(string text)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.MaximumSize = new Size(420, 0);
            label.Margin = new Padding(3, 3, 3, 9);
            label.Text = text ?? "";
            return label;
        }

        private static Icon GetIcon(eSysIcons icon)
        {
            switch (icon)
            {
                case eSysIcons.Warning:
                    return SystemIcons.Warning;
                case eSysIcons.Information:
                    return SystemIcons.Information;
                default:
                    return SystemIcons.Error;
            }
        }
    }
}
