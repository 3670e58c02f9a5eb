// Stand-in for the host program and its devices: the event sink the host stand-in (stubs/LVDacEms)
// subscribes to an instrument's events with. It lives in this library, not in the host program,
// because the instrument's process must load the remote delegates' target type to bind them.
using System;

namespace RaltaLia
{
    /// <summary>
    /// Receives an instrument's events over remoting, in the host's process, and raises each as a
    /// plain C# event there. Subscribe the instrument's events to the On* methods
    /// (for example <c>instrument.Loaded += sink.OnLoaded</c>) and the host's code to the events.
    /// </summary>
    public class HostEvents : MarshalByRefObject
    {
        #region Events
        /// <summary>
        /// The instrument has loaded.
        /// </summary>
        public event Action<LVInstrumentEventArgs> Loaded;

        /// <summary>
        /// The instrument is closing.
        /// </summary>
        public event Action<LVInstrumentEventArgs> Closing;

        /// <summary>
        /// The instrument asks the host for data.
        /// </summary>
        public event Action<LVInstrumentEventArgs> AskingData;

        /// <summary>
        /// The instrument sends its state to be saved.
        /// </summary>
        public event Action<LVSavedStateEventArgs> SavingState;

        /// <summary>
        /// The settings shown in the host's data table have changed.
        /// </summary>
        public event Action SettingsForDataTableChanged;

        /// <summary>
        /// The instrument needs other input ranges: (range selection, 9063 module index).
        /// </summary>
        public event Action<int, int> RangeUpdateNeeded;
        #endregion

        #region Handlers (called by the instrument)
        /// <summary>
        /// Handler for the instrument's Loaded event.
        /// </summary>
        public void OnLoaded(LVInstrumentEventArgs e)
        {
            Loaded?.Invoke(e);
        }

        /// <summary>
        /// Handler for the instrument's Closing event.
        /// </summary>
        public void OnClosing(LVInstrumentEventArgs e)
        {
            Closing?.Invoke(e);
        }

        /// <summary>
        /// Handler for the instrument's AskingData event.
        /// </summary>
        public void OnAskingData(LVInstrumentEventArgs e)
        {
            AskingData?.Invoke(e);
        }

        /// <summary>
        /// Handler for the instrument's SavingState event.
        /// </summary>
        public void OnSavingState(LVSavedStateEventArgs e)
        {
            SavingState?.Invoke(e);
        }

        /// <summary>
        /// Handler for the instrument's SettingsForDataTableChanged event.
        /// </summary>
        public void OnSettingsForDataTableChanged()
        {
            SettingsForDataTableChanged?.Invoke();
        }

        /// <summary>
        /// Handler for the instrument's RangeUpdateNeeded event.
        /// </summary>
        public void OnRangeUpdateNeeded(int rangeSelection, int module9063Index)
        {
            RangeUpdateNeeded?.Invoke(rangeSelection, module9063Index);
        }
        #endregion

        /// <summary>
        /// The sink lives as long as its process: no lease.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
