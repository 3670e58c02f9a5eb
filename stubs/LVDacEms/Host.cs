// Stand-in for the host program and its devices: the host's side of an instrument, i.e. its calls
// through the instrument's factory and its handlers for the instrument's events, driven by the
// console's commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;

namespace RaltaLia.LVDacEms
{
    /// <summary>
    /// The host: connects to an instrument's factory, subscribes to its events (printing each)
    /// and calls it; <see cref="Execute"/> runs one console command.
    /// </summary>
    public class Host
    {
        #region Fields
        /// <summary>
        /// The commands, as printed for an unknown command.
        /// </summary>
        public const string Usage =
            "commands: frame d0..d6 | scada Iac Vac Idc Hz | frame8960 v... | ranges ok|low | connect PORT | quit;" +
            " after connect: packages n... | network NAME | 8960 on|off | dai open N|closed | state SN STATE | state?" +
            " | stop | reconnect | language CODE | table | save FILE | load FILE | ask | close";

        /// <summary>
        /// Each command's usage line, printed when its arguments are bad.
        /// </summary>
        private static readonly Dictionary<string, string> usages = new Dictionary<string, string>
        {
            { "frame", "frame d0 d1 d2 d3 d4 d5 d6 (the 7 raw values of a 9063 frame)" },
            { "scada", "scada Iac Vac Idc Hz (RMS A, RMS V, A, Hz)" },
            { "frame8960", "frame8960 v... (the 8960's values)" },
            { "ranges", "ranges ok|low" },
            { "connect", "connect PORT (the instrument's port)" },
            { "packages", "packages n... (the 9063 package codes)" },
            { "network", "network Net_60Hz|Net_50Hz|Net_50HzB|Net_60HzB" },
            { "8960", "8960 on|off" },
            { "dai", "dai open N|closed" },
            { "state", "state SN Connected|Disconnected" },
            { "state?", "state?" },
            { "stop", "stop" },
            { "reconnect", "reconnect" },
            { "language", "language CODE (e.g. en, fr)" },
            { "table", "table" },
            { "save", "save FILE" },
            { "load", "load FILE" },
            { "ask", "ask" },
            { "close", "close" },
        };

        private readonly TextWriter output;
        #endregion

        #region Constructor
        /// <summary>
        /// A host over <paramref name="service"/> (the devices the console commands set),
        /// printing to <paramref name="output"/>.
        /// </summary>
        public Host(AcqService service, TextWriter output)
        {
            Service = service;
            this.output = output;
            Events = new HostEvents();
            Events.Loaded += e => Print("event Loaded: instance " + e.InstanceIndex);
            Events.Closing += e => Print("event Closing: instance " + e.InstanceIndex);
            Events.AskingData += e => Print("event AskingData: instance " + e.InstanceIndex);
            Events.SavingState += OnSavingState;
            Events.SettingsForDataTableChanged += () => Print("event SettingsForDataTableChanged");
            Events.RangeUpdateNeeded += OnRangeUpdateNeeded;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The acquisition service (the devices).
        /// </summary>
        public AcqService Service { get; }

        /// <summary>
        /// The sink the instrument's events arrive at (subscribe to its events to see them).
        /// </summary>
        public HostEvents Events { get; }

        /// <summary>
        /// The instrument, after <see cref="Connect"/>.
        /// </summary>
        public IInstrument Instrument { get; private set; }

        /// <summary>
        /// The instrument's form proxy, after <see cref="Connect"/>.
        /// </summary>
        public IWindowsFormProxy Proxy { get; private set; }
        #endregion

        #region Host calls
        /// <summary>
        /// Connects to the instrument served on <paramref name="port"/> (GaldaRioFactory.rem),
        /// gets its IInstrument and IWindowsFormProxy, and subscribes to its six events.
        /// </summary>
        public void Connect(int port)
        {
            LVAppFactory factory = (LVAppFactory)Activator.GetObject(typeof(LVAppFactory),
                "tcp://localhost:" + port + "/GaldaRioFactory.rem");
            IInstrument instrument = (IInstrument)factory.CreateInstance(typeof(IInstrument), null);
            IWindowsFormProxy proxy = (IWindowsFormProxy)factory.CreateInstance(typeof(IWindowsFormProxy), null);

            instrument.Loaded += Events.OnLoaded;
            instrument.Closing += Events.OnClosing;
            instrument.AskingData += Events.OnAskingData;
            ((ISavingStateInstrument)instrument).SavingState += Events.OnSavingState;
            ((IDataTableEms)instrument).SettingsForDataTableChanged += Events.OnSettingsForDataTableChanged;
            ((IRangeEI)instrument).RangeUpdateNeeded += Events.OnRangeUpdateNeeded;

            Instrument = instrument;
            Proxy = proxy;
            Print("connected to the instrument on port " + port);
        }

        /// <summary>
        /// AvailablePackages(packages, 0).
        /// </summary>
        public void AvailablePackages(params int[] packages9063)
        {
            Proxy.AvailablePackages(packages9063, 0);
        }

        /// <summary>
        /// SetACNetwork.
        /// </summary>
        public void SetACNetwork(ACNetwork network)
        {
            Proxy.SetACNetwork(network);
        }

        /// <summary>
        /// Set8960Available or Set8960NotAvailable.
        /// </summary>
        public void Set8960(bool available)
        {
            if (available)
            {
                Proxy.Set8960Available();
            }
            else
            {
                Proxy.Set8960NotAvailable();
            }
        }

        /// <summary>
        /// SetDAIOpened(moduleIndex).
        /// </summary>
        public void SetDAIOpened(int moduleIndex)
        {
            Proxy.SetDAIOpened(moduleIndex);
        }

        /// <summary>
        /// SetDAIClosed.
        /// </summary>
        public void SetDAIClosed()
        {
            Proxy.SetDAIClosed();
        }

        /// <summary>
        /// SetConnectionState.
        /// </summary>
        public void SetConnectionState(string serialNumber, ConnectionState state)
        {
            Proxy.SetConnectionState(serialNumber, state);
        }

        /// <summary>
        /// GetConnectionState.
        /// </summary>
        public ConnectionState GetConnectionState()
        {
            return Proxy.GetConnectionState();
        }

        /// <summary>
        /// StopGeneratorCtrl.
        /// </summary>
        public void Stop()
        {
            Proxy.StopGeneratorCtrl();
        }

        /// <summary>
        /// ReconnectGeneratorCtrl.
        /// </summary>
        public void Reconnect()
        {
            Proxy.ReconnectGeneratorCtrl();
        }

        /// <summary>
        /// SetLanguage(code).
        /// </summary>
        public void SetLanguage(string code)
        {
            Proxy.SetLanguage(code);
        }

        /// <summary>
        /// GetTableSetting and GetTableData: the columns and the values, in the same order.
        /// </summary>
        public void GetTable(out string instrument, out string instrumentName, out LVRecordSetting[] columns, out LVRecordData[] values)
        {
            instrument = "";
            instrumentName = "";
            ArrayList settings = new ArrayList();
            ArrayList data = new ArrayList();
            Proxy.GetTableSetting(ref instrument, ref instrumentName, ref settings);
            Proxy.GetTableData(ref data);
            columns = settings.Cast<LVRecordSetting>().ToArray();
            values = data.Cast<LVRecordData>().ToArray();
        }

        /// <summary>
        /// Prints the table: one line per column, its value beside it.
        /// </summary>
        public void PrintTable()
        {
            string instrument, instrumentName;
            LVRecordSetting[] columns;
            LVRecordData[] values;
            GetTable(out instrument, out instrumentName, out columns, out values);
            Print("table " + instrument + " (" + instrumentName + "): " + columns.Length + " columns, " + values.Length + " values");
            for (int i = 0; i < columns.Length; i++)
            {
                Print("  " + columns[i].ColumnName + (string.IsNullOrEmpty(columns[i].Unit) ? "" : " [" + columns[i].Unit + "]")
                    + " = " + values[i].Value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// GetSettings, written to <paramref name="file"/> with a BinaryFormatter.
        /// </summary>
        public void Save(string file)
        {
            IEmsSerializable state = Proxy.GetSettings();
            using (FileStream stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, state);
            }
            Print("saved " + state.GetType().Name + " to " + file);
        }

        /// <summary>
        /// <paramref name="file"/> read with a BinaryFormatter, given to SetSettings(state, "").
        /// </summary>
        public void Load(string file)
        {
            object state;
            using (FileStream stream = File.OpenRead(file))
            {
                state = new BinaryFormatter().Deserialize(stream);
            }
            Proxy.SetSettings((IEmsSerializable)state, "");
            Print("loaded " + state.GetType().Name + " from " + file);
        }

        /// <summary>
        /// AskData.
        /// </summary>
        public void AskData()
        {
            Instrument.AskData();
        }

        /// <summary>
        /// Close (the instrument closes its form and ends).
        /// </summary>
        public void Close()
        {
            Proxy.Close();
        }
        #endregion

        #region Console commands
        /// <summary>
        /// Runs one console command (see <see cref="Usage"/>). Bad input prints a usage line and
        /// is ignored; an exception from the instrument is printed. Returns false for <c>quit</c>.
        /// </summary>
        public bool Execute(string line)
        {
            string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            string command = words[0];
            string[] args = words.Skip(1).ToArray();
            if (command == "quit")
            {
                return false;
            }
            try
            {
                string usage;
                if (!usages.TryGetValue(command, out usage))
                {
                    Print("unknown command " + command + "; " + Usage);
                }
                else if (!Run(command, args))
                {
                    Print("usage: " + usage);
                }
            }
            catch (Exception e)
            {
                Print(command + ": " + e.GetType().Name + ": " + e.Message +
                    (e.InnerException == null ? "" : " (" + e.InnerException.Message + ")"));
            }
            return true;
        }

        /// <summary>
        /// Runs the command; false when the input is bad.
        /// </summary>
        private bool Run(string command, string[] args)
        {
            float[] numbers;
            int number;
            switch (command)
            {
                #region Devices
                case "frame":
                    if (!ParseFloats(args, out numbers) || numbers.Length != AcqService.FrameLength)
                    {
                        return false;
                    }
                    Service.Frame = numbers;
                    return true;

                case "scada":
                    if (!ParseFloats(args, out numbers) || numbers.Length != 4)
                    {
                        return false;
                    }
                    Service.SetScada(numbers[0], numbers[1], numbers[2], numbers[3]);
                    return true;

                case "frame8960":
                    if (!ParseFloats(args, out numbers) || numbers.Length == 0)
                    {
                        return false;
                    }
                    Service.Frame8960 = numbers;
                    return true;

                case "ranges":
                    if (args.Length != 1 || (args[0] != "ok" && args[0] != "low"))
                    {
                        return false;
                    }
                    Service.RangesLow = args[0] == "low";
                    return true;

                case "connect":
                    if (args.Length != 1 || !ParseInt(args[0], out number))
                    {
                        return false;
                    }
                    Connect(number);
                    return true;
                #endregion
            }

            #region Host calls
            if (Proxy == null)
            {
                Print(command + ": connect PORT first");
                return true;
            }
            switch (command)
            {
                case "packages":
                    int[] packages = new int[args.Length];
                    for (int i = 0; i < args.Length; i++)
                    {
                        if (!ParseInt(args[i], out packages[i]))
                        {
                            return false;
                        }
                    }
                    AvailablePackages(packages);
                    return true;

                case "network":
                    ACNetwork network;
                    if (args.Length != 1 || !TryParseName(args[0], out network))
                    {
                        return false;
                    }
                    SetACNetwork(network);
                    return true;

                case "8960":
                    if (args.Length != 1 || (args[0] != "on" && args[0] != "off"))
                    {
                        return false;
                    }
                    Set8960(args[0] == "on");
                    return true;

                case "dai":
                    if (args.Length == 2 && args[0] == "open" && ParseInt(args[1], out number))
                    {
                        SetDAIOpened(number);
                        return true;
                    }
                    if (args.Length == 1 && args[0] == "closed")
                    {
                        SetDAIClosed();
                        return true;
                    }
                    return false;

                case "state":
                    ConnectionState state;
                    if (args.Length != 2 || !TryParseName(args[1], out state))
                    {
                        return false;
                    }
                    SetConnectionState(args[0], state);
                    return true;

                case "state?":
                    if (args.Length != 0)
                    {
                        return false;
                    }
                    Print("connection state: " + GetConnectionState());
                    return true;

                case "language":
                    if (args.Length != 1)
                    {
                        return false;
                    }
                    SetLanguage(args[0]);
                    return true;

                case "save":
                case "load":
                    if (args.Length != 1)
                    {
                        return false;
                    }
                    if (command == "save")
                    {
                        Save(args[0]);
                    }
                    else
                    {
                        Load(args[0]);
                    }
                    return true;
            }

            if (args.Length != 0)
            {
                return false;
            }
            switch (command)
            {
                case "stop":
                    Stop();
                    break;
                case "reconnect":
                    Reconnect();
                    break;
                case "table":
                    PrintTable();
                    break;
                case "ask":
                    AskData();
                    break;
                case "close":
                    Close();
                    break;
            }
            return true;
            #endregion
        }
        #endregion

        #region Private methods
        private void OnSavingState(LVSavedStateEventArgs e)
        {
            Print("event SavingState: " + e.StateType.Name);
        }

        private void OnRangeUpdateNeeded(int rangeSelection, int module9063Index)
        {
            Service.GetModule(module9063Index).RangesLow = false;
            Print("event RangeUpdateNeeded: " + (RangeSelection)rangeSelection + " (" + rangeSelection +
                "), module " + module9063Index + ": ranges set to E5/HIGH");
        }

        private void Print(string text)
        {
            output.WriteLine(text);
        }

        private static bool ParseInt(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        private static bool ParseFloats(string[] texts, out float[] values)
        {
            values = new float[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                if (!float.TryParse(texts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An enum member by its name (numbers are refused).
        /// </summary>
        private static bool TryParseName<T>(string text, out T value) where T : struct
        {
            value = default(T);
            return Enum.GetNames(typeof(T)).Contains(text) && Enum.TryParse(text, out value);
        }
        #endregion
    }
}
