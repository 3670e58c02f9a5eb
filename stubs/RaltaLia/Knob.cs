// Stand-in for the vendor framework's rotary knob (namespace RaltaLia.Windows.Forms): a drawn
// knob moved by mouse drag, the mouse wheel, its arrows and the arrow keys. Written from its
// callers in src/; not the vendor's code.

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
        private const int ValueBoxHeight = 22;
        private const int ArrowWidth = 14;

        private float minValue = 0F;
        private float maxValue = 100F;
        private float value = 0F;
        private float fineStep = 1F;
        private float minAngle = 30F;
        private float maxAngle = 330F;
        private float radius = 50F;
        private float thickMarkDegre = 30F;
        private bool thickMarkVisible = true;
        private bool showArrows = true;
        private bool invert;
        private string minText = "";
        private string maxText = "";
        private Font textFont;
        private readonly Font defaultFont;

        private bool dragging;
        private Point dragStart;
        private float dragStartValue;
        #endregion

        public LVKnobBtn()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            TabStop = true;
            defaultFont = new Font(FontFamily.GenericSansSerif, 8.25F);
            textFont = defaultFont;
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
        /// The step of one mouse, wheel, arrow or key move.
        /// </summary>
        public float FineStep
        {
            get { return fineStep; }
            set { fineStep = value; }
        }

        /// <summary>
        /// True: the maximum is drawn at MinAngle and the minimum at MaxAngle.
        /// </summary>
        public bool Invert
        {
            get { return invert; }
            set { invert = value; LVThreadSafe.Repaint(this); }
        }

        public float MaxAngle
        {
            get { return maxAngle; }
            set { maxAngle = value; LVThreadSafe.Repaint(this); }
        }

        public float MinAngle
        {
            get { return minAngle; }
            set { minAngle = value; LVThreadSafe.Repaint(this); }
        }

        public string MaxText
        {
            get { return maxText; }
            set { maxText = value ?? ""; LVThreadSafe.Repaint(this); }
        }

        public string MinText
        {
            get { return minText; }
            set { minText = value ?? ""; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The highest value; the value is brought within the range without an event.
        /// </summary>
        public float MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; this.value = Clamp(this.value); LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The lowest value; the value is brought within the range without an event.
        /// </summary>
        public float MinValue
        {
            get { return minValue; }
            set { minValue = value; this.value = Clamp(this.value); LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The largest radius of the knob body, in pixels (it is drawn smaller when the control
        /// is too small).
        /// </summary>
        public float Radius
        {
            get { return radius; }
            set { radius = value; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// Whether the step arrows beside the value are shown (and clickable).
        /// </summary>
        public bool ShowArrows
        {
            get { return showArrows; }
            set { showArrows = value; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The font of the limit texts and the value.
        /// </summary>
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value ?? defaultFont; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The angle between two tick marks, in degrees.
        /// </summary>
        public float ThickMarkDegre
        {
            get { return thickMarkDegre; }
            set { thickMarkDegre = value; LVThreadSafe.Repaint(this); }
        }

        public bool ThickMarkVisible
        {
            get { return thickMarkVisible; }
            set { thickMarkVisible = value; LVThreadSafe.Repaint(this); }
        }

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
                case Keys.PageUp:
                    Step(10);
                    e.Handled = true;
                    break;
                case Keys.PageDown:
                    Step(-10);
                    e.Handled = true;
                    break;
                case Keys.Home:
                    SetValue(minValue, true);
                    e.Handled = true;
                    break;
                case Keys.End:
                    SetValue(maxValue, true);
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
            if (showArrows && GetValueBox().Contains(e.Location))
            {
                if (e.X < ArrowWidth)
                {
                    Step(-1);
                    return;
                }
                if (e.X >= ClientSize.Width - ArrowWidth)
                {
                    Step(1);
                    return;
                }
            }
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
            SetValue(dragStartValue + steps * fineStep, true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            Capture = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Step(e.Delta / 120);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color textColor = Enabled ? SystemColors.ControlText : SystemColors.GrayText;

            // The dial takes a square at the top; the value box is at the bottom.
            int width = ClientSize.Width;
            int dialSize = Math.Max(10, Math.Min(width, ClientSize.Height - ValueBoxHeight - textFont.Height - 4));
            PointF center = new PointF(width / 2F, dialSize / 2F);
            float outer = dialSize / 2F - 2F;
            float knob = Math.Max(4F, Math.Min(radius, outer - 9F));

            using (Pen tickPen = new Pen(textColor, 1.5F))
            {
                if (thickMarkVisible && thickMarkDegre > 0)
                {
                    float from = Math.Min(minAngle, maxAngle);
                    float to = Math.Max(minAngle, maxAngle);
                    float step = Math.Max(thickMarkDegre, 1F);
                    for (float angle = from; angle <= to + 0.01F; angle += step)
                    {
                        g.DrawLine(tickPen, PointAt(center, outer - 6F, angle), PointAt(center, outer, angle));
                    }
                }
            }

            // Knob body and pointer.
            RectangleF body = new RectangleF(center.X - knob, center.Y - knob, 2 * knob, 2 * knob);
            using (LinearGradientBrush brush = new LinearGradientBrush(body,
                Enabled ? Color.FromArgb(225, 225, 225) : SystemColors.Control,
                Enabled ? Color.FromArgb(140, 140, 140) : SystemColors.ControlDark, 45F))
            {
                g.FillEllipse(brush, body);
            }
            g.DrawEllipse(SystemPens.ControlDarkDark, body.X, body.Y, body.Width, body.Height);
            float valueAngle = AngleOf(value);
            using (Pen pointer = new Pen(Enabled ? ForeColor : SystemColors.GrayText, 3F))
            {
                pointer.StartCap = LineCap.Round;
                pointer.EndCap = LineCap.Round;
                g.DrawLine(pointer, PointAt(center, knob * 0.25F, valueAngle), PointAt(center, knob * 0.85F, valueAngle));
            }

            using (Brush textBrush = new SolidBrush(textColor))
            using (StringFormat centered = new StringFormat())
            {
                centered.Alignment = StringAlignment.Center;
                centered.LineAlignment = StringAlignment.Center;
                centered.FormatFlags = StringFormatFlags.NoWrap;

                // Limit texts below the ends of the scale.
                DrawLimit(g, minText, AngleOf(minValue), center, outer, textBrush, centered);
                DrawLimit(g, maxText, AngleOf(maxValue), center, outer, textBrush, centered);

                // Value box, with the step arrows beside it.
                Rectangle box = GetValueBox();
                Rectangle field = showArrows ? Rectangle.Inflate(box, -ArrowWidth, 0) : box;
                g.FillRectangle(Enabled ? SystemBrushes.Window : SystemBrushes.Control, field);
                g.DrawRectangle(SystemPens.ControlDark, field);
                g.DrawString(value.ToString("0.##"), textFont, textBrush, field, centered);
                if (Focused)
                {
                    ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(field, -2, -2));
                }
                if (showArrows)
                {
                    int mid = box.Top + box.Height / 2;
                    g.FillPolygon(textBrush, new Point[] {
                        new Point(box.Left + 2, mid), new Point(box.Left + ArrowWidth - 3, mid - 6), new Point(box.Left + ArrowWidth - 3, mid + 6) });
                    g.FillPolygon(textBrush, new Point[] {
                        new Point(box.Right - 2, mid), new Point(box.Right - ArrowWidth + 3, mid - 6), new Point(box.Right - ArrowWidth + 3, mid + 6) });
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                defaultFont.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void Step(int steps)
        {
            if (steps != 0)
            {
                SetValue(value + steps * fineStep, true);
            }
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
            if (minValue <= maxValue)
            {
                v = Math.Max(minValue, Math.Min(maxValue, v));
            }
            return v;
        }

        /// <summary>
        /// The angle (degrees clockwise from straight down) a value is drawn at.
        /// </summary>
        private float AngleOf(float v)
        {
            float span = maxValue - minValue;
            float t = span == 0 ? 0F : (Clamp(v) - minValue) / span;
            if (invert)
            {
                t = 1F - t;
            }
            return minAngle + t * (maxAngle - minAngle);
        }

        private static PointF PointAt(PointF center, float distance, float angle)
        {
            double radians = angle * Math.PI / 180.0;
            return new PointF(center.X - (float)(distance * Math.Sin(radians)),
                              center.Y + (float)(distance * Math.Cos(radians)));
        }

        private void DrawLimit(Graphics g, string text, float angle, PointF center, float outer, Brush brush, StringFormat format)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            PointF end = PointAt(center, outer, angle);
            SizeF size = g.MeasureString(text, textFont);
            float x = Math.Max(size.Width / 2F, Math.Min(ClientSize.Width - size.Width / 2F, end.X));
            g.DrawString(text, textFont, brush, new PointF(x, end.Y + size.Height / 2F + 1F), format);
        }

        private Rectangle GetValueBox()
        {
            return new Rectangle(0, ClientSize.Height - ValueBoxHeight - 1, ClientSize.Width - 1, ValueBoxHeight);
        }

        #endregion
    }
}
