using System;
using RaltaLia.Acq;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// One SCADA frame of the 9063: the sampled metering inputs that
    /// GaldaRioSettings.WriteSetting("RefreshScadaMeters") sets up. Channel 0 is the AC current
    /// (AVRSM, AVRSG, SG, OTF), channel 1 the AC voltage (AVRSM, AVRSG, OTF), channel 2 the DC
    /// current (AVRSG only).
    /// </summary>
    [Serializable]
    public class GaldaRioDataScada : LVAcqData
    {
        #region Public Methods
        /// <summary>
        /// Computes the SCADA readings from the samples.
        /// </summary>
        /// <param name="module9063Index">Index of the 9063 the frame comes from (not needed by the computation).</param>
        /// <param name="sampleFrequency">Sample frequency of the metering inputs (Hz).</param>
        /// <param name="mode">Current function type: tells which inputs the frame holds.</param>
        /// <returns>{ IAC RMS, VAC RMS, IDC mean, frequency (Hz) }; 0 for an input the function
        /// type does not have, all 0 for a type without SCADA metering. The frequency is the
        /// voltage's, or the current's where there is no voltage input (SG).</returns>
        public float[] GetAllData(int module9063Index, float sampleFrequency, LVEmsGeneratorCtrl.FunctionType mode)
        {
            bool hasVoltage = mode == LVEmsGeneratorCtrl.FunctionType.AVRSM
                || mode == LVEmsGeneratorCtrl.FunctionType.AVRSG
                || mode == LVEmsGeneratorCtrl.FunctionType.OTF;
            bool hasCurrent = hasVoltage || mode == LVEmsGeneratorCtrl.FunctionType.SG;
            bool hasDcCurrent = mode == LVEmsGeneratorCtrl.FunctionType.AVRSG;

            float[] current = hasCurrent ? GetChannel(0) : null;
            float[] voltage = hasVoltage ? GetChannel(1) : null;
            float[] dcCurrent = hasDcCurrent ? GetChannel(2) : null;

            return new float[]
            {
                Rms(current),
                Rms(voltage),
                Mean(dcCurrent),
                Frequency(hasVoltage ? voltage : current, sampleFrequency)
            };
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Samples of a metering channel, or null when the frame has none.
        /// </summary>
        private float[] GetChannel(int channel)
        {
            if (Samples == null || channel >= Samples.Length)
            {
                return null;
            }
            return Samples[channel];
        }

        /// <summary>
        /// Root mean square of the samples (0 without samples).
        /// </summary>
        private static float Rms(float[] samples)
        {
            return (float)Math.Sqrt(Average(samples, sample => (double)sample * sample));
        }

        /// <summary>
        /// Mean of the samples (0 without samples).
        /// </summary>
        private static float Mean(float[] samples)
        {
            return (float)Average(samples, sample => sample);
        }

        /// <summary>
        /// Average of a function of the samples (0 without samples).
        /// </summary>
        private static double Average(float[] samples, Func<float, double> value)
        {
            if (samples == null || samples.Length == 0)
            {
                return 0;
            }
            double sum = 0;
            foreach (float sample in samples)
            {
                sum += value(sample);
            }
            return sum / samples.Length;
        }

        /// <summary>
        /// Frequency from the rising zero crossings: each crossing is placed between its two
        /// samples by linear interpolation, and the crossings count the whole periods between
        /// the first and the last. 0 with fewer than two crossings.
        /// </summary>
        private static float Frequency(float[] samples, float sampleFrequency)
        {
            if (samples == null || sampleFrequency <= 0)
            {
                return 0;
            }
            int crossings = 0;
            double first = 0;
            double last = 0;
            for (int i = 1; i < samples.Length; i++)
            {
                if (samples[i - 1] < 0 && samples[i] >= 0)
                {
                    double position = i - 1 + samples[i - 1] / (double)(samples[i - 1] - samples[i]);
                    if (crossings == 0)
                    {
                        first = position;
                    }
                    last = position;
                    crossings++;
                }
            }
            if (crossings < 2)
            {
                return 0;
            }
            return (float)((crossings - 1) * sampleFrequency / (last - first));
        }
        #endregion
    }
}
