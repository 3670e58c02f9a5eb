// Stand-in for the vendor framework's rotary knob (namespace RaltaLia.Windows.Forms): a drawn
// knob moved by mouse drag and the arrow keys. Written from its callers in src/; not the
// vendor's code.

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    #region Enums and event types
    /// <summary>
    /// How a mouse drag turns the knob: RELATIVE = by the distance moved from where the drag
    /// started (right or up increases).
    /// </summary>
    public enum DragType
    {
        RELATIVE
    }

    /// <summary>
    /// Arguments of <see cref="LVKnobBtn.ValueChanged"/>.
    /// </summary>
    public class KnobButtonEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Handler of <see cref="LVKnobBtn.ValueChanged"/>.
    /// </summary>
    public delegate void KnobButtonChanged(KnobButtonEventArgs e);
    #endregion

    /// <summary>
    /// A rotary knob between <see cref="MinValue"/> and <see cref="MaxValue"/>, drawn from
    /// <see cref="MinAngle"/> to <see cref="MaxAngle"/> (degrees clockwise from straight down).
    /// The user moves it by <see cref="FineStep"/>; every change of <see cref="Value"/> raises
    /// <see cref="ValueChanged"/>, <see cref="SetValueNoEvent"/> does not.
    /// </summary>
    public class LVKnobBtn : Control
    {
        #region Fields
        private const int PixelsPerStep = 3;

        private float minValue = 0F;
        private float maxValue = 100F;
        private float value = 0F;
        private string minText = "";
        private string maxText = "";

        private bool dragging;
        private Point dragStart;
        private float dragStartValue;
        #endregion

        public LVKnobBtn()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            FineStep = 1F;
            MinAngle = 30F;
            MaxAngle = 330F;
            Radius = 50F;
            ThickMarkDegre = 30F;
            TextFont = Font;
            Size = new Size(95, 136);
        }

        #region Events
        /// <summary>
        /// Raised when the value changes (not by <see cref="SetValueNoEvent"/>).
        /// </summary>
        public event KnobButtonChanged ValueChanged;
        #endregion

        #region Properties
        public DragType DragType { get; set; }

        /// <summary>
        /// The step of one drag or key move.
        /// </summary>
        public float FineStep { get; set; }

        /// <summary>
        /// True: the maximum is drawn at MinAngle and the minimum at MaxAngle.
        /// </summary>
        public bool Invert { get; set; }

        public float MaxAngle { get; set; }

        public float MinAngle { get; set; }

        public string MaxText
        {
            get { return maxText; }
            set { maxText = value; LVThreadSafe.Repaint(this); }
        }

        public string MinText
        {
            get { return minText; }
            set { minText = value; LVThreadSafe.Repaint(this); }
        }

        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; LVThreadSafe.Repaint(this); }
        }

        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The largest radius of the knob body, in pixels (it is drawn smaller when the control
        /// is too small).
        /// </summary>
        public float Radius { get; set; }

        /// <summary>
        /// Held only (the stand-in draws no step arrows).
        /// </summary>
        public bool ShowArrows { get; set; }

        /// <summary>
        /// The font of the limit texts.
        /// </summary>
        public Font TextFont { get; set; }

        /// <summary>
        /// The angle between two tick marks, in degrees.
        /// </summary>
        public float ThickMarkDegre { get; set; }

        public bool ThickMarkVisible { get; set; }

        /// <summary>
        /// The value, kept within MinValue..MaxValue; setting a different value raises
        /// <see cref="ValueChanged"/>.
        /// </summary>
        public float Value
        {
            get { return value; }
            set { SetValue(value, true); }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the value (kept within the range) without raising <see cref="ValueChanged"/>.
        /// May be called from any thread.
        /// </summary>
        public void SetValueNoEvent(float value)
        {
            SetValue(value, false);
        }
        #endregion

        #region Protected Methods
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Right:
                    Step(1);
                    e.Handled = true;
                    break;
                case Keys.Down:
                case Keys.Left:
                    Step(-1);
                    e.Handled = true;
                    break;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            Focus();
            dragging = true;
            dragStart = e.Location;
            dragStartValue = value;
            Capture = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!dragging)
            {
                return;
            }
            // Right and up increase, left and down decrease.
            int steps = ((e.X - dragStart.X) - (e.Y - dragStart.Y)) / PixelsPerStep;
            SetValue(dragStartValue + steps * FineStep, true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            Capture = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            // The dial takes a square at the top; the limit texts are below its ends.
            int width = ClientSize.Width;
            int dialSize = Math.Max(10, Math.Min(width, ClientSize.Height - TextFont.Height - 4));
            PointF center = new PointF(width / 2F, dialSize / 2F);
            float outer = dialSize / 2F - 2F;
            float knob = Math.Max(4F, Math.Min(Radius, outer - 9F));

            if (ThickMarkVisible && ThickMarkDegre > 0)
            {
                using (Pen tickPen = new Pen(SystemColors.ControlText, 1.5F))
                {
                    float from = Math.Min(MinAngle, MaxAngle);
                    float to = Math.Max(MinAngle, MaxAngle);
                    for (float angle = from; angle <= to + 0.01F; angle += ThickMarkDegre)
                    {
                        g.DrawLine(tickPen, PointAt(center, outer - 6F, angle), PointAt(center, outer, angle));
                    }
                }
            }

            // Knob body and pointer.
            RectangleF body = new RectangleF(center.X - knob, center.Y - knob, 2 * knob, 2 * knob);
            using (LinearGradientBrush brush = new LinearGradientBrush(body, Color.FromArgb(225, 225, 225), Color.FromArgb(140, 140, 140), 45F))
            {
                g.FillEllipse(brush, body);
            }
            g.DrawEllipse(SystemPens.ControlDarkDark, body.X, body.Y, body.Width, body.Height);
            float valueAngle = AngleOf(value);
            using (Pen pointer = new Pen(ForeColor, 3F))
            {
                pointer.StartCap = LineCap.Round;
                pointer.EndCap = LineCap.Round;
                g.DrawLine(pointer, PointAt(center, knob * 0.25F, valueAngle), PointAt(center, knob * 0.85F, valueAngle));
            }

            using (StringFormat centered = new StringFormat())
            {
                centered.Alignment = StringAlignment.Center;
                centered.LineAlignment = StringAlignment.Center;
                DrawLimit(g, minText, AngleOf(minValue), center, outer, centered);
                DrawLimit(g, maxText, AngleOf(maxValue), center, outer, centered);
            }
        }
        #endregion

        #region Private Methods
        private void Step(int steps)
        {
            SetValue(value + steps * FineStep, true);
        }

        private void SetValue(float newValue, bool raise)
        {
            newValue = Clamp(newValue);
            if (newValue == value)
            {
                return;
            }
            value = newValue;
            LVThreadSafe.Repaint(this);
            if (raise)
            {
                KnobButtonChanged handler = ValueChanged;
                if (handler != null)
                {
                    handler(new KnobButtonEventArgs());
                }
            }
        }

        private float Clamp(float v)
        {
            return Math.Max(minValue, Math.Min(maxValue, v));
        }

        /// <summary>
        /// The angle (degrees clockwise from straight down) a value is drawn at.
        /// </summary>
        private float AngleOf(float v)
        {
            float span = maxValue - minValue;
            float t = span == 0 ? 0F : (Clamp(v) - minValue) / span;
            if (Invert)
            {
                t = 1F - t;
            }
            return MinAngle + t * (MaxAngle - MinAngle);
        }

        private static PointF PointAt(PointF center, float distance, float angle)
        {
            double radians = angle * Math.PI / 180.0;
            return new PointF(center.X - (float)(distance * Math.Sin(radians)),
                              center.Y + (float)(distance * Math.Cos(radians)));
        }

        private void DrawLimit(Graphics g, string text, float angle, PointF center, float outer, StringFormat format)
        {
            PointF end = PointAt(center, outer, angle);
            SizeF size = g.MeasureString(text, TextFont);
            float x = Math.Max(size.Width / 2F, Math.Min(ClientSize.Width - size.Width / 2F, end.X));
            g.DrawString(text, TextFont, SystemBrushes.ControlText, new PointF(x, end.Y + size.Height / 2F + 1F), format);
        }
        #endregion
    }
}
