// Stand-in for the vendor framework's module enumerations (namespaces
// RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal and ...LVEmsCommon.LVEmsGeneratorCtrl): the members the
// instrument names. Written from its callers in src/; not the vendor's code.

namespace RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal
{
    /// <summary>
    /// The AC supply network.
    /// </summary>
    public enum ACNetwork
    {
        /// <summary>60 Hz, 208 V.</summary>
        Net_60Hz = 0,
        /// <summary>50 Hz, 380 V.</summary>
        Net_50Hz = 1,
        /// <summary>60 Hz, 380 V.</summary>
        Net_60HzB = 2,
        /// <summary>50 Hz, 415 V.</summary>
        Net_50HzB = 3,
    }

    /// <summary>
    /// The module link state.
    /// </summary>
    public enum ConnectionState
    {
        /// <summary>Not connected.</summary>
        Disconnected = 0,
        /// <summary>Connected.</summary>
        Connected = 1,
    }

    /// <summary>
    /// The input-range preset the instrument asks the host for.
    /// </summary>
    public enum RangeSelection
    {
        /// <summary>Preset 14.</summary>
        Range14 = 14,
        /// <summary>Preset 15.</summary>
        Range15 = 15,
        /// <summary>Preset 21.</summary>
        Range21 = 21,
        /// <summary>Preset 22.</summary>
        Range22 = 22,
    }

    /// <summary>
    /// The 9063 module's error code.
    /// </summary>
    public enum ErrorType
    {
        /// <summary>No error.</summary>
        Ok = 0,
    }

    /// <summary>
    /// A metering input quantity.
    /// </summary>
    public enum Input
    {
        /// <summary>AC current.</summary>
        IAC = 0,
        /// <summary>AC voltage.</summary>
        VAC = 1,
        /// <summary>DC current.</summary>
        IDC = 2,
    }

    /// <summary>
    /// The range of a voltage input.
    /// </summary>
    public enum InputRangeE
    {
        /// <summary>Range E4.</summary>
        E4 = 4,
        /// <summary>Range E5.</summary>
        E5 = 5,
    }

    /// <summary>
    /// The range of a current input.
    /// </summary>
    public enum InputRangeI
    {
        /// <summary>Low range.</summary>
        LOW = 0,
        /// <summary>High range.</summary>
        HIGH = 1,
    }

    /// <summary>
    /// How the generator control is refreshed.
    /// </summary>
    public enum PoolAdding
    {
        /// <summary>Refresh, knob values included.</summary>
        KnobRefresh = 0,
        /// <summary>Refresh without adding to the pool.</summary>
        NoPoolRefresh = 1,
    }
}

namespace RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl
{
    /// <summary>
    /// The generator-control function.
    /// </summary>
    public enum FunctionType
    {
        /// <summary>Automatic voltage regulator, synchronous motor.</summary>
        AVRSM = 0,
        /// <summary>Automatic voltage regulator, synchronous generator.</summary>
        AVRSG = 1,
        /// <summary>Speed governor.</summary>
        SG = 2,
        /// <summary>Underfrequency trip.</summary>
        OTF = 3,
        /// <summary>Control unit.</summary>
        ControlUnit = 4,
        /// <summary>Hydropower: dead bus.</summary>
        DeadBus = 5,
        /// <summary>Hydropower: infinite bus, balance.</summary>
        InfiniteBusBalance = 6,
        /// <summary>Hydropower: infinite bus, increment.</summary>
        InfiniteBusIncrement = 7,
        /// <summary>Hydropower: generator paralleling test.</summary>
        GenParallelingTest = 8,
        /// <summary>Power station W1.</summary>
        PGenW1 = 9,
        /// <summary>Power station S1.</summary>
        PGenS1 = 10,
        /// <summary>Power station H.</summary>
        PGenH = 11,
        /// <summary>Load station Y1A.</summary>
        PLoadY1A = 12,
    }

    /// <summary>
    /// The voltage regulator's control mode.
    /// </summary>
    public enum ControlModeEnum
    {
        /// <summary>Manual (firing angle).</summary>
        Manual = 0,
        /// <summary>Automatic (regulated).</summary>
        Automatic = 1,
        /// <summary>Hold.</summary>
        Hold = 2,
    }

    /// <summary>
    /// The relay output the synchro-check drives.
    /// </summary>
    public enum RelayOutputEnum
    {
        /// <summary>Circuit breaker 1 operate relay.</summary>
        CB1OperateRelay = 0,
    }
}
