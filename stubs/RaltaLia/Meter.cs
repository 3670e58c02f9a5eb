// Stand-in for the vendor framework's panel meter (namespace RaltaLia.Windows.Forms): the Meter
// control, a digital readout, and the LVMeterType / LVMeterFunction / MeterMode / MeterUnits chain
// that gives its unit. Written from its callers in src/; not the vendor's code.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaLia.Windows.Forms
{
    #region Enums and event types
    /// <summary>
    /// The kind of display a unit applies to.
    /// </summary>
    public enum DeviceType
    {
        Meter,
        Display,
        DigitalVirtual
    }

    /// <summary>
    /// The state of a meter's display.
    /// </summary>
    public enum DisplayState
    {
        OK
    }

    /// <summary>
    /// Arguments of <see cref="Meter.MeterSettingChanged"/>.
    /// </summary>
    public class MeterEventArgs : EventArgs
    {
    }
    #endregion

    #region Meter type chain
    /// <summary>
    /// What a meter measures: a named type holding the meter function.
    /// </summary>
    public class LVMeterType
    {
        private readonly LVMeterFunction function;

        public LVMeterType(string typeName, int index, LVMeterFunction function)
        {
            this.function = function;
        }

        internal LVMeterFunction Function
        {
            get { return function; }
        }
    }

    /// <summary>
    /// The functions of a meter type, each with its modes; one is current.
    /// </summary>
    public class LVMeterFunction
    {
        private readonly List<MeterMode> modes = new List<MeterMode>();

        /// <summary>
        /// Position (in the order added) of the current function.
        /// </summary>
        public int CurrentFunctionIndex { get; set; }

        /// <summary>
        /// The modes of the current function.
        /// </summary>
        internal MeterMode CurrentMode
        {
            get { return modes[CurrentFunctionIndex]; }
        }

        /// <summary>
        /// Adds a function: its group label, its index in the group and its modes.
        /// </summary>
        protected void AddFunction(string group, int index, MeterMode mode)
        {
            modes.Add(mode);
        }
    }

    /// <summary>
    /// The modes of a meter function, each with its units. Derived classes add their modes in
    /// <see cref="InitMode"/>, which they call from their own constructor (this constructor does
    /// not).
    /// </summary>
    public abstract class MeterMode
    {
        private static readonly MeterUnits noUnits = new NoUnits();
        private readonly List<MeterUnits> units = new List<MeterUnits>();
        private int defaultIndex;

        protected MeterMode()
        {
        }

        /// <summary>
        /// The selected mode. An index no mode has selects the default mode (GP sets 1 on a
        /// one-mode meter).
        /// </summary>
        public int CurrentModeIndex { get; set; }

        /// <summary>
        /// The units of the selected mode (an empty set when there is no mode).
        /// </summary>
        public MeterUnits CurrentUnits
        {
            get
            {
                if (units.Count == 0)
                {
                    return noUnits;
                }
                int i = CurrentModeIndex;
                return units[i >= 0 && i < units.Count ? i : defaultIndex];
            }
        }

        /// <summary>
        /// Adds the modes (derived classes).
        /// </summary>
        protected abstract void InitMode();

        /// <summary>
        /// Adds a mode with its units; the last one marked default is the default mode.
        /// </summary>
        protected void AddMode(string name, MeterUnits units, bool isDefault)
        {
            this.units.Add(units);
            if (isDefault)
            {
                defaultIndex = this.units.Count - 1;
            }
        }

        /// <summary>
        /// The modes of a meter that has no type.
        /// </summary>
        internal sealed class NoModes : MeterMode
        {
            protected override void InitMode()
            {
            }
        }

        private sealed class NoUnits : MeterUnits
        {
            public override double Convert(double val, int unitFrom, int unitTo)
            {
                return val;
            }
        }
    }

    /// <summary>
    /// The units of a meter mode: one per range and device.
    /// </summary>
    public abstract class MeterUnits
    {
        private string currentSingleUnit = "";

        protected MeterUnits()
        {
        }

        /// <summary>
        /// The unit shown by the meter: the default unit for <see cref="DeviceType.Meter"/>
        /// ("" when there is none).
        /// </summary>
        public string CurrentSingleUnit
        {
            get { return currentSingleUnit; }
        }

        /// <summary>
        /// Converts a value between two of these units (by their order of addition).
        /// </summary>
        public abstract double Convert(double val, int unitFrom, int unitTo);

        /// <summary>
        /// Adds a unit: its range (full-scale text), name, device and whether it is the default.
        /// </summary>
        protected void AddUnit(string range, string unit, DeviceType device, bool isDefault)
        {
            if (isDefault && device == DeviceType.Meter)
            {
                currentSingleUnit = unit;
            }
        }
    }
    #endregion

    #region Meter
    /// <summary>
    /// A digital panel meter: its name, its description, the value formatted with
    /// <see cref="Precision"/> and the unit of the current mode. Value may be set from any thread.
    /// </summary>
    public class Meter : UserControl
    {
        #region Nested types
        /// <summary>
        /// Ranges of the analog display.
        /// </summary>
        public enum Range
        {
            RANGE_0__100__2
        }

        /// <summary>
        /// Handler of <see cref="MeterSettingChanged"/>.
        /// </summary>
        public delegate void MeterSettingChangedHandler(object sender, MeterEventArgs e);
        #endregion

        #region Fields
        private static readonly StringFormat valueFormat = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
        private static readonly StringFormat unitFormat = new StringFormat { Alignment = StringAlignment.Far };
        private readonly MeterMode noModes = new MeterMode.NoModes();
        private readonly Font nameFont;
        private readonly Font descriptionFont;
        private readonly Font valueFont;
        private string description = "";
        private string meterName = "";
        private string precision = "#0.0";
        private string unit = "";
        private double value;
        #endregion

        public Meter()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            nameFont = new Font(FontFamily.GenericSansSerif, 8.25F, FontStyle.Bold);
            descriptionFont = new Font(FontFamily.GenericSansSerif, 7F);
            valueFont = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            Size = new Size(117, 109);
        }

        #region Events
        /// <summary>
        /// Raised when the meter's mode is applied (<see cref="UpdateMode"/>).
        /// </summary>
        public event MeterSettingChangedHandler MeterSettingChanged;
        #endregion

        #region Properties
        public bool Active { get; set; }

        public Range AnalogRange { get; set; }

        public double AnalogValue { get; set; }

        public bool Clipping { get; set; }

        public string Description
        {
            get { return description; }
            set { description = value; LVThreadSafe.Repaint(this); }
        }

        public double DigitalValMax { get; set; }

        public double DigitalValMin { get; set; }

        public DisplayState DisplayState { get; set; }

        public DeviceType DisplayType { get; set; }

        public bool IsEditable { get; set; }

        public bool IsMeteringEms { get; set; }

        public string MeterFunction { get; set; }

        public string MeterName
        {
            get { return meterName; }
            set { meterName = value; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// What the meter measures; its current mode gives the unit shown (<see cref="UpdateMode"/>).
        /// </summary>
        public LVMeterType MeterType { get; set; }

        /// <summary>
        /// The modes of the meter type's current function (an empty set without a type).
        /// </summary>
        public MeterMode Modes
        {
            get { return MeterType == null ? noModes : MeterType.Function.CurrentMode; }
        }

        /// <summary>
        /// The number format of the value, as given to double.ToString.
        /// </summary>
        public string Precision
        {
            get { return precision; }
            set { precision = value; LVThreadSafe.Repaint(this); }
        }

        /// <summary>
        /// The value shown. May be set from any thread.
        /// </summary>
        public double Value
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    LVThreadSafe.Repaint(this);
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Applies the selected mode (its unit) and raises <see cref="MeterSettingChanged"/>.
        /// </summary>
        public void UpdateMode()
        {
            unit = Modes.CurrentUnits.CurrentSingleUnit;
            LVThreadSafe.Repaint(this);
            MeterSettingChangedHandler handler = MeterSettingChanged;
            if (handler != null)
            {
                handler(this, new MeterEventArgs());
            }
        }
        #endregion

        #region Protected Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;

            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                // Name, then the description on up to two lines.
                RectangleF nameRect = new RectangleF(3, 2, client.Width - 6, nameFont.Height);
                g.DrawString(meterName, nameFont, textBrush, nameRect);
                RectangleF descRect = new RectangleF(3, nameRect.Bottom, client.Width - 6, descriptionFont.Height * 2 + 2);
                g.DrawString(description, descriptionFont, textBrush, descRect);

                // Readout box with the value, the unit below it.
                float unitHeight = Font.Height + 2;
                RectangleF box = new RectangleF(4, descRect.Bottom + 2, client.Width - 8, client.Height - descRect.Bottom - 4 - unitHeight);
                g.FillRectangle(Brushes.Black, box);
                g.DrawString(value.ToString(precision), valueFont, Brushes.LimeGreen, RectangleF.Inflate(box, -3, 0), valueFormat);

                RectangleF unitRect = new RectangleF(4, box.Bottom + 1, client.Width - 8, unitHeight);
                g.DrawString(unit, Font, textBrush, unitRect, unitFormat);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                nameFont.Dispose();
                descriptionFont.Dispose();
                valueFont.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion
}
