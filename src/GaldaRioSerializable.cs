using System;
using System.Drawing;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Saved state of the instrument: the generator-control settings and the main window's place.
    /// GaldaRioHelper fills it from the settings and restores the settings from it; it crosses
    /// remoting with the SavingState event and the host's GetSettings/SetSettings calls.
    /// Enumerated settings are kept as their int values.
    /// </summary>
    [Serializable]
    public class GaldaRioSerializable : IEmsSerializable
    {
        #region Function Selection
        /// <summary>
        /// Function type (LVEmsGeneratorCtrl.FunctionType as int).
        /// </summary>
        public int GeneratorCtrlType;

        /// <summary>
        /// Start/stop state (StartStopStatus as int); saved but not restored.
        /// </summary>
        public int StartStop;
        #endregion

        #region Function Settings
        public float NominalVoltage;
        public float LiveBusVoltageThreshold;
        public float VoltageDifference;
        public float FrequencyDifference;
        public float PhaseDifference;
        public float CBOperateTime;

        /// <summary>
        /// Relay output (LVEmsGeneratorCtrl.RelayOutputEnum as int).
        /// </summary>
        public int RelayOutput;

        public float DeadBusVoltageThreshold;
        public float DeadTime;
        public float GeneratorVoltageCommand;
        public float VoltageDroop;

        /// <summary>
        /// Control mode (LVEmsGeneratorCtrl.ControlModeEnum as int).
        /// </summary>
        public int ControlMode;

        public float FiringAngle;
        public float MinFiringAngleLimit;
        public float MaxFiringAngleLimit;
        public float VoltageKp;
        public float VoltageKi;
        public float SpeedCommand;
        public float SpeedDroop;
        public float Acceleration;
        public float Kp;
        public float Kd;
        #endregion

        #region Window
        /// <summary>
        /// Location of the main form.
        /// </summary>
        public Point WindowLocation;

        /// <summary>
        /// Size of the main form.
        /// </summary>
        public Size WindowSize;
        #endregion

        #region Constructor
        /// <summary>
        /// Empty record, filled by GaldaRioHelper or by deserialization.
        /// </summary>
        public GaldaRioSerializable()
        {
        }
        #endregion
    }
}
