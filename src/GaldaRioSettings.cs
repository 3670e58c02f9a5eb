/*
 * Holds the editable parameters of the generator-control function and forwards each change to the
 * acquisition controller of one 9063 module, chosen by module9063Index. The constructor subscribes
 * every parameter to OnSettingsChanged, which first calls WriteSetting with the parameter's name
 * and then adjusts the interface: read-only flags, visibility through UpdateInterface, the linked
 * firing-angle limits and the knob on the module form. WriteSetting maps each name to one
 * controller call and scales the two droops with the AC network that SetACNetwork stored. Choosing
 * a function type starts a one-second timer whose handler checks the controller's input ranges on
 * every tick. While those ranges do not fit the function, the handler locks the start/stop
 * control, and after a function or view change it requests a range update once. SetPackages fills
 * the list of function types the user may choose.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using System.Globalization;
using System.Threading;
using EmsNetwork = RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal.ACNetwork;

namespace RaltaLia.Instruments.GaldaRio
{
	/// <summary>
	/// Settings of the generator control instrument.
	/// </summary>
	public class GaldaRioSettings : Setting
	{
		#region Attributes
		/// <summary>
		/// Order of the Function Selection parameter on the interface.
		/// </summary>
		public const int FunctionSelectionOrder = 5;

		/// <summary>
		/// Order of the Function Settings parameters on the interface.
		/// </summary>
		public const int FunctionSettingsOrder = 4;

		/// <summary>
		/// Order of the Synchro Check Relay parameters on the interface.
		/// </summary>
		public const int SynchroCheckRelayOrder = 3;

		/// <summary>
		/// Order of the Speed Governor (Overspeed Trip) parameters on the interface.
		/// </summary>
		public const int SpeedGovernorOrder = 2;

		/// <summary>
		/// Order of the Automatic Voltage Regulator (Overvoltage Trip)
		/// parameters on the interface.
		/// </summary>
		public const int AutomaticVoltageRegulatorOrder = 1;

		/// <summary>
		/// Storage of  module's type.
		/// </summary>
		private FunctionType generatorCtrlType = FunctionType.AVRSM;

		/// <summary>
		/// Storage of start stop button status.
		/// </summary>
		private StartStopStatus startStop = StartStopStatus.Stop;

		/// <summary>
		/// Nominal Voltage.
		/// </summary>
		private float nominalVoltage = 208;

		/// <summary>
		/// Storage of relay output of the module.
		/// </summary>
		private RelayOutputEnum relayOutput = RelayOutputEnum.CB1OperateRelay;

		/// <summary>
		/// Storage of timer checking for valid range.
		/// </summary>
		private System.Timers.Timer rangeTimer = null;

		private float liveBusVoltageThreshold = 90;	// Live Bus Voltage Threshold
		private float voltageDifference = 5;		// Default (V)
		private float frequencyDifference = 0.2f;	// Default (Hz)
		private float phaseDifference = 20;			// Default (degree)
		private float cbOperateTime = 0.05f;				// Default (s)
		private float deadBusVoltageThreshold = 10;	// Default (V)
		private float deadTime = 1;					// Default (s)
		private float generatorVoltageCommand = 208;// Default (V)
		private float voltageDroop = 5;				// Default (%)
		private ControlModeEnum controlMode = ControlModeEnum.Automatic;	// Manual or Automatic
		private float firingAngle = 120;			// used in Manual mode (degree)
		private float minFiringAngleLimit = 40;		// used in Automatic mode (degree)
		private float maxFiringAngleLimit = 120;	// used in Automatic mode (degree)
		private float voltageKp = 5;				// voltage kp from PID
		private float voltageKi = 20;				// voltage ki from PID
		private float speedCommand = 1800;			// Default (rpm)
		private float speedDroop = 5;				// Default (%)
		private float acceleration = 30;			// acceleration of generator (rpm/s)
		private float kp = 20;						// speed Kp from PD
		private float kd = 40;						// speed Kd from PD

		/// <summary>
		/// Indicates that the function has changed.
		/// </summary>
		private bool fctChanged = false;

		/// <summary>
		/// Network set by SetACNetwork. WriteSetting reads it to scale both droops and to pick the
		/// AVRSM metering base frequency. Until SetACNetwork runs, it holds the enum's zero value.
		/// </summary>
		private EmsNetwork acNetwork;
		/// <summary>
		/// Index passed to GetMultiInstanceOf to reach this module's controller, and compared by
		/// SetDAIOpened.
		/// </summary>
		private int module9063Index = 0;
		/// <summary>
		/// True only while the opened DAI is this module's. It decides whether a range update needs
		/// the user's consent first.
		/// </summary>
		private bool daiOpened = false;
		/// <summary>
		/// Selects which input-range rules OnTimerRange applies. It is written only through the
		/// ScadaView setter.
		/// </summary>
		private bool scadaView = false;

		/// <summary>
		/// Local enumeration defining the Control Output Network Frequency
		/// </summary>
		public enum ACNetwork
		{
			/// <summary>
			/// Network with a frequency of 60 Hz.
			/// </summary>
			Net_60Hz = 0,							
			/// <summary>
			/// Network with a frequency of 50 Hz.
			/// </summary>
			Net_50Hz = 1,							
		}

		/// <summary>
		/// Local enumeration defining the Output Frequency
		/// </summary>
		public enum OutputFrequencyEnum
		{
			/// <summary>
			/// Voltage frequency is set to 50 Hz.
			/// </summary>
			[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
				 "Freq50")]
			Freq50 = 50,							
			/// <summary>
			/// Voltage frequency is set to 60 Hz.
			/// </summary>
			[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
				 "Freq60")]
			Freq60 = 60,							
		}

		#endregion Attributes

		/// <summary>
		/// ctor
		/// </summary>
		public GaldaRioSettings()
		{
			// Every parameter routes its change to the same handler, which writes it to the
			// controller under its property name. A new parameter therefore needs both a
			// subscription here and a matching case in WriteSetting, or its changes reach no
			// controller.
			this["GeneratorCtrlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["NominalVoltage"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["LiveBusVoltageThreshold"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["VoltageDifference"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["FrequencyDifference"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["PhaseDifference"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["CBOperateTime"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["RelayOutput"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["DeadBusVoltageThreshold"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["DeadTime"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["GeneratorVoltageCommand"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["VoltageDroop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["ControlMode"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["FiringAngle"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["MinFiringAngleLimit"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["MaxFiringAngleLimit"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["VoltageKp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["VoltageKi"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["SpeedCommand"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["SpeedDroop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["Acceleration"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["Kp"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
			this["Kd"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

			// Timer for checking bad values
			rangeTimer = new System.Timers.Timer();
			// The handler is attached here, but the timer is first started when the function type
			// changes in OnSettingsChanged.
			rangeTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTimerRange);
			// One range check per second, in milliseconds.
			rangeTimer.Interval = 1000;
		}

		#region Function Selection Settings

		/// <summary>
		/// Gets or sets the type of generator control.
		/// </summary>
		/// <value>The type of generator control (AVRSM, SG or OTF).</value>
		[Localizable(true)]
		[Browsable(true)]
		[DefaultValue(FunctionType.AVRSM)]
		[ReadOnly(false)]
		[TypeConverter(typeof(EnumerationConverter))]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			FunctionSelectionOrder, "FunctionSelection", "LKEY_123", "" )]
		public FunctionType GeneratorCtrlType
		{
			get
			{
				// UpdateInterface switches on this field, while WriteSetting and OnTimerRange read
				// the type through this["GeneratorCtrlType"].Value.
				return generatorCtrlType;
			}
			set
			{
				generatorCtrlType = value;
			}
		}
		#endregion Function Selection Settings

		#region Function Settings

		#region NominalVoltage

		/// <summary>
		/// Gets or sets the Nominal Voltage of the generator.
		/// </summary>
		/// <value>The Nominal Voltage of the generator (in V).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(208f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(10f, 1f)]
		[Validation( typeof( float ), 200f, 430f, "0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			FunctionSettingsOrder, "FunctionSettings", "NominalVoltage", "" )]
		public float NominalVoltage
		{
			// SetACNetwork replaces these limits per network. For example, it sets 180–240 V with
			// 208 V at Net_60Hz, 330–440 V with 380 V at Net_50Hz and Net_60HzB, and 360–480 V
			// with 415 V at Net_50HzB.
			get
			{
				return nominalVoltage;
			}
			set
			{
				nominalVoltage = value;
			}
		}
		#endregion NominalVoltage

		#region StartStop

		/// <summary>
		/// Gets or sets the state of start/stop button.
		/// </summary>
		/// <value>The state of start/stop button (Start or Stop).</value>
		[Localizable(true)]
		[TypeConverter(typeof(EnumerationConverter))]
		[Browsable(true)]
		[DefaultValue(StartStopStatus.Stop)]
		[ReadOnly(false)]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			FunctionSettingsOrder, "FunctionSettings", "LKEY_129", "" )]
		public StartStopStatus StartStop
		{
			get
			{
				return startStop;
			}
			// OnTimerRange forces this to Stop and makes it read-only while the input ranges do
			// not fit the function, and a change of function type also forces Stop. Start makes
			// ControlMode read-only until Stop.
			set
			{
				startStop = value;
			}
		}
		#endregion StartStop

		#region LiveBusVoltageThreshold

		/// <summary>
		/// Gets or sets the Live Bus Voltage Threshold.
		/// </summary>
		/// <value>The Live Bus Voltage Threshold (in percentage).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(90f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(5f, 1f)]
		[Validation( typeof( float ), 50f, 100f, "0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "LiveBusVoltageThreshold", "" )]
		public float LiveBusVoltageThreshold
		{
			get
			{
				return liveBusVoltageThreshold;
			}
			set
			{
				// Sent to the controller as the plain percentage, without scaling.
				liveBusVoltageThreshold = value;
			}
		}
		#endregion LiveBusVoltageThreshold

		#region VoltageDifference

		/// <summary>
		/// Gets or sets the Voltage Difference.
		/// </summary>
		/// <value>The Voltage Difference (in V).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(5f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 2f, 40f, "0.0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "VoltageDifference", "" )]
		public float VoltageDifference
		{
			get
			{
				return voltageDifference;
			}
			set
			{
				voltageDifference = value;
			}
		}
		#endregion VoltageDifference

		#region FrequencyDifference

		/// <summary>
		/// Gets or sets the Frequency Difference.
		/// </summary>
		/// <value>The Frequency Difference (in Hz).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(0.2f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(0.1f, 0.01f)]
		[Validation( typeof( float ), 0.02f, 2f, "0.00", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "FrequencyDifference", "" )]
		public float FrequencyDifference
		{
			get
			{
				return frequencyDifference;
			}
			set
			{
				frequencyDifference = value;
			}
		}
		#endregion FrequencyDifference

		#region PhaseDifference

		/// <summary>
		/// Gets or sets the Phase Difference.
		/// </summary>
		/// <value>The Phase Difference (in degree).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(20f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(10f, 1f)]
		[Validation( typeof( float ), 5f, 50f, "0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "PhaseDifference", "" )]
		public float PhaseDifference
		{
			get
			{
				return phaseDifference;
			}
			set
			{
				phaseDifference = value;
			}
		}
		#endregion PhaseDifference

		#region CBOperateTime

		/// <summary>
		/// Gets or sets the CB Operate Time.
		/// </summary>
		/// <value>The CB Operate Time (in seconds).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(0.05f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(0.1f, 0.01f)]
		[Validation( typeof( float ), 0.05f, 0.25f, "0.00", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "CBOperateTime", "" )]
		public float CBOperateTime
		{
			get
			{
				return cbOperateTime;
			}
			set
			{
				// Sent in seconds as entered. The attribute range keeps it between 0.05 and 0.25.
				cbOperateTime = value;
			}
		}
		#endregion CBOperateTime

		#region RelayOutput

		/// <summary>
		/// Gets or sets the Relay Output.
		/// </summary>
		/// <value>The Relay Output.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(RelayOutputEnum.CB1OperateRelay)]
		[ReadOnly(false)]
		[TypeConverter(typeof(EnumerationConverter))]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "RelayOutput", "" )]
		public RelayOutputEnum RelayOutput
		{
			get
			{
				return relayOutput;
			}
			set
			{
				// Passed to the controller as the enumeration value itself.
				relayOutput = value;
			}
		}
		#endregion RelayOutput

		#region DeadBusVoltageThreshold

		/// <summary>
		/// Gets or sets the Dead Bus Voltage Threshold.
		/// </summary>
		/// <value>The Dead Bus Voltage Threshold (%).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(10f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(5f, 1.0f)]
		[Validation( typeof( float ), 10f, 80f, "0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "DeadBusVoltageThreshold", "" )]
		public float DeadBusVoltageThreshold
		{
			get
			{
				return deadBusVoltageThreshold;
			}
			set
			{
				deadBusVoltageThreshold = value;
			}
		}
		#endregion DeadBusVoltageThreshold

		#region DeadTime

		/// <summary>
		/// Gets or sets the Dead Time.
		/// </summary>
		/// <value>The Dead Time (in second).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(1f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0.1f, 20f, "0.0", false )]
		[Translation( "RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SynchroCheckRelayOrder, "SynchroCheckRelay", "DeadTime", "" )]
		public float DeadTime
		{
			get
			{
				return deadTime;
			}
			set
			{
				deadTime = value;
			}
		}
		#endregion DeadTime

		#region GeneratorVoltageCommand

		/// <summary>
		/// Gets or sets the Generator Voltage Command.
		/// </summary>
		/// <value>The Generator Voltage Command (in V).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(208f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 430f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "GeneratorVoltageCommand", "" )]
		public float GeneratorVoltageCommand
		{
			// SetACNetwork moves the top limit to 240 V at Net_60Hz, 440 V at Net_50Hz and
			// Net_60HzB, and 480 V at Net_50HzB. It resets the value to the matching nominal
			// voltage.
			get
			{
				return generatorVoltageCommand;
			}
			set
			{
				generatorVoltageCommand = value;
			}
		}
		#endregion GeneratorVoltageCommand

		#region VoltageDroop

		/// <summary>
		/// Gets or sets the Voltage Droop.
		/// </summary>
		/// <value>The Voltage Droop (in %).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(5f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 10f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "VoltageDroop", "" )]
		public float VoltageDroop
		{
			// Stored and shown as a percentage. WriteSetting converts it with the network's
			// voltage, so the same 5 % is sent as a different number on each network.
			get
			{
				return voltageDroop;
			}
			set
			{
				voltageDroop = value;
			}
		}
		#endregion VoltageDroop

		#region ControlMode

		/// <summary>
		/// Gets or sets the Control Mode.
		/// </summary>
		/// <value>The Control Mode.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(ControlModeEnum.Automatic)]
		[ReadOnly(false)]
		[TypeConverter(typeof(EnumerationConverter))]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "ControlMode", "" )]
		public ControlModeEnum ControlMode
		{
			// Manual shows FiringAngle and the first knob. Automatic shows the two firing-angle
			// limits instead and hides the knob.
			get
			{
				return controlMode;
			}
			set
			{
				controlMode = value;
			}
		}
		#endregion ControlMode

		#region FiringAngle

		/// <summary>
		/// Gets or sets the Firing Angle.
		/// </summary>
		/// <value>The Firing Angle (in degree).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(120f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(10f, 1f)]
		[Validation( typeof( float ), 40f, 120f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "FiringAngle", "" )]
		public float FiringAngle
		{
			get
			{
				return firingAngle;
			}
			set
			{
				// Used only in Manual mode, and it also drives the first knob's position.
				firingAngle = value;
			}
		}
		#endregion FiringAngle
		
		#region MinFiringAngleLimit

		/// <summary>
		/// Gets or sets the Min Firing Angle Limit.
		/// </summary>
		/// <value>The Min Firing Angle Limit (in degree).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(40f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(5f, 1f)]
		[Validation( typeof( float ), 40f, 120f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "MinFiringAngleLimit", "" )]
		public float MinFiringAngleLimit
		{
			get
			{
				return minFiringAngleLimit;
			}
			set
			{
				// Visible only in Automatic mode. Its value becomes the lower limit of
				// MaxFiringAngleLimit.
				minFiringAngleLimit = value;
			}
		}
		#endregion MinFiringAngleLimit

		#region MaxFiringAngleLimit

		/// <summary>
		/// Gets or sets the Max Firing Angle Limit.
		/// </summary>
		/// <value>The Max Firing Angle Limit (in degree).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(120f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(5f, 1f)]
		[Validation( typeof( float ), 40f, 120f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "MaxFiringAngleLimit", "" )]
		public float MaxFiringAngleLimit
		{
			get
			{
				return maxFiringAngleLimit;
			}
			set
			{
				// Visible only in Automatic mode. Its value becomes the upper limit of
				// MinFiringAngleLimit.
				maxFiringAngleLimit = value;
			}
		}

		#endregion MaxFiringAngleLimit

		#region VoltageKp

		/// <summary>
		/// Gets or sets the voltage Kp.
		/// </summary>
		/// <value>The voltage Kp.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(5f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 100f, "0.00", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "VoltageKp", "" )]
		public float VoltageKp
		{
			get
			{
				return voltageKp;
			}
			set
			{
				// Gain of the voltage loop, sent as entered.
				voltageKp = value;
			}
		}
		#endregion VoltageKp

		#region VoltageKi

		/// <summary>
		/// Gets or sets the voltage Ki.
		/// </summary>
		/// <value>The voltage Ki.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(20f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 200f, "0.00", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			AutomaticVoltageRegulatorOrder, "AutomaticVoltageRegulator", "VoltageKi", "" )]
		public float VoltageKi
		{
			get
			{
				return voltageKi;
			}
			set
			{
				// Gain of the voltage loop, sent as entered.
				voltageKi = value;
			}
		}
		#endregion VoltageKi
		
		#region SpeedCommand

		/// <summary>
		/// Gets or sets the Speed Command.
		/// </summary>
		/// <value>The Speed Command (in rpm).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(1800f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(10f, 1f)]
		[Validation( typeof( float ), 0f, 2000f, "0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SpeedGovernorOrder, "SpeedGovernor", "SpeedCommand", "" )]
		public float SpeedCommand
		{
			get
			{
				return speedCommand;
			}
			set
			{
				// SetACNetwork resets this to 1800 rpm with a 2000 rpm top limit at Net_60Hz and
				// Net_60HzB. At the 50 Hz networks it resets it to 1500 rpm with a 1700 rpm top
				// limit.
				speedCommand = value;
			}
		}
		#endregion SpeedCommand

		#region SpeedDroop

		/// <summary>
		/// Gets or sets the Speed Droop.
		/// </summary>
		/// <value>The Speed Droop (in %).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(5f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 10f, "0.0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SpeedGovernorOrder, "SpeedGovernor", "SpeedDroop", "" )]
		public float SpeedDroop
		{
			get
			{
				return speedDroop;
			}
			set
			{
				// A percentage that WriteSetting turns into rpm. For example, 5 % becomes 90 rpm
				// on the 60 Hz networks and 75 rpm on the 50 Hz ones.
				speedDroop = value;
			}
		}
		#endregion SpeedDroop

		#region Acceleration

		/// <summary>
		/// Gets or sets the Acceleration.
		/// </summary>
		/// <value>The Acceleration (in rpm/s).</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(30f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 1f)]
		[Validation( typeof( float ), 10f, 100f, "0", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SpeedGovernorOrder, "SpeedGovernor", "Acceleration", "" )]
		public float Acceleration
		{
			get
			{
				return acceleration;
			}
			set
			{
				// Sent in rpm/s as entered.
				acceleration = value;
			}
		}
		#endregion Acceleration

		#region Kp

		/// <summary>
		/// Gets or sets the Kp.
		/// </summary>
		/// <value>The Kp.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(20f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 100f, "0.00", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SpeedGovernorOrder, "SpeedGovernor", "Kp", "" )]
		public float Kp
		{
			get
			{
				return kp;
			}
			set
			{
				// Speed-loop gain, separate from VoltageKp, sent as entered.
				kp = value;
			}
		}
		#endregion Kp
		
		#region Kd

		/// <summary>
		/// Gets or sets the Kd.
		/// </summary>
		/// <value>The Kd.</value>
		[Localizable(true)]
		[Browsable( true )]
		[DefaultValue(40f)]
		[ReadOnly(false)]
		[TypeConverter(typeof(FloatTypeConverter))]
		[Step(1f, 0.1f)]
		[Validation( typeof( float ), 0f, 100f, "0.00", false )]
		[Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
			SpeedGovernorOrder, "SpeedGovernor", "Kd", "" )]
		public float Kd
		{
			get
			{
				return kd;
			}
			set
			{
				// Speed-loop gain, sent as entered.
				kd = value;
			}
		}
		#endregion Kd

		#endregion Function Settings

		#region Setting code
		/// <summary>
		/// Sets whether the function has changed.
		/// </summary>
		public bool FctChanged
		{
			set
			{
				// Setting this to true lets the next tick that finds a range mismatch request a
				// range update. OnTimerRange clears the flag on every tick.
				fctChanged = value;
			}
		}

		/// <summary>
		/// Method to send a setting to the DLL
		/// </summary>
		/// <param name="name">Name of the setting to send.</param>
		public override void WriteSetting( string name )
		{
			// The module, form and controller are looked up on every call. The write therefore
			// goes to the controller at whatever module9063Index holds at that moment.
			GaldaRioModule module = GaldaRio.GetApp().Module;
			GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);
			IFactory factory = module.AcqFactory;
			IEmsDaiController controller = 
				(IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);
			
			ErrorType error = ErrorType.Ok;

			// A name with no case below makes no controller call.
			switch(name)
			{
				#region Function Selection

				case "GeneratorCtrlType":
					// The type is read from the setting's boxed value, not from the
					// generatorCtrlType field.
					controller.SetGeneratorCtrlType((FunctionType)this["GeneratorCtrlType"].Value);
	
					break;
				#endregion Function Selection

				#region Function Settings

				#region StartStop

				case "StartStop":
					// Start powers the function on and Stop powers it off. The two refreshes below
					// follow only the Stop case.
					controller.SetGeneratorCtrlPower( (StartStopStatus)this["StartStop"].Value == StartStopStatus.Start );

					// Must refresh after stoping
					if( (StartStopStatus)this["StartStop"].Value == StartStopStatus.Stop )
					{
						controller.RefreshGeneratorCtrl(PoolAdding.KnobRefresh);
						controller.RefreshGeneratorCtrl(PoolAdding.NoPoolRefresh);
					}
					break;
				#endregion StartStop

				#region NominalVoltage

				case "NominalVoltage":
					controller.SetGeneratorCtrlNominalVoltage( (float)this["NominalVoltage"].Value );
					break;
				#endregion NominalVoltage

				#region LiveBusVoltageThreshold

				case "LiveBusVoltageThreshold":
					controller.SetGeneratorCtrlLiveBusVoltageThreshold( (float)this["LiveBusVoltageThreshold"].Value );
					break;
				#endregion LiveBusVoltageThreshold

				#region VoltageDifference

				case "VoltageDifference":
					controller.SetGeneratorCtrlVoltageDifference( (float)this["VoltageDifference"].Value );
					break;
				#endregion VoltageDifference

				#region FrequencyDifference

				case "FrequencyDifference":
					controller.SetGeneratorCtrlFrequencyDifference( (float)this["FrequencyDifference"].Value );
					break;
				#endregion FrequencyDifference

				#region PhaseDifference

				case "PhaseDifference":
					controller.SetGeneratorCtrlPhaseDifference( (float)this["PhaseDifference"].Value );
					break;
				#endregion PhaseDifference

				#region CBOperateTime

				case "CBOperateTime":
					controller.SetGeneratorCtrlCBOperateTime( (float)this["CBOperateTime"].Value );
					break;
				#endregion CBOperateTime

				#region RelayOutput

				case "RelayOutput":
					controller.SetGeneratorCtrlRelayOutput( (RelayOutputEnum)this["RelayOutput"].Value );
					break;
				#endregion RelayOutput

				#region DeadBusVoltageThreshold

				case "DeadBusVoltageThreshold":
					controller.SetGeneratorCtrlDeadBusVoltageThreshold( (float)this["DeadBusVoltageThreshold"].Value );
					break;
				#endregion DeadBusVoltageThreshold

				#region DeadTime

				case "DeadTime":
					controller.SetGeneratorCtrlDeadTime( (float)this["DeadTime"].Value );
					break;

				#endregion DeadTime

				#region GeneratorVoltageCommand

				case "GeneratorVoltageCommand":
					controller.SetGeneratorCtrlGeneratorVoltageCommand( (float)this["GeneratorVoltageCommand"].Value );
					break;
				#endregion GeneratorVoltageCommand

				#region VoltageDroop

				case "VoltageDroop":
					// Converts the percentage with the current network's voltage. A network
					// outside these cases sends nothing. At Net_60Hz, 5 % gives 5 × 208 / 100 =
					// 10.4 V, and 10.4 × 32767 / 800 ≈ 426 is sent.
					switch( acNetwork )
					{
						// show % for voltage droop, we should send the bit value
						case EmsNetwork.Net_60Hz:
							// For example, 1% droop means 2.08V voltage droop from 208V generator voltage command. 
							controller.SetGeneratorCtrlVoltageDroop( 
								(float)this["VoltageDroop"].Value *
								208f/100f*32767f/800f);
							break;

						// Net_60HzB shares the 380 V factor of Net_50Hz here, while SpeedDroop
						// treats it as a 60 Hz network. This matches the 380 V and 1800 rpm
						// defaults that SetACNetwork gives it. For example, 5 % gives 19 V, which
						// becomes about 778.
						case EmsNetwork.Net_50Hz:
						case EmsNetwork.Net_60HzB:
							// For example, 1% droop means 3.8V voltage droop from 380V generator voltage command. 
							controller.SetGeneratorCtrlVoltageDroop(
								(float)this["VoltageDroop"].Value * 
								380f/100f*32767f/800f);
							break;

						// For example, 5 % gives 5 × 415 / 100 = 20.75 V, which becomes about 850
						// after the same scaling.
						case EmsNetwork.Net_50HzB:
							// For example, 1% droop means 4.15V voltage droop from 415V generator voltage command. 
							controller.SetGeneratorCtrlVoltageDroop(
								(float)this["VoltageDroop"].Value * 
								415f/100f*32767f/800f);
							break;
					}
					break;
				#endregion VoltageDroop

				#region ControlMode

				case "ControlMode":
					controller.SetGeneratorCtrlControlMode( (ControlModeEnum)this["ControlMode"].Value );
					break;
				#endregion ControlMode

				#region FiringAngle

				case "FiringAngle":
					controller.SetGeneratorCtrlFiringAngle( (float)this["FiringAngle"].Value );
					break;
				#endregion FiringAngle

				#region MinFiringAngleLimit

				case "MinFiringAngleLimit":
					controller.SetGeneratorCtrlMinFiringAngleLimit( (float)this["MinFiringAngleLimit"].Value );
					break;
				#endregion MinFiringAngleLimit

				#region MaxFiringAngleLimit

				case "MaxFiringAngleLimit":
					controller.SetGeneratorCtrlMaxFiringAngleLimit( (float)this["MaxFiringAngleLimit"].Value );
					break;
				#endregion MaxFiringAngleLimit
				#region VoltageKp

				case "VoltageKp":
					controller.SetGeneratorCtrlVoltageKp( (float)this["VoltageKp"].Value );
					break;
				#endregion VoltageKp
				#region VoltageKi

				case "VoltageKi":
					controller.SetGeneratorCtrlVoltageKi( (float)this["VoltageKi"].Value );
					break;
				#endregion VoltageKi
				#region SpeedCommand

				case "SpeedCommand":
					controller.SetGeneratorCtrlSpeedCommand( (float)this["SpeedCommand"].Value );
					break;
				#endregion SpeedCommand
				#region SpeedDroop

				case "SpeedDroop":
					// The percentage becomes rpm against 1800 rpm on the 60 Hz networks and 1500
					// rpm on the 50 Hz ones. A network outside these cases sends nothing.
					switch( acNetwork )
					{
						// For example, 3% droop means 54 rpm droop. 
						// This droop can have values of 0 rpm to 180 rpm and be sent to the 9063 module 
						// as is in rpm
						case EmsNetwork.Net_60Hz:
						case EmsNetwork.Net_60HzB:
							controller.SetGeneratorCtrlSpeedDroop(
								(float)this["SpeedDroop"].Value*1800f/100f);
							break;

						// For example, 3% droop means 45 rpm droop. 
						// This droop can have values of 0 rpm to 150 rpm and be sent to the 9063 module 
						// as is in rpm
						case EmsNetwork.Net_50Hz:
						case EmsNetwork.Net_50HzB:
							controller.SetGeneratorCtrlSpeedDroop(
								(float)this["SpeedDroop"].Value*1500f/100f);
							break;
					}
					break;
				#endregion SpeedDroop
				#region Acceleration

				case "Acceleration":
					controller.SetGeneratorCtrlAcceleration( (float)this["Acceleration"].Value );
					break;
				#endregion Acceleration
				#region Kp

				case "Kp":					
					controller.SetGeneratorCtrlKp( (float)this["Kp"].Value );
					break;
				#endregion Kp
				#region Kd

				case "Kd":
					controller.SetGeneratorCtrlKd( (float)this["Kd"].Value );
					break;
				#endregion Kd

				#endregion Function Settings
				#region Refresh

				// Issues only the knob refresh. Stopping the function adds a no-pool refresh as
				// well.
				case "Refresh":
					controller.RefreshGeneratorCtrl(PoolAdding.KnobRefresh);

					break;
				#endregion Refresh 
				#region Refresh SCADA Meters

				case "RefreshScadaMeters":
					// Each function type assigns inputs to metering channels 0, 1 and 2. Each
					// branch also sets 2048 samples per input and 8 cycles, then stops metering
					// acquisition and refreshes. A type outside these four configures nothing.
					if((FunctionType)this["GeneratorCtrlType"].Value == FunctionType.AVRSM)
					{
						// AVRSM puts IAC on channel 0 and VAC on channel 1, and gives channel 2
						// the emptied list.
						ArrayList list = new ArrayList();
						list.Add(Input.IAC);
						controller.SetMeteringInputs( 0, list );
						list.Clear();
						list.Add(Input.VAC);
						controller.SetMeteringInputs( 1, list );
						list.Clear();

						controller.SetMeteringInputs( 2, list );
						controller.SetNbSamplePerInput( 2048 );
						controller.SetNbCycles( 8 );

						// The base frequency of channel 0 follows the network: 60 for Net_60Hz and
						// Net_60HzB, 50 for Net_50Hz and Net_50HzB.
						switch( acNetwork )
						{
							case EmsNetwork.Net_60Hz:
							case EmsNetwork.Net_60HzB:
								controller.SetBaseFrequency(0, 60);
								break;
							case EmsNetwork.Net_50Hz:
							case EmsNetwork.Net_50HzB:
								controller.SetBaseFrequency(0, 50);
								break;
						}

						controller.SetStartMeteringAcq( false );
						controller.RefreshGeneratorCtrl( PoolAdding.KnobRefresh );

					}
					else if ((FunctionType)this["GeneratorCtrlType"].Value == FunctionType.AVRSG)
					{
						// AVRSG uses the AVRSM layout plus IDC on channel 2, with base frequency
						// 60.
						ArrayList list = new ArrayList();
						list.Add(Input.IAC);
						controller.SetMeteringInputs( 0, list );
						list.Clear();
						list.Add(Input.VAC);
						controller.SetMeteringInputs( 1, list );
						list.Clear();
						list.Add(Input.IDC);
						controller.SetMeteringInputs( 2, list );
						controller.SetNbSamplePerInput( 2048 );
						controller.SetNbCycles( 8 );
						controller.SetBaseFrequency(0, 60);
						controller.SetStartMeteringAcq( false );
						controller.RefreshGeneratorCtrl( PoolAdding.KnobRefresh );

					}
					else if ((FunctionType)this["GeneratorCtrlType"].Value == FunctionType.SG)
					{
						// SG meters IAC on channel 0 only. Channels 1 and 2 receive the emptied
						// list.
						ArrayList list = new ArrayList();
						list.Add(Input.IAC);
						controller.SetMeteringInputs( 0, list );
						list.Clear();
						controller.SetMeteringInputs( 1, list );
						list.Clear();
						controller.SetMeteringInputs( 2, list );
						controller.SetNbSamplePerInput( 2048 );
						controller.SetNbCycles( 8 );
						controller.SetBaseFrequency(0, 60);
						controller.SetStartMeteringAcq( false );
						controller.RefreshGeneratorCtrl( PoolAdding.KnobRefresh );

					}
					else if ((FunctionType)this["GeneratorCtrlType"].Value == FunctionType.OTF)
					{
						// OTF uses the same channel layout as AVRSM, with base frequency 60.
						ArrayList list = new ArrayList();
						list.Add(Input.IAC);
						controller.SetMeteringInputs( 0, list );
						list.Clear();
						list.Add(Input.VAC);
						controller.SetMeteringInputs( 1, list );
						list.Clear();			
						controller.SetMeteringInputs( 2, list );
						controller.SetNbSamplePerInput( 2048 );
						controller.SetNbCycles( 8 );
						controller.SetBaseFrequency(0, 60);
						controller.SetStartMeteringAcq( false );
						controller.RefreshGeneratorCtrl( PoolAdding.KnobRefresh );

					}
					break;
				#endregion Refresh SCADA Meters
			}

			if(error != ErrorType.Ok)
			{
				mForm.RaiseError(error);
			}
		}

		/// <summary>
		/// Method to send all settings to the DLL
		/// </summary>
		public override void WriteAllSettings()
		{
			// Writes the function parameters in this fixed order, StartStop first.
			// GeneratorCtrlType, Refresh and RefreshScadaMeters are not in the list, so they go
			// out only when their names are written on their own.
			this.WriteSetting("StartStop");
			this.WriteSetting("NominalVoltage");
			this.WriteSetting("LiveBusVoltageThreshold");
			this.WriteSetting("VoltageDifference");
			this.WriteSetting("FrequencyDifference");
			this.WriteSetting("PhaseDifference");
			this.WriteSetting("CBOperateTime");
			this.WriteSetting("RelayOutput");
			this.WriteSetting("DeadBusVoltageThreshold");
			this.WriteSetting("DeadTime");
			this.WriteSetting("GeneratorVoltageCommand");
			this.WriteSetting("VoltageDroop");
			this.WriteSetting("ControlMode");
			this.WriteSetting("FiringAngle");
			this.WriteSetting("MinFiringAngleLimit");
			this.WriteSetting("MaxFiringAngleLimit");
			this.WriteSetting("VoltageKp");
			this.WriteSetting("VoltageKi");
			this.WriteSetting("SpeedCommand");
			this.WriteSetting("SpeedDroop");
			this.WriteSetting("Acceleration");
			this.WriteSetting("Kp");
			this.WriteSetting("Kd");
		}

		/// <summary>
		/// Method to define what packages are available
		/// </summary>
		/// <param name="package">Packages available on the module.</param>
		public void SetPackages(int[] package)
		{
			// The list of selectable function types is sized from the active packages. With no
			// generator-control package, the list is empty and no type is assigned.
			int numberOfEnum = 0;
			int index;

			Module9063Packages packagesCollection = new Module9063Packages(package);

			if (packagesCollection.GeneratorCtrlActive)
			{
				numberOfEnum += Module9063Packages.GeneratorCtrlPack.Length;
			}

			// A new array replaces any earlier list, so calling this again with other packages
			// narrows or widens the choice.
			this["GeneratorCtrlType"].AllowedEnumValues = new object[numberOfEnum];
			index = 0;

			if (packagesCollection.GeneratorCtrlActive)
			{
				// Copies the package's function types to the front of the list. index counts how
				// many entries are filled.
				Module9063Packages.GeneratorCtrlPack.CopyTo(this["GeneratorCtrlType"].AllowedEnumValues, index);
				index += Module9063Packages.GeneratorCtrlPack.Length;
			}

			if(packagesCollection.GeneratorCtrlActive)
			{
				// With the package active, the type starts at AVRSM, the same as the field's
				// initial value.
				this["GeneratorCtrlType"].Value = FunctionType.AVRSM;
			}
		}

		/// <summary>
		/// Gets the AC network.
		/// </summary>
		/// <returns>The AC network in use.</returns>
		public EmsNetwork GetACNetwork() { return acNetwork; }

		/// <summary>
		/// Sets the AC network and adapts the related limits and values.
		/// </summary>
		/// <param name="networkFreq">The AC network in use.</param>
		public void SetACNetwork( EmsNetwork networkFreq )
		{
			// The network is stored first, so the droop writes below use the new scaling.
			acNetwork = networkFreq;

			// In each case the limits are set before the value. Each network gets its own nominal
			// voltage, voltage-command range and speed-command range.
			switch( acNetwork )
			{
				case EmsNetwork.Net_60Hz:
					this["NominalVoltage"].Bottom = 180f;
					this["NominalVoltage"].Up = 240f;
					this["NominalVoltage"].Value = 208f;

					this["GeneratorVoltageCommand"].Bottom = 0f;
					this["GeneratorVoltageCommand"].Up = 240f;
					this["GeneratorVoltageCommand"].Value = 208f;

					this["SpeedCommand"].Bottom = 0f;
					this["SpeedCommand"].Up = 2000f;
					this["SpeedCommand"].Value = 1800f;
					break;

				case EmsNetwork.Net_50Hz:
					this["NominalVoltage"].Bottom = 330f;
					this["NominalVoltage"].Up = 440f;
					this["NominalVoltage"].Value = 380f;

					this["GeneratorVoltageCommand"].Bottom = 0f;
					this["GeneratorVoltageCommand"].Up = 440f;
					this["GeneratorVoltageCommand"].Value = 380f;

					this["SpeedCommand"].Bottom = 0f;
					this["SpeedCommand"].Up = 1700f;
					this["SpeedCommand"].Value = 1500f;
					break;

				case EmsNetwork.Net_50HzB:
					this["NominalVoltage"].Bottom = 360f;
					this["NominalVoltage"].Up = 480f;
					this["NominalVoltage"].Value = 415f;

					this["GeneratorVoltageCommand"].Bottom = 0f;
					this["GeneratorVoltageCommand"].Up = 480f;
					this["GeneratorVoltageCommand"].Value = 415f;

					this["SpeedCommand"].Bottom = 0f;
					this["SpeedCommand"].Up = 1700f;
					this["SpeedCommand"].Value = 1500f;
					break;

				case EmsNetwork.Net_60HzB:
					this["NominalVoltage"].Bottom = 330f;
					this["NominalVoltage"].Up = 440f;
					this["NominalVoltage"].Value = 380f;

					this["GeneratorVoltageCommand"].Bottom = 0f;
					this["GeneratorVoltageCommand"].Up = 440f;
					this["GeneratorVoltageCommand"].Value = 380f;

					this["SpeedCommand"].Bottom = 0f;
					this["SpeedCommand"].Up = 2000f;
					this["SpeedCommand"].Value = 1800f;
					break;
			}

			// The droops are written again because their scaling depends on acNetwork. The stored
			// percentages stay the same, but the values sent change. For example, 5 % voltage
			// droop is 10.4 V at Net_60Hz and 19 V at Net_50Hz.
			this.WriteSetting("VoltageDroop");
			this.WriteSetting("SpeedDroop");

		}


		/// <summary>
		/// Method to set module index
		/// </summary>
		/// <param name="index">Module's index</param>
		public void SetModule9063Index(int index) { module9063Index = index; }

		/// <summary>
		/// Method to set the state of the DAI.
		/// </summary>
		/// <param name="moduleIndex">The index of the module that has been opened.</param>
		public void SetDAIOpened(int moduleIndex) { daiOpened = (moduleIndex == module9063Index); }

		/// <summary>
		/// Method to set the state of the DAI.
		/// </summary>
		public void SetDAIClosed() { daiOpened = false; }

		/// <summary>
		/// Sets whether the SCADA view is used.
		/// </summary>
		public bool ScadaView
		{
			set 
			{ 
				scadaView = value;
				// Switching the view changes which ranges OnTimerRange requires. Setting the flag
				// lets the next mismatch it finds offer a range update again.
				fctChanged = true;
			}
		}
		/// <summary>
		/// OnSettingsChanged
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="args">Event data.</param>
		protected void OnSettingsChanged(object sender, SettingEventArgs args)
	{
		GaldaRioModule module = GaldaRio.GetApp().Module;
		GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);

		// The new value goes to the controller before any of the interface changes below.
		WriteSetting( args.Setting.PropertyName );

		switch( args.Setting.PropertyName )
		{
			#region Function Settings

			#region StartStop

			case "StartStop":
				// ControlMode is locked while the function runs and unlocked when it stops.
				this["ControlMode"].ReadOnly = (((StartStopStatus)this["StartStop"].Value) == StartStopStatus.Start);
				break;
			#endregion StartStop
			#region ControlMode

			case "ControlMode":
				// Manual shows the fixed FiringAngle. Automatic shows the two limits instead. The
				// knob is then rebuilt and the form repositions its knobs and meters.
				if( (ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
				{
					this["FiringAngle"].Visible = true;

					this["MinFiringAngleLimit"].Visible = false;

					this["MaxFiringAngleLimit"].Visible = false;
				}
				else
				{
					this["FiringAngle"].Visible = false;

					this["MinFiringAngleLimit"].Visible = true;

					this["MaxFiringAngleLimit"].Visible = true;
				}
				this.UpdateFirstKnobSetting();
				mForm.GeneratorCtrlGraphicPanel.UpdateKnobsAndMetersPosition();
				break;
			#endregion ControlMode
			#region FiringAngle

			case "FiringAngle":
				// Keeps the first knob in step when FiringAngle changes through the setting rather
				// than through the knob.
				mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.SetValueNoEvent( (float)this["FiringAngle"].Value );
				break;
			#endregion FiringAngle
			#region MinFiringAngleLimit

			case "MinFiringAngleLimit":
				// Moves only the maximum's lower limit. For example, a minimum of 60 leaves 60–120
				// for the maximum.
				this["MaxFiringAngleLimit"].Bottom = this["MinFiringAngleLimit"].Value;
				break;
			#endregion MinFiringAngleLimit
			#region MaxFiringAngleLimit

			case "MaxFiringAngleLimit":
				// Moves only the minimum's upper limit. For example, a maximum of 90 leaves 40–90
				// for the minimum.
				this["MinFiringAngleLimit"].Up = this["MaxFiringAngleLimit"].Value;
				break;
			#endregion MaxFiringAngleLimit
			#region GeneratorCtrlType

			case "GeneratorCtrlType":

				// The timer is stopped while the type changes. fctChanged lets the next mismatch
				// found request a range update.
				rangeTimer.Stop();
				this.fctChanged = true;

				switch( (int)this["GeneratorCtrlType"].Value )
				{
					case ((int)FunctionType.AVRSM):
					case((int)FunctionType.OTF):
					case((int)FunctionType.SG):
					case((int)FunctionType.AVRSG):
	
						// Any of the four types forces the function to Stop before ranges are
						// checked for it.
						this["StartStop"].Value = StartStopStatus.Stop; 
						// The check changes the form's controls and may show a message box, so its
						// ticks run on the form's thread.
						rangeTimer.SynchronizingObject = mForm;
						// The timer runs on the form's thread from here on, and the first check
						// comes about one second after the change.
						rangeTimer.Start();
						break;
				}

				// Visibility and knobs are rebuilt for the new type.
				UpdateInterface();

				break;
			#endregion GeneratorCtrlType

			#endregion Function Settings
		}
	}

	/// <summary>
	/// Shows the settings used by the selected function.
	/// </summary>
	private void UpdateInterface()
	{
		// Hides every parameter first, then shows those of the current type. A parameter that is
		// not set visible again below stays hidden.
		GaldaRioModule module = GaldaRio.GetApp().Module;
		GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);

		#region Hide visible controls

		#region NominalVoltage

		this["NominalVoltage"].Visible = false;
		#endregion NominalVoltage

		#region LiveBusVoltageThreshold

		this["LiveBusVoltageThreshold"].Visible = false;
		#endregion LiveBusVoltageThreshold

		#region VoltageDifference

		this["VoltageDifference"].Visible = false;
		#endregion VoltageDifference
		#region FrequencyDifference

		this["FrequencyDifference"].Visible = false;
		#endregion FrequencyDifference
		#region PhaseDifference

		this["PhaseDifference"].Visible = false;
		#endregion PhaseDifference
		#region CBOperateTime

		this["CBOperateTime"].Visible = false;
		#endregion CBOperateTime
		#region RelayOutput

		this["RelayOutput"].Visible = false;
		#endregion RelayOutput
		#region DeadBusVoltageThreshold

		this["DeadBusVoltageThreshold"].Visible = false;
		#endregion DeadBusVoltageThreshold
		#region DeadTime

		this["DeadTime"].Visible = false;
		#endregion DeadTime
		#region GeneratorVoltageCommand

		this["GeneratorVoltageCommand"].Visible = false;
		#endregion GeneratorVoltageCommand
		#region VoltageDroop

		this["VoltageDroop"].Visible = false;
		#endregion VoltageDroop
		#region ControlMode

		this["ControlMode"].Visible = false;
		#endregion ControlMode
		#region FiringAngle

		this["FiringAngle"].Visible = false;
		#endregion FiringAngle
		
		#region MinFiringAngleLimit

		this["MinFiringAngleLimit"].Visible = false;
		#endregion MinFiringAngleLimit
		#region MaxFiringAngleLimit

		this["MaxFiringAngleLimit"].Visible = false;
		#endregion MaxFiringAngleLimit
		#region VoltageKp

		this["VoltageKp"].Visible = false;
		#endregion VoltageKp
		#region VoltageKi

		this["VoltageKi"].Visible = false;
		#endregion VoltageKi
		#region SpeedCommand

		this["SpeedCommand"].Visible = false;
		#endregion SpeedCommand
		#region SpeedDroop

		this["SpeedDroop"].Visible = false;
		#endregion SpeedDroop
		#region Acceleration

		this["Acceleration"].Visible = false;
		#endregion Acceleration
		#region Kp

		this["Kp"].Visible = false;
		#endregion Kp
		
		#region Kd

		this["Kd"].Visible = false;
		#endregion Kd

		#endregion Hide visible controls
		
		// All four function types show the same parameters. Within each one, ControlMode chooses
		// between FiringAngle and the two firing-angle limits. Any other value leaves everything
		// hidden.
		switch(generatorCtrlType)
		{
			#region AVR & SM (Overvoltage Trip)

			case FunctionType.AVRSM:
				#region NominalVoltage

				this["NominalVoltage"].Visible = true;
				#endregion NominalVoltage
				#region LiveBusVoltageThreshold

				this["LiveBusVoltageThreshold"].Visible = true;
				#endregion LiveBusVoltageThreshold
				#region VoltageDifference

				this["VoltageDifference"].Visible = true;
				#endregion VoltageDifference
				#region FrequencyDifference

				this["FrequencyDifference"].Visible = true;
				#endregion FrequencyDifference
				#region PhaseDifference

				this["PhaseDifference"].Visible = true;
				#endregion PhaseDifference
				#region CBOperateTime

				this["CBOperateTime"].Visible = true;
				#endregion CBOperateTime
				#region RelayOutput

				this["RelayOutput"].Visible = true;
				#endregion RelayOutput
				#region DeadBusVoltageThreshold

				this["DeadBusVoltageThreshold"].Visible = true;
				#endregion DeadBusVoltageThreshold
				#region DeadTime

				this["DeadTime"].Visible = true;
				#endregion DeadTime
				#region GeneratorVoltageCommand

				this["GeneratorVoltageCommand"].Visible = true;
				#endregion GeneratorVoltageCommand
				#region VoltageDroop

				this["VoltageDroop"].Visible = true;
				#endregion VoltageDroop
				#region ControlMode

				this["ControlMode"].Visible = true;

				if((ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
				{
					this["FiringAngle"].Visible = true;
				}
				else
				{
					this["MinFiringAngleLimit"].Visible = true;
					this["MaxFiringAngleLimit"].Visible = true;
				}
				#endregion ControlMode
				#region VoltageKp

				this["VoltageKp"].Visible = true;
				#endregion VoltageKp

				#region VoltageKi

				this["VoltageKi"].Visible = true;
				#endregion VoltageKi

				#region SpeedCommand

				this["SpeedCommand"].Visible = true;
				#endregion SpeedCommand
				#region SpeedDroop

				this["SpeedDroop"].Visible = true;
				#endregion SpeedDroop
				#region Acceleration

				this["Acceleration"].Visible = true;
				#endregion Acceleration
				#region Kp

				this["Kp"].Visible = true;
				#endregion Kp
				#region Kd

				this["Kd"].Visible = true;
				#endregion Kd

				break;
			#endregion AVR & SM (Overvoltage Trip)

			#region AVR & SG 

			case FunctionType.AVRSG:
				#region NominalVoltage

				this["NominalVoltage"].Visible = true;
				#endregion NominalVoltage
				#region LiveBusVoltageThreshold

				this["LiveBusVoltageThreshold"].Visible = true;
				#endregion LiveBusVoltageThreshold
				#region VoltageDifference

				this["VoltageDifference"].Visible = true;
				#endregion VoltageDifference
				#region FrequencyDifference

				this["FrequencyDifference"].Visible = true;
				#endregion FrequencyDifference
				#region PhaseDifference

				this["PhaseDifference"].Visible = true;
				#endregion PhaseDifference
				#region CBOperateTime

				this["CBOperateTime"].Visible = true;
				#endregion CBOperateTime
				#region RelayOutput

				this["RelayOutput"].Visible = true;
				#endregion RelayOutput
				#region DeadBusVoltageThreshold

				this["DeadBusVoltageThreshold"].Visible = true;
				#endregion DeadBusVoltageThreshold
				#region DeadTime

				this["DeadTime"].Visible = true;
				#endregion DeadTime
				#region GeneratorVoltageCommand

				this["GeneratorVoltageCommand"].Visible = true;
				#endregion GeneratorVoltageCommand
				#region VoltageDroop

				this["VoltageDroop"].Visible = true;
				#endregion VoltageDroop
				#region ControlMode

				this["ControlMode"].Visible = true;

				if((ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
				{
					this["FiringAngle"].Visible = true;
				}
				else
				{
					this["MinFiringAngleLimit"].Visible = true;
					this["MaxFiringAngleLimit"].Visible = true;
				}
				#endregion ControlMode
				#region VoltageKp

				this["VoltageKp"].Visible = true;
				#endregion VoltageKp
				#region VoltageKi

				this["VoltageKi"].Visible = true;
				#endregion VoltageKi
				#region SpeedCommand

				this["SpeedCommand"].Visible = true;
				#endregion SpeedCommand
				#region SpeedDroop

				this["SpeedDroop"].Visible = true;
				#endregion SpeedDroop
				#region Acceleration

				this["Acceleration"].Visible = true;
				#endregion Acceleration
				#region Kp

				this["Kp"].Visible = true;
				#endregion Kp
				#region Kd

				this["Kd"].Visible = true;
				#endregion Kd

				break;
			#endregion AVR & SG 			

			#region SG (Overspeed Trip)

			case FunctionType.SG:
				#region NominalVoltage

				this["NominalVoltage"].Visible = true;
				#endregion NominalVoltage
				#region LiveBusVoltageThreshold

				this["LiveBusVoltageThreshold"].Visible = true;
				#endregion LiveBusVoltageThreshold
				#region VoltageDifference

				this["VoltageDifference"].Visible = true;
				#endregion VoltageDifference
				#region FrequencyDifference

				this["FrequencyDifference"].Visible = true;
				#endregion FrequencyDifference
				#region PhaseDifference

				this["PhaseDifference"].Visible = true;
				#endregion PhaseDifference
				#region CBOperateTime

				this["CBOperateTime"].Visible = true;
				#endregion CBOperateTime
				#region RelayOutput

				this["RelayOutput"].Visible = true;
				#endregion RelayOutput
				#region DeadBusVoltageThreshold

				this["DeadBusVoltageThreshold"].Visible = true;
				#endregion DeadBusVoltageThreshold
				#region DeadTime

				this["DeadTime"].Visible = true;
				#endregion DeadTime
				#region GeneratorVoltageCommand

				this["GeneratorVoltageCommand"].Visible = true;
				#endregion GeneratorVoltageCommand
				#region VoltageDroop

				this["VoltageDroop"].Visible = true;
				#endregion VoltageDroop
				#region ControlMode

				this["ControlMode"].Visible = true;

				if((ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
				{
					this["FiringAngle"].Visible = true;
				}
				else
				{
					this["MinFiringAngleLimit"].Visible = true;
					this["MaxFiringAngleLimit"].Visible = true;
				}
				#endregion ControlMode
				#region VoltageKp

				this["VoltageKp"].Visible = true;
				#endregion VoltageKp
				#region VoltageKi

				this["VoltageKi"].Visible = true;
				#endregion VoltageKi
				#region SpeedCommand

				this["SpeedCommand"].Visible = true;
				#endregion SpeedCommand
				#region SpeedDroop

				this["SpeedDroop"].Visible = true;
				#endregion SpeedDroop
				#region Acceleration

				this["Acceleration"].Visible = true;
				#endregion Acceleration
				#region Kp

				this["Kp"].Visible = true;
				#endregion Kp
				#region Kd

				this["Kd"].Visible = true;
				#endregion Kd

				break;
			#endregion SG (Overspeed Trip)
					
			#region OTF (Underfrequency Trip)

			case FunctionType.OTF:
				#region NominalVoltage

				this["NominalVoltage"].Visible = true;
				#endregion NominalVoltage
				#region LiveBusVoltageThreshold

				this["LiveBusVoltageThreshold"].Visible = true;
				#endregion LiveBusVoltageThreshold
				#region VoltageDifference

				this["VoltageDifference"].Visible = true;
				#endregion VoltageDifference
				#region FrequencyDifference

				this["FrequencyDifference"].Visible = true;
				#endregion FrequencyDifference
				#region PhaseDifference

				this["PhaseDifference"].Visible = true;
				#endregion PhaseDifference
				#region CBOperateTime

				this["CBOperateTime"].Visible = true;
				#endregion CBOperateTime
				#region RelayOutput

				this["RelayOutput"].Visible = true;
				#endregion RelayOutput
				#region DeadBusVoltageThreshold

				this["DeadBusVoltageThreshold"].Visible = true;
				#endregion DeadBusVoltageThreshold
				#region DeadTime

				this["DeadTime"].Visible = true;
				#endregion DeadTime
				#region GeneratorVoltageCommand

				this["GeneratorVoltageCommand"].Visible = true;
				#endregion GeneratorVoltageCommand
				#region VoltageDroop

				this["VoltageDroop"].Visible = true;
				#endregion VoltageDroop
				#region ControlMode

				this["ControlMode"].Visible = true;

				if((ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
				{
					this["FiringAngle"].Visible = true;
				}
				else
				{
					this["MinFiringAngleLimit"].Visible = true;
					this["MaxFiringAngleLimit"].Visible = true;
				}
				#endregion ControlMode
				#region VoltageKp

				this["VoltageKp"].Visible = true;
				#endregion VoltageKp
				#region VoltageKi

				this["VoltageKi"].Visible = true;
				#endregion VoltageKi
				#region SpeedCommand

				this["SpeedCommand"].Visible = true;
				#endregion SpeedCommand
				#region SpeedDroop

				this["SpeedDroop"].Visible = true;
				#endregion SpeedDroop
				#region Acceleration

				this["Acceleration"].Visible = true;
				#endregion Acceleration
				#region Kp

				this["Kp"].Visible = true;
				#endregion Kp
				#region Kd

				this["Kd"].Visible = true;
				#endregion Kd

				break;
			#endregion OTF (Underfrequency Trip)

			default:
				break;
		}
		// Both knobs are rebuilt after visibility, so they follow the current ControlMode, and the
		// form then repositions them.
		UpdateFirstKnobSetting();
		UpdateSecondKnobSetting();
		mForm.GeneratorCtrlGraphicPanel.UpdateKnobsAndMetersPosition();
	}
	/// <summary>
	/// Update knob setting
	/// </summary>
	private void UpdateFirstKnobSetting()
	{
		// The first knob group is hidden and shown again only in Manual mode, so in Automatic mode
		// no first knob appears.
		GaldaRioModule module = GaldaRio.GetApp().Module;
		GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);
		Type stringType = typeof(Resources.Translation.Strings);

		mForm.GeneratorCtrlGraphicPanel.FirstKnobGrpBox.Hide();
	

		// The knob's limits and their labels come from FiringAngle's Bottom and Up, with a fine
		// step of 1.
		mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.MinValue = (float)this["FiringAngle"].Bottom;
		mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.MinText = ((float)this["FiringAngle"].Bottom).ToString();
		mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.MaxValue = (float)this["FiringAngle"].Up;
		mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.MaxText = ((float)this["FiringAngle"].Up).ToString();
		mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.FineStep = 1;

		if ((ControlModeEnum)this["ControlMode"].Value == ControlModeEnum.Manual)
		{
			mForm.GeneratorCtrlGraphicPanel.FirstKnobButton.SetValueNoEvent((float)this["FiringAngle"].Value);
			// The group box title comes from the FiringAngle resource string and is set through
			// LVThreadSafe.
			LVThreadSafe.SetPropertyFromResKey(mForm.GeneratorCtrlGraphicPanel.FirstKnobGrpBox, stringType, "FiringAngle", "Text");
			mForm.GeneratorCtrlGraphicPanel.FirstKnobGrpBox.Show();
		}
	}
		/// <summary>
		/// Update knob setting
		/// </summary>
	private void UpdateSecondKnobSetting()
	{
		
		// The second knob group is always hidden.
		GaldaRioModule module = GaldaRio.GetApp().Module;
		GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);
		mForm.GeneratorCtrlGraphicPanel.SecondKnobGrpBox.Hide();
	}
	/// <summary>
	/// Checks periodically that the input ranges suit the selected function.
	/// </summary>
	/// <param name="source">Source of the event.</param>
	/// <param name="e">Event data.</param>
	private void OnTimerRange( object source, System.Timers.ElapsedEventArgs e )
	{
		GaldaRio appli = (GaldaRio)LVApp.GetApp( typeof( GaldaRio ) );
		LVModule module = GaldaRio.GetApp().Module;
		GaldaRioModuleForm mForm = (GaldaRioModuleForm)(module.ModuleForm);
		FunctionType genType = (FunctionType)this["GeneratorCtrlType"].Value;
		IEmsDaiController controller = (IEmsDaiController)module.AcqFactory.
			GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

		// The timer is stopped for the whole check and started again at the end. The check can
		// block on a modal message box, whose message loop would otherwise run further ticks.
		rangeTimer.Stop();		

		// Cultureinfo used for strings concatenation
		Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture( 
			Localization.LVLanguage.GetLanguage());

		// Read input range settings
		InputRangeE  rangeE1 = controller.GetInputRangeSettingE(0);
		// rangeE1 and rangeI1 belong to input 0, and so on through rangeE4 and rangeI4 for input
		// 3.
		InputRangeI  rangeI1 = controller.GetInputRangeSettingI(0);
		InputRangeE  rangeE2 = controller.GetInputRangeSettingE(1);
		InputRangeI  rangeI2 = controller.GetInputRangeSettingI(1);
		InputRangeE  rangeE3 = controller.GetInputRangeSettingE(2);
		InputRangeI  rangeI3 = controller.GetInputRangeSettingI(2);
		InputRangeE  rangeE4 = controller.GetInputRangeSettingE(3);
		InputRangeI  rangeI4 = controller.GetInputRangeSettingI(3);
		string raiseError;

		// The defaults are the non-SCADA AVRSM/OTF choice. A type outside the switches leaves
		// rangeOk true, so Start stays enabled.
		bool rangeOk = true;
		RangeSelection rangeSetting = RangeSelection.Range14;
		String warning = Instruments.GaldaRio.Resources.Translation.Strings.WarningRangeE2HE3HE4HI3LI4L;

		if (scadaView)
		{
			switch (genType)
			{
				case FunctionType.AVRSM:
				case FunctionType.AVRSG:
				case FunctionType.OTF:

					// Every E range must be E5, and rangeI1, rangeI3 and rangeI4 must be HIGH. A
					// single mismatch makes rangeOk false. rangeI2 is not checked.
					rangeOk = !((rangeE1 != InputRangeE.E5) ||
						(rangeE2 != InputRangeE.E5) ||
						(rangeE3 != InputRangeE.E5) ||
						(rangeE4 != InputRangeE.E5) ||
						(rangeI1 != InputRangeI.HIGH) ||
						(rangeI3 != InputRangeI.HIGH) ||
						(rangeI4 != InputRangeI.HIGH));

					rangeSetting = RangeSelection.Range21;
					warning =
						Instruments.GaldaRio.Resources.Translation.Strings.WarningRangeE1HE2HE3HE4HI1LI3LI4L;
					break;

				case FunctionType.SG:
					// SG in SCADA view leaves the second input free. It needs rangeE1, rangeE3 and
					// rangeE4 at E5, and rangeI3 and rangeI4 at HIGH.
					rangeOk = !((rangeE1 != InputRangeE.E5) ||
						(rangeE3 != InputRangeE.E5) ||
						(rangeE4 != InputRangeE.E5) ||
						(rangeI3 != InputRangeI.HIGH) ||
						(rangeI4 != InputRangeI.HIGH));

					rangeSetting = RangeSelection.Range22;
					warning =
						Instruments.GaldaRio.Resources.Translation.Strings.WarningRangeE1HE3HE4HI3LI4L;

					break;

				default:
					break;
			}
		}
		else
		{
			switch (genType)
			{
				case FunctionType.AVRSM:
				case FunctionType.OTF:

					// Outside SCADA view the first input is free. For example, rangeE2 at anything
					// but E5 fails this check and selects Range14.
					rangeOk = !((rangeE2 != InputRangeE.E5) ||
						(rangeE3 != InputRangeE.E5) ||
						(rangeE4 != InputRangeE.E5) ||
						(rangeI3 != InputRangeI.HIGH) ||
						(rangeI4 != InputRangeI.HIGH));

					rangeSetting = RangeSelection.Range14;
					warning =
						Instruments.GaldaRio.Resources.Translation.Strings.WarningRangeE2HE3HE4HI3LI4L;
					break;


				case FunctionType.SG:
				case FunctionType.AVRSG:

					// SG and AVRSG need only the third and fourth inputs: E5 and HIGH on both.
					rangeOk = !((rangeE3 != InputRangeE.E5) ||
						(rangeE4 != InputRangeE.E5) ||
						(rangeI3 != InputRangeI.HIGH) ||
						(rangeI4 != InputRangeI.HIGH));

					rangeSetting = RangeSelection.Range15;
					warning =
						Instruments.GaldaRio.Resources.Translation.Strings.WarningRangeE3HE4HI3LI4L;

					break;

				default:
					break;
			}
		}

		// if range is bad, set the start/stop button disable and make range changing happen automatically
		if (rangeOk == false)
		{
			// Make sure button is Stop
			if ((StartStopStatus)this["StartStop"].Value != StartStopStatus.Stop)
			{
				// A running function is stopped before the control is locked.
				this["StartStop"].Value = StartStopStatus.Stop;
			}

			// Set START/STOP button NotVisible and NotEnabled
			this["StartStop"].ReadOnly = true;
			// Both the setting and the form's button are locked, so neither can start the function
			// while the ranges do not fit.
			mForm.GeneratorCtrlGraphicPanel.ButtonStartStop.Enabled = false;			

			// Need to send range update only when fct has changed
			if (fctChanged)
			{
				// Cleared before the prompt, so later ticks do not ask again while the ranges stay
				// wrong.
				fctChanged = false;

				if( daiOpened )
				{
					raiseError = warning + "\n\n" + Instruments.GaldaRio.
					Resources.Translation.Strings.RangeChangingOption;

					// Modal Yes/No question, and only Yes sends the range request. When the DAI is
					// not open for this module, the request is sent without asking.
					DialogResult res = MessageBox.Show(mForm, raiseError,
						Instruments.GaldaRio.Resources.Translation.Strings.LKEY_102, MessageBoxButtons.YesNo);

					if (res == DialogResult.Yes)
					{
						appli.SendRangeUpdateNeeded(rangeSetting);
					}
				}
				else
				{
					appli.SendRangeUpdateNeeded(rangeSetting);
				}
			}
		}
		else
		{
			// Set START/STOP button Visible and Enabled
			this["StartStop"].ReadOnly = false;
			// Once the ranges fit, any tick unlocks both the setting and the button.
			mForm.GeneratorCtrlGraphicPanel.ButtonStartStop.Enabled = true;			
		}

		// Restarts the one-second cycle. The flag is cleared on every tick, so a function or view
		// change gets one chance to prompt, on the first tick after it.
		rangeTimer.Start();
		this.fctChanged = false;

	}

		#endregion
	}
}
