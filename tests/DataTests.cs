using System;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// The SCADA readings GaldaRioDataScada computes from the sampled metering inputs.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// As the SCADA view sets the module up: 2048 samples over 8 cycles of 60 Hz.
        /// </summary>
        private const int Count = 2048;
        private const float SampleFrequency = 60f * Count / 8;

        private static float[] Sine(double rms, double hz)
        {
            float[] samples = new float[Count];
            for (int k = 0; k < Count; k++)
            {
                samples[k] = (float)(rms * Math.Sqrt(2) * Math.Sin(2 * Math.PI * hz * k / SampleFrequency));
            }
            return samples;
        }

        [Fact]
        public void ReadingsOfEachInputKind()
        {
            float[] idc = new float[Count];
            for (int k = 0; k < Count; k++)
            {
                idc[k] = k % 2 == 0 ? 1f : 2f;
            }
            GaldaRioDataScada frame = new GaldaRioDataScada { Samples = new[] { Sine(2, 45), Sine(120, 60), idc } };

            float[] readings = frame.GetAllData(0, SampleFrequency, FunctionType.AVRSG);

            Assert.Equal(2f, readings[0], 3);     // IAC RMS
            Assert.Equal(120f, readings[1], 2);   // VAC RMS
            Assert.Equal(1.5f, readings[2], 3);   // IDC mean
            Assert.Equal(60f, readings[3], 2);    // frequency of the voltage
        }

        [Fact]
        public void WithoutVoltageTheFrequencyIsTheCurrents()
        {
            GaldaRioDataScada frame = new GaldaRioDataScada { Samples = new[] { Sine(2, 45), new float[0], new float[0] } };

            float[] readings = frame.GetAllData(0, SampleFrequency, FunctionType.SG);

            Assert.Equal(new[] { 2f, 0f, 0f, 45f }, Array.ConvertAll(readings, r => (float)Math.Round(r, 2)));
        }
    }
}
