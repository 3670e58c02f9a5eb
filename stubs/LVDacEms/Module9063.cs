// Stand-in for the host program and its devices: one 9063 data-acquisition module (module 0 also
// answers for the 8960), as the acquisition service hands it out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using RaltaLia.Acq;
using RaltaLia.Instruments.GaldaRio;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;

namespace RaltaLia.LVDacEms
{
    /// <summary>
    /// A 9063 module: keeps what it is told and prints each call that changes it (an identical
    /// repeat is not printed again); on RefreshGeneratorCtrl it sends one frame to each provider
    /// subscribed to its index, from the service's typed measurements.
    /// </summary>
    public class Module9063 : MarshalByRefObject, IEmsDaiController
    {
        #region Fields
        /// <summary>
        /// Number of metering channels (SCADA frame: one sample array each).
        /// </summary>
        public const int MeteringChannels = 3;

        private readonly AcqService service;
        private readonly object sync = new object();
        private readonly Dictionary<string, object> told = new Dictionary<string, object>();
        private readonly Dictionary<string, string> toldText = new Dictionary<string, string>();
        private readonly Input[][] meteringInputs = new Input[MeteringChannels][];
        private readonly Dictionary<int, int> baseFrequencies = new Dictionary<int, int>();
        private int refreshCount;
        #endregion

        #region Constructor
        /// <summary>
        /// Module <paramref name="index"/> of <paramref name="service"/>.
        /// </summary>
        public Module9063(AcqService service, int index)
        {
            this.service = service;
            Index = index;
            SerialNumber = "9063-" + index.ToString("D4", CultureInfo.InvariantCulture);
            for (int ch = 0; ch < MeteringChannels; ch++)
            {
                meteringInputs[ch] = new Input[0];
            }
        }
        #endregion

        #region What the module holds
        /// <summary>
        /// The module's index in the service.
        /// </summary>
        public int Index { get; }

        /// <summary>
        /// The serial number it reports (from its index).
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// The last value of the setter call <paramref name="name"/>, null if never told. A
        /// per-channel call is named with its channel, e.g. "SetBaseFrequency[0]";
        /// OpenGeneratorCtrl/CloseGeneratorCtrl are "GeneratorCtrlOpened" (true/false).
        /// </summary>
        public object GetTold(string name)
        {
            lock (sync)
            {
                object value;
                return told.TryGetValue(name, out value) ? value : null;
            }
        }

        /// <summary>
        /// The inputs measured on metering channel <paramref name="channel"/> (empty when none).
        /// </summary>
        public Input[] GetMeteringInputs(int channel)
        {
            return meteringInputs[channel];
        }

        /// <summary>
        /// The base frequency told for <paramref name="channel"/>, 0 until told.
        /// </summary>
        public int GetBaseFrequency(int channel)
        {
            lock (sync)
            {
                int frequency;
                return baseFrequencies.TryGetValue(channel, out frequency) ? frequency : 0;
            }
        }

        /// <summary>
        /// Samples per metering input, 0 until told.
        /// </summary>
        public int SamplesPerInput { get; private set; }

        /// <summary>
        /// Cycles of the base frequency the samples span, 0 until told.
        /// </summary>
        public int Cycles { get; private set; }

        /// <summary>
        /// Whether the generator controller is open (OpenGeneratorCtrl, until CloseGeneratorCtrl).
        /// </summary>
        public bool Opened { get; private set; }

        /// <summary>
        /// Whether the generator controller's power is on.
        /// </summary>
        public bool PowerOn { get; private set; }

        /// <summary>
        /// Number of RefreshGeneratorCtrl calls received.
        /// </summary>
        public int RefreshCount { get { lock (sync) { return refreshCount; } } }

        /// <summary>
        /// Input ranges: false = E5/HIGH on inputs 0..3, true = E4/LOW.
        /// </summary>
        public bool RangesLow { get; set; }
        #endregion

        #region IEmsDaiController: reads
        /// <summary>
        /// The serial number.
        /// </summary>
        public string GetModuleSerialNumber()
        {
            return SerialNumber;
        }

        /// <summary>
        /// Base frequency × samples per input / cycles; 0 until all three were told.
        /// </summary>
        public float GetSampleFrequency(int channel)
        {
            lock (sync)
            {
                int frequency;
                baseFrequencies.TryGetValue(channel, out frequency);
                return Cycles == 0 ? 0f : (float)frequency * SamplesPerInput / Cycles;
            }
        }

        /// <summary>
        /// The voltage range of input <paramref name="input"/>: E5, or E4 after <c>ranges low</c>.
        /// </summary>
        public InputRangeE GetInputRangeSettingE(int input)
        {
            return RangesLow ? InputRangeE.E4 : InputRangeE.E5;
        }

        /// <summary>
        /// The current range of input <paramref name="input"/>: HIGH, or LOW after <c>ranges low</c>.
        /// </summary>
        public InputRangeI GetInputRangeSettingI(int input)
        {
            return RangesLow ? InputRangeI.LOW : InputRangeI.HIGH;
        }
        #endregion

        #region IEmsDaiController: generator controller
        /// <summary>Opens the generator controller.</summary>
        public void OpenGeneratorCtrl()
        {
            Opened = true;
            Tell("GeneratorCtrlOpened", true, "OpenGeneratorCtrl()");
        }

        /// <summary>Closes the generator controller.</summary>
        public void CloseGeneratorCtrl()
        {
            Opened = false;
            Tell("GeneratorCtrlOpened", false, "CloseGeneratorCtrl()");
        }

        /// <summary>Sets the 9063 error code.</summary>
        public void SetErrorType9063(ErrorType error) { Tell("SetErrorType9063", error); }

        /// <summary>Sets the generator-control function.</summary>
        public void SetGeneratorCtrlType(FunctionType type) { Tell("SetGeneratorCtrlType", type); }

        /// <summary>Switches the generator controller on or off.</summary>
        public void SetGeneratorCtrlPower(bool on)
        {
            PowerOn = on;
            Tell("SetGeneratorCtrlPower", on);
        }

        /// <summary>Sets the relay output.</summary>
        public void SetGeneratorCtrlRelayOutput(RelayOutputEnum output) { Tell("SetGeneratorCtrlRelayOutput", output); }

        /// <summary>Sets the control mode.</summary>
        public void SetGeneratorCtrlControlMode(ControlModeEnum mode) { Tell("SetGeneratorCtrlControlMode", mode); }

        /// <summary>Sets the nominal voltage.</summary>
        public void SetGeneratorCtrlNominalVoltage(float value) { Tell("SetGeneratorCtrlNominalVoltage", value); }

        /// <summary>Sets the live-bus voltage threshold.</summary>
        public void SetGeneratorCtrlLiveBusVoltageThreshold(float value) { Tell("SetGeneratorCtrlLiveBusVoltageThreshold", value); }

        /// <summary>Sets the voltage difference.</summary>
        public void SetGeneratorCtrlVoltageDifference(float value) { Tell("SetGeneratorCtrlVoltageDifference", value); }

        /// <summary>Sets the frequency difference.</summary>
        public void SetGeneratorCtrlFrequencyDifference(float value) { Tell("SetGeneratorCtrlFrequencyDifference", value); }

        /// <summary>Sets the phase difference.</summary>
        public void SetGeneratorCtrlPhaseDifference(float value) { Tell("SetGeneratorCtrlPhaseDifference", value); }

        /// <summary>Sets the circuit-breaker operate time.</summary>
        public void SetGeneratorCtrlCBOperateTime(float value) { Tell("SetGeneratorCtrlCBOperateTime", value); }

        /// <summary>Sets the dead-bus voltage threshold.</summary>
        public void SetGeneratorCtrlDeadBusVoltageThreshold(float value) { Tell("SetGeneratorCtrlDeadBusVoltageThreshold", value); }

        /// <summary>Sets the dead time.</summary>
        public void SetGeneratorCtrlDeadTime(float value) { Tell("SetGeneratorCtrlDeadTime", value); }

        /// <summary>Sets the generator voltage command.</summary>
        public void SetGeneratorCtrlGeneratorVoltageCommand(float value) { Tell("SetGeneratorCtrlGeneratorVoltageCommand", value); }

        /// <summary>Sets the voltage droop.</summary>
        public void SetGeneratorCtrlVoltageDroop(float value) { Tell("SetGeneratorCtrlVoltageDroop", value); }

        /// <summary>Sets the firing angle.</summary>
        public void SetGeneratorCtrlFiringAngle(float value) { Tell("SetGeneratorCtrlFiringAngle", value); }

        /// <summary>Sets the minimum firing-angle limit.</summary>
        public void SetGeneratorCtrlMinFiringAngleLimit(float value) { Tell("SetGeneratorCtrlMinFiringAngleLimit", value); }

        /// <summary>Sets the maximum firing-angle limit.</summary>
        public void SetGeneratorCtrlMaxFiringAngleLimit(float value) { Tell("SetGeneratorCtrlMaxFiringAngleLimit", value); }

        /// <summary>Sets the voltage regulator's Kp.</summary>
        public void SetGeneratorCtrlVoltageKp(float value) { Tell("SetGeneratorCtrlVoltageKp", value); }

        /// <summary>Sets the voltage regulator's Ki.</summary>
        public void SetGeneratorCtrlVoltageKi(float value) { Tell("SetGeneratorCtrlVoltageKi", value); }

        /// <summary>Sets the speed command.</summary>
        public void SetGeneratorCtrlSpeedCommand(float value) { Tell("SetGeneratorCtrlSpeedCommand", value); }

        /// <summary>Sets the speed droop.</summary>
        public void SetGeneratorCtrlSpeedDroop(float value) { Tell("SetGeneratorCtrlSpeedDroop", value); }

        /// <summary>Sets the acceleration.</summary>
        public void SetGeneratorCtrlAcceleration(float value) { Tell("SetGeneratorCtrlAcceleration", value); }

        /// <summary>Sets the speed governor's Kp.</summary>
        public void SetGeneratorCtrlKp(float value) { Tell("SetGeneratorCtrlKp", value); }

        /// <summary>Sets the speed governor's Kd.</summary>
        public void SetGeneratorCtrlKd(float value) { Tell("SetGeneratorCtrlKd", value); }
        #endregion

        #region IEmsDaiController: metering
        /// <summary>
        /// Sets the inputs measured on metering channel <paramref name="channel"/> (boxed Input
        /// values; empty = none).
        /// </summary>
        public void SetMeteringInputs(int channel, ArrayList inputs)
        {
            Input[] list = inputs.Cast<Input>().ToArray();
            meteringInputs[channel] = list;
            Tell("SetMeteringInputs[" + channel + "]", list,
                "SetMeteringInputs(" + channel + ", [" + string.Join(", ", list) + "])");
        }

        /// <summary>Sets the number of samples taken per metering input.</summary>
        public void SetNbSamplePerInput(int samples)
        {
            SamplesPerInput = samples;
            Tell("SetNbSamplePerInput", samples);
        }

        /// <summary>Sets the number of base-frequency cycles the samples span.</summary>
        public void SetNbCycles(int cycles)
        {
            Cycles = cycles;
            Tell("SetNbCycles", cycles);
        }

        /// <summary>Sets the base frequency of <paramref name="channel"/>.</summary>
        public void SetBaseFrequency(int channel, int frequency)
        {
            lock (sync) { baseFrequencies[channel] = frequency; }
            Tell("SetBaseFrequency[" + channel + "]", frequency,
                "SetBaseFrequency(" + channel + ", " + frequency + ")");
        }

        /// <summary>Starts or stops the metering acquisition.</summary>
        public void SetStartMeteringAcq(bool start)
        {
            Tell("SetStartMeteringAcq", start);
        }
        #endregion

        #region IEmsDaiController: refresh (the frames)
        /// <summary>
        /// Sends each provider subscribed to this module one frame of its type: the typed 9063
        /// frame (GaldaRioData), the typed 8960 values (GaldaRio8960DataScada), or the sampled
        /// metering inputs (GaldaRioDataScada). A type whose values are not there yet gets nothing.
        /// </summary>
        public void RefreshGeneratorCtrl(PoolAdding mode)
        {
            lock (sync) { refreshCount++; }
            foreach (LVBasicAcqDataProvider provider in service.Providers)
            {
                LVAcqData frame = provider.ModuleIndex == Index ? MakeFrame(provider.DataType) : null;
                if (frame != null)
                {
                    provider.Post(frame);
                }
            }
        }

        /// <summary>
        /// One frame of <paramref name="dataType"/> from the current values, or null if there is
        /// nothing to send of that type.
        /// </summary>
        private LVAcqData MakeFrame(Type dataType)
        {
            float[] values = null;
            float[][] samples = null;
            if (dataType == typeof(GaldaRioData))
            {
                values = service.Frame;
            }
            else if (dataType == typeof(GaldaRio8960DataScada))
            {
                values = service.Frame8960;
            }
            else if (dataType == typeof(GaldaRioDataScada))
            {
                samples = SampleInputs();
                values = samples == null ? null : new float[0];
            }
            if (values == null)
            {
                return null;
            }
            LVAcqData frame = (LVAcqData)Activator.CreateInstance(dataType);
            frame.Values = values;
            frame.Samples = samples;
            return frame;
        }

        /// <summary>
        /// The samples of each metering channel (empty where the channel has no input), taken at
        /// the sample frequency of channel 0: a sine of the typed RMS value and frequency for IAC
        /// and VAC, the typed constant for IDC. Null while no channel has an input or the sample
        /// frequency is not known yet.
        /// </summary>
        private float[][] SampleInputs()
        {
            int count = SamplesPerInput;
            float sampleFrequency = GetSampleFrequency(0);
            if (meteringInputs.All(list => list.Length == 0) || sampleFrequency <= 0)
            {
                return null;
            }

            float[][] samples = new float[MeteringChannels][];
            for (int ch = 0; ch < MeteringChannels; ch++)
            {
                // One block of `count` samples per input configured on the channel.
                Input[] inputs = meteringInputs[ch];
                samples[ch] = new float[inputs.Length * count];
                for (int i = 0; i < inputs.Length; i++)
                {
                    Sample(inputs[i], sampleFrequency, samples[ch], i * count, count);
                }
            }
            return samples;
        }

        /// <summary>
        /// Fills <paramref name="count"/> samples of <paramref name="input"/> from
        /// <paramref name="offset"/>.
        /// </summary>
        private void Sample(Input input, float sampleFrequency, float[] into, int offset, int count)
        {
            double hz = service.Hz;
            double rms;
            switch (input)
            {
                case Input.IAC:
                    rms = service.Iac;
                    break;
                case Input.VAC:
                    rms = service.Vac;
                    break;
                default:
                    float idc = service.Idc;
                    for (int k = 0; k < count; k++)
                    {
                        into[offset + k] = idc;
                    }
                    return;
            }
            double amplitude = rms * Math.Sqrt(2.0);
            for (int k = 0; k < count; k++)
            {
                into[offset + k] = (float)(amplitude * Math.Sin(2.0 * Math.PI * hz * k / sampleFrequency));
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Records that <paramref name="name"/> was told <paramref name="value"/> and prints the
        /// call, unless it repeats the last one.
        /// </summary>
        private void Tell(string name, object value, string call = null)
        {
            call = call ?? name + "(" + Convert.ToString(value, CultureInfo.InvariantCulture) + ")";
            lock (sync)
            {
                told[name] = value;
                string last;
                if (toldText.TryGetValue(name, out last) && last == call)
                {
                    return;
                }
                toldText[name] = call;
            }
            service.Output.WriteLine("9063[" + Index + "] " + call);
        }
        #endregion

        /// <summary>
        /// The module lives as long as its process: no lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
