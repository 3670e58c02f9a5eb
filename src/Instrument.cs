using System.Resources;
using System.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// The current measurement mode of the instrument.
    /// </summary>
    public enum CurrentMode : int
    {
        /// <summary>
        /// Alternating current mode.
        /// </summary>
        AC = 0,
        /// <summary>
        /// Direct current mode.
        /// </summary>
        DC = 1
    };

    /// <summary>
    /// The frequency measurement mode of the instrument.
    /// </summary>
    public enum FrequencyMode: int
    {
        /// <summary>
        /// Frequency mode.
        /// </summary>
        f = 0
    };

    /// <summary>
    /// The power measurement mode of the instrument.
    /// </summary>
    public enum PowerMode: int
    {
        /// <summary>
        /// Active power mode.
        /// </summary>
        P = 0,
        /// <summary>
        /// Reactive power mode.
        /// </summary>
        Q = 1
    };

    /// <summary>
    /// The voltage measurement mode of the instrument.
    /// </summary>
    public enum VoltageMode: int
    {
        /// <summary>
        /// Values mirror CurrentMode (AC = 0, DC = 1); keep the two enums aligned if the meters map
        /// one onto the other by integer value.
        /// </summary>
        AC = 0,
        /// <summary>
        /// Direct current mode.
        /// </summary>
        DC = 1
    };
}
