/*
 * Copies generator-control parameters in both directions between a GaldaRioSettings store and a
 * GaldaRioSerializable record, and carries the main form's location and size along with them.
 * Constructing the helper does the copy at once: the overload taking the record by ref fills it
 * from the settings, and the overload taking it by value pushes its values into the settings and
 * the window. Loading moves itself onto the main form's UI thread and writes the settings under a
 * lock on the settings object, while saving reads them on the calling thread without that lock.
 * Enum-typed settings travel as ints in the record and are cast back on load.
 */
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using System.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    public class GaldaRioHelper
    {
        /// <summary>
        /// Save direction: fills the caller's record from the current settings and window geometry;
        /// the two constructors differ only by the ref modifier, so callers choose the direction by
        /// whether they pass the record by ref.
        /// </summary>
        public GaldaRioHelper(ref GaldaRioSerializable generatorCtrlSerialize, GaldaRioSettings settings)
        {
            AssignSettingsToValues(settings, ref generatorCtrlSerialize);
        }

        /// <summary>
        /// Load direction: when called off the UI thread the copy is only queued, so the settings
        /// and window may not be updated yet when this constructor returns.
        /// </summary>
        public GaldaRioHelper(GaldaRioSerializable generatorCtrlDeserialize, GaldaRioSettings settings)
        {
            AssignValuesToSettings(settings, generatorCtrlDeserialize);
        }

        /// <summary>
        /// Signature matches AssignValuesToSettings so the method can be queued again on the UI
        /// thread through BeginInvoke.
        /// </summary>
        delegate void MethodInvoker_AssignValuesToSettings(GaldaRioSettings settings, GaldaRioSerializable generatorCtrlDeserialize);

        public void AssignValuesToSettings(GaldaRioSettings settings, GaldaRioSerializable generatorCtrlDeserialize)
        {
            // Off the UI thread the call is posted to the form's thread with the same arguments
            // and this call returns at once; BeginInvoke does not wait, so no exception from the
            // queued copy reaches this caller.
            if (((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).InvokeRequired)
            {
                GaldaRioModuleForm frm = (GaldaRioModuleForm)GaldaRio.GetApp().MainForm;
                frm.BeginInvoke(new MethodInvoker_AssignValuesToSettings(this.AssignValuesToSettings),
                    new object[] { settings, generatorCtrlDeserialize });
                return;
            }
            
            GaldaRioModuleForm mainForm = (GaldaRioModuleForm)GaldaRio.GetApp().MainForm;
            // Window geometry is applied before the lock and outside it; only the settings writes
            // below are guarded.
            mainForm.Location = generatorCtrlDeserialize.WindowLocation;
            mainForm.Size = generatorCtrlDeserialize.WindowSize;

            lock (settings)
            {
                // Ints written by AssignSettingsToValues are cast back to their enum types here; a
                // stored number outside an enum's defined values still passes through as that
                // enum.
                settings["GeneratorCtrlType"].Value = (LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl.FunctionType)(generatorCtrlDeserialize.GeneratorCtrlType);
                // StartStop is always reset to NONE whatever the record holds, even though the
                // save path writes it into the record.
                settings["StartStop"].Value = StartStopStatus.NONE;
                settings["NominalVoltage"].Value = generatorCtrlDeserialize.NominalVoltage;
                settings["LiveBusVoltageThreshold"].Value = generatorCtrlDeserialize.LiveBusVoltageThreshold;
                settings["VoltageDifference"].Value = generatorCtrlDeserialize.VoltageDifference;
                settings["FrequencyDifference"].Value = generatorCtrlDeserialize.FrequencyDifference;
                settings["PhaseDifference"].Value = generatorCtrlDeserialize.PhaseDifference;
                settings["CBOperateTime"].Value = generatorCtrlDeserialize.CBOperateTime;
                settings["RelayOutput"].Value = (LVEmsGeneratorCtrl.RelayOutputEnum)(generatorCtrlDeserialize.RelayOutput);
                settings["DeadBusVoltageThreshold"].Value = generatorCtrlDeserialize.DeadBusVoltageThreshold;
                settings["DeadTime"].Value = generatorCtrlDeserialize.DeadTime;
                settings["GeneratorVoltageCommand"].Value = generatorCtrlDeserialize.GeneratorVoltageCommand;
                settings["VoltageDroop"].Value = generatorCtrlDeserialize.VoltageDroop;
                settings["ControlMode"].Value = (LVEmsGeneratorCtrl.ControlModeEnum)(generatorCtrlDeserialize.ControlMode);
                settings["FiringAngle"].Value = generatorCtrlDeserialize.FiringAngle;
                settings["MinFiringAngleLimit"].Value = generatorCtrlDeserialize.MinFiringAngleLimit;
                settings["MaxFiringAngleLimit"].Value = generatorCtrlDeserialize.MaxFiringAngleLimit;
                settings["VoltageKp"].Value = generatorCtrlDeserialize.VoltageKp;
                settings["VoltageKi"].Value = generatorCtrlDeserialize.VoltageKi;
                settings["SpeedCommand"].Value = generatorCtrlDeserialize.SpeedCommand;
                settings["SpeedDroop"].Value = generatorCtrlDeserialize.SpeedDroop;
                settings["Acceleration"].Value = generatorCtrlDeserialize.Acceleration;
                settings["Kp"].Value = generatorCtrlDeserialize.Kp;
                settings["Kd"].Value = generatorCtrlDeserialize.Kd;
            }
        }

        public void AssignSettingsToValues(GaldaRioSettings settings, ref GaldaRioSerializable generatorCtrlSerialize)
        {      
            GaldaRioModuleForm mainForm = (GaldaRioModuleForm)GaldaRio.GetApp().MainForm;
            
            // These unboxing casts need each setting to hold exactly the boxed type: enum settings
            // unbox to int only if their underlying type is int, and each float cast throws
            // InvalidCastException if the stored value is, for example, a boxed double.
            generatorCtrlSerialize.GeneratorCtrlType = (int)settings["GeneratorCtrlType"].Value;
            generatorCtrlSerialize.StartStop = (int)settings["StartStop"].Value;
            generatorCtrlSerialize.NominalVoltage = (float)settings["NominalVoltage"].Value;
            generatorCtrlSerialize.LiveBusVoltageThreshold = (float)settings["LiveBusVoltageThreshold"].Value;
            generatorCtrlSerialize.VoltageDifference = (float)settings["VoltageDifference"].Value;
            generatorCtrlSerialize.FrequencyDifference = (float)settings["FrequencyDifference"].Value;
            generatorCtrlSerialize.PhaseDifference = (float)settings["PhaseDifference"].Value;
            generatorCtrlSerialize.CBOperateTime = (float)settings["CBOperateTime"].Value;
            generatorCtrlSerialize.RelayOutput = (int)settings["RelayOutput"].Value;
            generatorCtrlSerialize.DeadBusVoltageThreshold = (float)settings["DeadBusVoltageThreshold"].Value;
            generatorCtrlSerialize.DeadTime = (float)settings["DeadTime"].Value;
            generatorCtrlSerialize.GeneratorVoltageCommand = (float)settings["GeneratorVoltageCommand"].Value;
            generatorCtrlSerialize.VoltageDroop = (float)settings["VoltageDroop"].Value;
            generatorCtrlSerialize.ControlMode = (int)settings["ControlMode"].Value;
            generatorCtrlSerialize.FiringAngle = (float)settings["FiringAngle"].Value;
            generatorCtrlSerialize.MinFiringAngleLimit = (float)settings["MinFiringAngleLimit"].Value;
            generatorCtrlSerialize.MaxFiringAngleLimit = (float)settings["MaxFiringAngleLimit"].Value;
            generatorCtrlSerialize.VoltageKp = (float)settings["VoltageKp"].Value;
            generatorCtrlSerialize.VoltageKi = (float)settings["VoltageKi"].Value;
            generatorCtrlSerialize.SpeedCommand = (float)settings["SpeedCommand"].Value;
            generatorCtrlSerialize.SpeedDroop = (float)settings["SpeedDroop"].Value;
            generatorCtrlSerialize.Acceleration = (float)settings["Acceleration"].Value;
            generatorCtrlSerialize.Kp = (float)settings["Kp"].Value;
            generatorCtrlSerialize.Kd = (float)settings["Kd"].Value;
            // Geometry is read from the main form on the calling thread, unlike the load path,
            // which switches to the UI thread first.
            generatorCtrlSerialize.WindowLocation = mainForm.Location;
            generatorCtrlSerialize.WindowSize = mainForm.Size;
        }
    }
}
