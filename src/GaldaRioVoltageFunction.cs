/*
 * Defines the meter readouts for this instrument: six LVMeterFunction types each register one
 * MeterMode under a letter key and an index and then set CurrentFunctionIndex to 0, and each
 * MeterMode registers one MeterUnits as its only mode. Each MeterUnits type adds two entries with
 * the same unit symbol, one for DeviceType.Meter with an empty first argument and one for
 * DeviceType.Display with a numeric string. The whole chain is built in constructors, so creating
 * a function object also creates its mode and its units.
 */
using System;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    public class GaldaRioVoltageFunction : LVMeterFunction
    {
        public GaldaRioVoltageFunction()
        {
            AddFunction("A", 0, new MeterModeVoltageAC());
            CurrentFunctionIndex = 0;
        }
    }

    public class GaldaRioFrequencyFunction : LVMeterFunction
    {
        public GaldaRioFrequencyFunction()
        {
            AddFunction("B", 0, new MeterModeFrequency());
            CurrentFunctionIndex = 0;
        }
    }

    public class GaldaRioPowerPFunction : LVMeterFunction
    {
        public GaldaRioPowerPFunction()
        {
            AddFunction("C", 0, new MeterModePowerP());
            CurrentFunctionIndex = 0;
        }
    }

    public class GaldaRioPowerQFunction : LVMeterFunction
    {
        public GaldaRioPowerQFunction()
        {
            // Uses the same letter and index 1 as GaldaRioCurrentFunction below, with a
            // reactive-power mode; GaldaRioPowerPFunction uses the same letter at index 0.
            AddFunction("C", 1, new MeterModePowerQ());
            CurrentFunctionIndex = 0;
        }
    }

    public class GaldaRioCurrentFunction : LVMeterFunction
    {
        public GaldaRioCurrentFunction()
        {
            // Shares letter "C" and index 1 with GaldaRioPowerQFunction; the two differ only in
            // the mode and units they register.
            AddFunction("C", 1, new MeterModeCurrentDC());
            CurrentFunctionIndex = 0;
        }
    }
    
    public class GaldaRioAngleFunction : LVMeterFunction
    {
        public GaldaRioAngleFunction()
        {
            AddFunction("D", 0, new MeterModeAngle());
            CurrentFunctionIndex = 0;
        }
    }
    
    public class MeterModeVoltageAC : MeterMode
    {
        public MeterModeVoltageAC() : base()
        {
            // InitMode is called explicitly here, after the base constructor has run; every
            // sibling mode class below follows the same pattern.
            InitMode();
        }
        protected override void InitMode()
        {
            // Each mode class adds exactly one mode with an empty name and the flag set to true,
            // differing only in the MeterUnits type it passes.
            AddMode("", new MeterUnitsVoltage(), true);
        }
    }

    public class MeterModeFrequency : MeterMode
    {
        public MeterModeFrequency() : base()
        {
            InitMode();
        }
        protected override void InitMode()
        {
            AddMode("", new MeterUnitsFrequency(), true);
        }
    }

    public class MeterModePowerP : MeterMode
    {
        public MeterModePowerP()
            : base()
        {
            InitMode();
        }
        protected override void InitMode()
        {
            AddMode("", new MeterUnitsPowerP(), true);
        }
    }

    public class MeterModePowerQ : MeterMode
    {
        public MeterModePowerQ()
            : base()
        {
            InitMode();
        }
        protected override void InitMode()
        {
            AddMode("", new MeterUnitsPowerQ(), true);
        }
    }

    public class MeterModeCurrentDC : MeterMode
    {
        public MeterModeCurrentDC()
            : base()
        {
            InitMode();
        }
        protected override void InitMode()
        {
            // The DC current mode is wired to MeterUnitsCurrent, whose symbol is "A".
            AddMode("", new MeterUnitsCurrent(), true);
        }
    }

    public class MeterModeAngle : MeterMode
    {
        public MeterModeAngle()
            : base()
        {
            InitMode();
        }
        protected override void InitMode()
        {
            AddMode("", new MeterUnitsAngle(), true);
        }
    }

    public class MeterUnitsVoltage : MeterUnits
    {
        public MeterUnitsVoltage()
            :base()
        {
            // The Meter entry gets an empty first argument while the Display entry gets "100.0";
            // the same two-entry shape repeats in every units class below.
            AddUnit("", "V", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            AddUnit("100.0", "V", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsFrequency : MeterUnits
    {
        public MeterUnitsFrequency()
            : base()
        {
            AddUnit("", "Hz", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            AddUnit("100.0", "Hz", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
    
    public class MeterUnitsPowerP : MeterUnits
    {
        public MeterUnitsPowerP()
            : base()
        {
            AddUnit("", "W", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            AddUnit("100.0", "W", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsPowerQ : MeterUnits
    {
        public MeterUnitsPowerQ()
            : base()
        {
            // Reactive power uses "var" as its symbol for both entries.
            AddUnit("", "var", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            AddUnit("100.0", "var", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }

    public class MeterUnitsCurrent : MeterUnits
    {
        public MeterUnitsCurrent()
            : base()
        {
            AddUnit("", "A", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            // Current departs from the "100.0" used by voltage, frequency and both power classes
            // and passes "10.0" for its Display entry.
            AddUnit("10.0", "A", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
    
    public class MeterUnitsAngle : MeterUnits
    {
        public MeterUnitsAngle()
            : base()
        {
            AddUnit("", "°", RaltaLia.Windows.Forms.DeviceType.Meter, true);
            // Angle passes "180.0" for its Display entry and the degree sign as its symbol for
            // both entries.
            AddUnit("180.0", "°", RaltaLia.Windows.Forms.DeviceType.Display, true);
        }

        public override double Convert(double val, int unitFrom, int unitTo)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
