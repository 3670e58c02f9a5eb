using System;
using RaltaLia.Acq;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// One frame of the 9063 generator controller, delivered by the acquisition service.
    /// </summary>
    [Serializable]
    public class GaldaRioData : LVAcqData
    {
        #region Public Methods
        /// <summary>
        /// The frame's 7 raw values as the module sends them, in the order
        /// GaldaRioGraphicPanel.SetMeterData reads them: status bits, voltage (0..65535),
        /// frequency ×100, active power (0..65535), reactive power (0..65535), current (0..65535),
        /// firing angle (0..4095).
        /// </summary>
        /// <returns>The raw values.</returns>
        public float[] GetAllData()
        {
            return Values;
        }
        #endregion
    }
}
