#region Using Directives

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace RALSATOR.UI
{
    /// <summary>
    /// A User control that serves as the area where the Terminal emulation
    /// will take place
    /// </summary>
	public class TerminalArea : System.Windows.Forms.UserControl
	{
        #region Fields (2) 

		/// <summary>
		/// Designer-created components. They are released only when Dispose is called with
		/// disposing set to true.
		/// </summary>
		private System.ComponentModel.IContainer components;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the TerminalArea class
        /// </summary>
		public TerminalArea() 
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Set the ControlStyles a little bit more apropriately
            // These will stop the calling of some of the paint 
            // management message that have damaging consequences on 
            // the way certain stuff is drawn in the control.
            this.SetStyle(ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Clearing Selectable and ContainerControl keeps the area from taking focus itself or
            // acting as a focus container for child controls.
            this.SetStyle(ControlStyles.ContainerControl | 
                 ControlStyles.Selectable, false);
		}

        #endregion Constructors 

        #region Methods (2) 

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, never from the
			// finalizer path.
			if (disposing && components != null) 
            {
				components.Dispose();
			}

			// Base disposal always runs last, whether or not disposing is true.
			base.Dispose( disposing );
		}

        #endregion Methods 

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // TerminalArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlText;
            this.Name = "TerminalArea";
            this.Size = new System.Drawing.Size(773, 470);
            this.ResumeLayout(false);
		}
        #endregion

	}
}
