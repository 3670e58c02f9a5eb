// Stand-in for the vendor framework's common module interfaces (namespace
// RaltaLia.LVDacEms.LVEmsCommon): the controller of a data-acquisition (9063) module, the instrument
// interfaces the host uses, the start/stop state and the decoding of the installed packages.
// Written from its callers in src/; not the vendor's code.

using System;
using System.Collections;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;

namespace RaltaLia.LVDacEms.LVEmsCommon
{
    #region Module controller

    /// <summary>
    /// The controller of one data-acquisition (9063) module, reached over remoting: the generator
    /// control's parameters, the metering set-up, the input ranges and the serial number.
    /// </summary>
    public interface IEmsDaiController
    {
        #region Module
        /// <summary>The module's serial number.</summary>
        string GetModuleSerialNumber();
        /// <summary>Tells the module the error state.</summary>
        void SetErrorType9063(ErrorType error);
        /// <summary>The voltage range of an input (0..3).</summary>
        InputRangeE GetInputRangeSettingE(int input);
        /// <summary>The current range of an input (0..3).</summary>
        InputRangeI GetInputRangeSettingI(int input);
        #endregion

        #region Generator control
        /// <summary>Opens the generator control.</summary>
        void OpenGeneratorCtrl();
        /// <summary>Closes the generator control.</summary>
        void CloseGeneratorCtrl();
        /// <summary>Selects the generator-control function.</summary>
        void SetGeneratorCtrlType(FunctionType type);
        /// <summary>Turns the generator control on or off.</summary>
        void SetGeneratorCtrlPower(bool on);
        /// <summary>Sends the pending values and asks the module for a frame.</summary>
        void RefreshGeneratorCtrl(PoolAdding mode);
        /// <summary>Selects the relay output.</summary>
        void SetGeneratorCtrlRelayOutput(RelayOutputEnum relayOutput);
        /// <summary>Selects the control mode.</summary>
        void SetGeneratorCtrlControlMode(ControlModeEnum mode);
        /// <summary>Sets the nominal voltage (V).</summary>
        void SetGeneratorCtrlNominalVoltage(float value);
        /// <summary>Sets the live-bus voltage threshold.</summary>
        void SetGeneratorCtrlLiveBusVoltageThreshold(float value);
        /// <summary>Sets the voltage difference (V).</summary>
        void SetGeneratorCtrlVoltageDifference(float value);
        /// <summary>Sets the frequency difference (Hz).</summary>
        void SetGeneratorCtrlFrequencyDifference(float value);
        /// <summary>Sets the phase difference (degrees).</summary>
        void SetGeneratorCtrlPhaseDifference(float value);
        /// <summary>Sets the circuit-breaker operate time (s).</summary>
        void SetGeneratorCtrlCBOperateTime(float value);
        /// <summary>Sets the dead-bus voltage threshold.</summary>
        void SetGeneratorCtrlDeadBusVoltageThreshold(float value);
        /// <summary>Sets the dead time (s).</summary>
        void SetGeneratorCtrlDeadTime(float value);
        /// <summary>Sets the generator voltage command (V).</summary>
        void SetGeneratorCtrlGeneratorVoltageCommand(float value);
        /// <summary>Sets the voltage droop (scaled count).</summary>
        void SetGeneratorCtrlVoltageDroop(float value);
        /// <summary>Sets the firing angle (degrees).</summary>
        void SetGeneratorCtrlFiringAngle(float value);
        /// <summary>Sets the minimum firing angle (degrees).</summary>
        void SetGeneratorCtrlMinFiringAngleLimit(float value);
        /// <summary>Sets the maximum firing angle (degrees).</summary>
        void SetGeneratorCtrlMaxFiringAngleLimit(float value);
        /// <summary>Sets the voltage regulator's Kp.</summary>
        void SetGeneratorCtrlVoltageKp(float value);
        /// <summary>Sets the voltage regulator's Ki.</summary>
        void SetGeneratorCtrlVoltageKi(float value);
        /// <summary>Sets the speed command (rpm).</summary>
        void SetGeneratorCtrlSpeedCommand(float value);
        /// <summary>Sets the speed droop (rpm).</summary>
        void SetGeneratorCtrlSpeedDroop(float value);
        /// <summary>Sets the acceleration (rpm/s).</summary>
        void SetGeneratorCtrlAcceleration(float value);
        /// <summary>Sets the speed governor's Kp.</summary>
        void SetGeneratorCtrlKp(float value);
        /// <summary>Sets the speed governor's Kd.</summary>
        void SetGeneratorCtrlKd(float value);
        #endregion

        #region Metering
        /// <summary>Sets the inputs (boxed <see cref="Input"/> values, maybe none) of a metering channel.</summary>
        void SetMeteringInputs(int channel, ArrayList inputs);
        /// <summary>Sets the number of samples per input.</summary>
        void SetNbSamplePerInput(int samples);
        /// <summary>Sets the number of cycles sampled.</summary>
        void SetNbCycles(int cycles);
        /// <summary>Sets the base frequency (Hz) of a metering channel.</summary>
        void SetBaseFrequency(int channel, int frequency);
        /// <summary>The sample frequency (Hz) of a metering channel.</summary>
        float GetSampleFrequency(int channel);
        /// <summary>Starts or stops the continuous metering acquisition.</summary>
        void SetStartMeteringAcq(bool start);
        #endregion
    }

    #endregion

    #region Instrument interfaces

    /// <summary>
    /// A serializable instrument-state record passed through the form proxy.
    /// </summary>
    public interface IEmsSerializable
    {
    }

    /// <summary>
    /// An instrument whose data-table settings may change.
    /// </summary>
    public interface IDataTableEms
    {
        /// <summary>Occurs when the settings shown in the data table change.</summary>
        event InstrumentSettingsForDataTableChangedHandler SettingsForDataTableChanged;
    }

    /// <summary>
    /// An instrument that asks the host for other input ranges.
    /// </summary>
    public interface IRangeEI
    {
        /// <summary>Occurs when the instrument needs other input ranges (a RangeSelection and a module index).</summary>
        event InstrumentRangeUpdateNeededHandler RangeUpdateNeeded;
    }

    #endregion

    #region Start/stop and packages

    /// <summary>
    /// The start/stop state of the generator-control function; NONE is neither.
    /// </summary>
    public enum StartStopStatus
    {
        /// <summary>Neither started nor stopped.</summary>
        NONE = 0,
        /// <summary>Started.</summary>
        Start = 1,
        /// <summary>Stopped.</summary>
        Stop = 2,
    }

    /// <summary>
    /// Decodes the list of packages installed on a 9063 module.
    /// </summary>
    public class Module9063Packages
    {
        /// <summary>
        /// The package code that enables the generator control.
        /// </summary>
        public const int GeneratorCtrlPackageCode = 7;

        /// <summary>
        /// The functions the generator-control package enables (every <see cref="FunctionType"/>).
        /// </summary>
        public static readonly FunctionType[] GeneratorCtrlPack = (FunctionType[])Enum.GetValues(typeof(FunctionType));

        /// <summary>
        /// Decodes the package codes.
        /// </summary>
        public Module9063Packages(int[] packages)
        {
            GeneratorCtrlActive = Array.IndexOf(packages, GeneratorCtrlPackageCode) >= 0;
        }

        /// <summary>
        /// True when the generator-control package is installed.
        /// </summary>
        public bool GeneratorCtrlActive { get; }
    }

    #endregion
}
