using System;
using RaltaLia.Acq;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// One SCADA frame of the 8960 unit, delivered by the acquisition service while the SCADA
    /// view refreshes.
    /// </summary>
    [Serializable]
    public class GaldaRio8960DataScada : LVAcqData
    {
        #region Public Methods
        /// <summary>
        /// The 8960's values as received.
        /// </summary>
        /// <returns>The values of the frame.</returns>
        public float[] GetAllData()
        {
            return Values;
        }
        #endregion
    }
}
