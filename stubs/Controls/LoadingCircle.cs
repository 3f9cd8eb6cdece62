// Stand-in for the outside busy-spinner control (namespace MRG.Controls.UI) that the console builds
// in Jobs/ProgressControlProvider.cs: a ring of spokes whose highlight turns while Active.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MRG.Controls.UI
{
    /// <summary>
    /// A ring of spokes drawn around the centre of the control; while Active, a timer moves the
    /// darkest spoke one step every RotationSpeed milliseconds and the others fade behind it.
    /// </summary>
    public class LoadingCircle : Control
    {
        /// <summary>
        /// Named sets of spoke count, thickness, radii and speed.
        /// </summary>
        public enum StylePresets
        {
            /// <summary>9 spokes 5 px thick from radius 6 to 7, one step every 100 ms.</summary>
            Firefox
        }

        private readonly Timer _timer = new Timer();
        private int _head;
        private Color _color = Color.DarkGray;
        private int _numberSpoke = 9;

        public LoadingCircle()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            _timer.Tick += delegate
            {
                _head = (_head + 1) % NumberSpoke;
                Invalidate();
            };
            StylePreset = StylePresets.Firefox;
        }

        /// <summary>
        /// Turns the animation on or off.
        /// </summary>
        public bool Active
        {
            get { return _timer.Enabled; }
            set
            {
                _timer.Enabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Colour of the leading spoke.
        /// </summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Distance from the centre where the spokes start.
        /// </summary>
        public int InnerCircleRadius { get; set; }

        /// <summary>
        /// Distance from the centre where the spokes end.
        /// </summary>
        public int OuterCircleRadius { get; set; }

        /// <summary>
        /// Number of spokes (at least 1).
        /// </summary>
        public int NumberSpoke
        {
            get { return _numberSpoke; }
            set
            {
                _numberSpoke = Math.Max(1, value);
                _head %= _numberSpoke;
            }
        }

        /// <summary>
        /// Width of a spoke in pixels.
        /// </summary>
        public int SpokeThickness { get; set; }

        /// <summary>
        /// Milliseconds between two steps of the animation.
        /// </summary>
        public int RotationSpeed
        {
            get { return _timer.Interval; }
            set { _timer.Interval = Math.Max(1, value); }
        }

        /// <summary>
        /// Sets spoke count, thickness, radii and speed from a named set.
        /// </summary>
        public StylePresets StylePreset
        {
            set
            {
                NumberSpoke = 9;
                SpokeThickness = 5;
                InnerCircleRadius = 6;
                OuterCircleRadius = 7;
                RotationSpeed = 100;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Active)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            PointF centre = new PointF(Width / 2f, Height / 2f);
            for (int i = 0; i < NumberSpoke; i++)
            {
                // Spoke i steps behind the head is drawn fainter the further behind it is.
                int behind = (_head - i + NumberSpoke) % NumberSpoke;
                int alpha = 255 - behind * 200 / NumberSpoke;
                double angle = 2 * Math.PI * i / NumberSpoke;
                float cos = (float)Math.Cos(angle);
                float sin = (float)Math.Sin(angle);
                using (Pen pen = new Pen(Color.FromArgb(alpha, _color), SpokeThickness))
                {
                    pen.StartCap = LineCap.Round;
                    pen.EndCap = LineCap.Round;
                    e.Graphics.DrawLine(pen, centre.X + cos * InnerCircleRadius, centre.Y + sin * InnerCircleRadius,
                        centre.X + cos * OuterCircleRadius, centre.Y + sin * OuterCircleRadius);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
