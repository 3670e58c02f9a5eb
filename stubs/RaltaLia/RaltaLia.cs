// Stand-in for the vendor framework's application base (namespace RaltaLia): the application
// registry, the instrument and module bases, the remoting factory and form proxy the host calls,
// the instrument interfaces and their event delegates and arguments, and the data-table records.
// Written from its callers in src/; not the vendor's code.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;

namespace RaltaLia
{
    #region Application

    /// <summary>
    /// The per-process application registry: every application object registers itself when it is
    /// built, and <see cref="GetApp"/> finds it again by its exact type. It is served over remoting.
    /// </summary>
    public class LVApp : MarshalByRefObject
    {
        #region Attributes
        private static readonly Dictionary<Type, LVApp> apps = new Dictionary<Type, LVApp>();

        /// <summary>
        /// The application's main form.
        /// </summary>
        protected Form mMainForm;

        /// <summary>
        /// The application-level settings (item 0 = UI language).
        /// </summary>
        protected LVAppSettings mSettings;

        /// <summary>
        /// The acquisition service's factory.
        /// </summary>
        protected object mAcqFactory;

        /// <summary>
        /// The host (parent) window handle.
        /// </summary>
        internal IntPtr mWndParent;
        #endregion

        #region Constructor
        /// <summary>
        /// Registers this object under its runtime type.
        /// </summary>
        protected LVApp()
        {
            apps[GetType()] = this;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the registered application object of exactly that type, or null.
        /// </summary>
        public static LVApp GetApp(Type appType)
        {
            LVApp app;
            return apps.TryGetValue(appType, out app) ? app : null;
        }

        /// <summary>
        /// The host (parent) window handle; 0 when the application runs on its own.
        /// </summary>
        public IntPtr GetWndParent()
        {
            return mWndParent;
        }

        /// <summary>
        /// Served objects live as long as the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The application's main form.
        /// </summary>
        public Form MainForm
        {
            get { return mMainForm; }
        }

        /// <summary>
        /// The application-level settings.
        /// </summary>
        public LVAppSettings Settings
        {
            get { return mSettings; }
        }
        #endregion
    }

    /// <summary>
    /// The base of an instrument application: built with the acquisition service's factory and the
    /// host window handle.
    /// </summary>
    public class LVInstrument : LVApp, IDisposable
    {
        #region Constructor
        /// <summary>
        /// Keeps the factory in <c>mAcqFactory</c> and the window handle (0 when empty).
        /// </summary>
        public LVInstrument(IFactory acqFactory, string hMainWnd)
        {
            mAcqFactory = acqFactory;
            mWndParent = (IntPtr)(hMainWnd == "" ? 0 : long.Parse(hMainWnd));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Releases the instrument. The registration stays, so late callbacks still find it.
        /// </summary>
        public virtual void Dispose()
        {
        }
        #endregion
    }

    /// <summary>
    /// The application-level settings; item 0 is the UI language.
    /// </summary>
    public class LVAppSettings
    {
        /// <summary>
        /// One application setting.
        /// </summary>
        public class LVAppSettingItem
        {
            /// <summary>
            /// The setting's value.
            /// </summary>
            public object Value { get; set; }
        }

        private readonly LVAppSettingItem[] items = { new LVAppSettingItem() };

        /// <summary>
        /// The setting at that index.
        /// </summary>
        public LVAppSettingItem this[int index]
        {
            get { return items[index]; }
        }
    }

    #endregion

    #region Module

    /// <summary>
    /// Something initialized after it is built.
    /// </summary>
    public interface IInitializable
    {
        /// <summary>
        /// Initializes the object; 0 on success.
        /// </summary>
        int Initialize();
    }

    /// <summary>
    /// The host of a module: it owns the module form, the acquisition service's factory and the
    /// instrument's own remoting port. It is not a control.
    /// </summary>
    public class LVModule : IDisposable
    {
        #region Attributes
        /// <summary>
        /// The acquisition service's factory.
        /// </summary>
        protected IFactory mAcqFactory;

        private readonly List<Form> controls = new List<Form>();
        #endregion

        #region Properties
        /// <summary>
        /// The acquisition service's factory.
        /// </summary>
        public IFactory AcqFactory
        {
            get { return mAcqFactory; }
        }

        /// <summary>
        /// The forms of the module (a plain list: the forms stay top-level).
        /// </summary>
        public List<Form> Controls
        {
            get { return controls; }
        }

        /// <summary>
        /// The module form: the first form added to <see cref="Controls"/>, or null.
        /// </summary>
        public Form ModuleForm
        {
            get { return controls.Count > 0 ? controls[0] : null; }
        }

        /// <summary>
        /// The instrument's own TCP remoting port (0 = any free port).
        /// </summary>
        public int ClientPort { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Releases the module (nothing by default).
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Starts the instrument of that type (nothing by default).
        /// </summary>
        public virtual void StartInstrument(Type instrument)
        {
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Sets up the acquisition (nothing by default).
        /// </summary>
        protected virtual void InitializeAcq()
        {
        }

        /// <summary>
        /// Couples the module with a known instrument over remoting (nothing by default).
        /// </summary>
        protected virtual void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri)
        {
        }

        /// <summary>
        /// Called when the instrument closes (nothing by default).
        /// </summary>
        protected virtual void OnInstrumentClosing(LVInstrumentEventArgs e)
        {
        }

        /// <summary>
        /// Called when the instrument has loaded (nothing by default).
        /// </summary>
        protected virtual void OnInstrumentLoaded(LVInstrumentEventArgs e)
        {
        }
        #endregion
    }

    #endregion

    #region Remoting: factory and form proxy

    /// <summary>
    /// The remoting factory the host calls to reach the instrument.
    /// </summary>
    public class LVAppFactory : MarshalByRefObject
    {
        /// <summary>
        /// Returns the object that serves that interface (none by default).
        /// </summary>
        public virtual object CreateInstance(Type interfaceType, object[] args)
        {
            return null;
        }

        /// <summary>
        /// Served objects live as long as the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// What the host calls on the instrument's main form (through <see cref="LVAppFormProxy"/>).
    /// </summary>
    public interface IWindowsFormProxy
    {
        /// <summary>Closes the form.</summary>
        void Close();
        /// <summary>Sets the UI language.</summary>
        void SetLanguage(string language);
        /// <summary>Gives the data-table columns.</summary>
        void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting);
        /// <summary>Gives the data-table values.</summary>
        void GetTableData(ref ArrayList data);
        /// <summary>Gives the instrument's state.</summary>
        IEmsSerializable GetSettings();
        /// <summary>Restores the instrument's state.</summary>
        void SetSettings(IEmsSerializable settings, string daiVersion);
        /// <summary>Tells the packages installed.</summary>
        void AvailablePackages(int[] packages9063, int packages8960);
        /// <summary>Stops the generator control.</summary>
        void StopGeneratorCtrl();
        /// <summary>Reconnects the generator control.</summary>
        void ReconnectGeneratorCtrl();
        /// <summary>Tells the AC network.</summary>
        void SetACNetwork(ACNetwork network);
        /// <summary>Tells that the 8960 is not available.</summary>
        void Set8960NotAvailable();
        /// <summary>Tells that the 8960 is available.</summary>
        void Set8960Available();
        /// <summary>Tells that a module's DAI was opened.</summary>
        void SetDAIOpened(int moduleIndex);
        /// <summary>Tells that the DAI was closed.</summary>
        void SetDAIClosed();
        /// <summary>Tells the module link state.</summary>
        void SetConnectionState(string serialNumber, ConnectionState state);
        /// <summary>Gives the module link state.</summary>
        ConnectionState GetConnectionState();
    }

    /// <summary>
    /// The remote-callable proxy of an instrument's main form. It notes when the form starts
    /// closing; derived proxies marshal their calls onto the form's thread.
    /// </summary>
    public class LVAppFormProxy : MarshalByRefObject, IWindowsFormProxy
    {
        #region Nested delegates
        /// <summary>Marshals <see cref="SetLanguage"/> onto the form's thread.</summary>
        public delegate void SetLanguageGoodThread(string language);
        /// <summary>Marshals <see cref="GetTableSetting"/> onto the form's thread.</summary>
        public delegate void GetTableSettingThreadSafe(ref string instrument, ref string instrumentName, ref ArrayList setting);
        /// <summary>Marshals <see cref="GetTableData"/> onto the form's thread.</summary>
        public delegate void GetTableDataThreadSafe(ref ArrayList data);
        /// <summary>Marshals <see cref="AvailablePackages"/> onto the form's thread.</summary>
        public delegate void AvailablePackagesThreadSafe(int[] packages9063, int packages8960);
        #endregion

        #region Attributes
        /// <summary>
        /// The instrument's main form.
        /// </summary>
        protected Form mInstrumentMainForm;

        /// <summary>
        /// True once the main form has started closing.
        /// </summary>
        protected bool mInstrumentIsClosing;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the proxy of that form.
        /// </summary>
        public LVAppFormProxy(Form f)
        {
            mInstrumentMainForm = f;
            f.FormClosing += (sender, e) => mInstrumentIsClosing = true;
        }
        #endregion

        #region Public Methods
        /// <summary>Closes the form (nothing by default).</summary>
        public virtual void Close()
        {
        }

        /// <summary>Sets the UI language (nothing by default).</summary>
        public virtual void SetLanguage(string language)
        {
        }

        /// <summary>Gives the data-table columns (none by default).</summary>
        public virtual void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting)
        {
        }

        /// <summary>Gives the data-table values (none by default).</summary>
        public virtual void GetTableData(ref ArrayList data)
        {
        }

        /// <summary>Gives the instrument's state (null by default).</summary>
        public virtual IEmsSerializable GetSettings()
        {
            return null;
        }

        /// <summary>Restores the instrument's state (nothing by default).</summary>
        public virtual void SetSettings(IEmsSerializable settings, string daiVersion)
        {
        }

        /// <summary>Tells the packages installed (nothing by default).</summary>
        public virtual void AvailablePackages(int[] packages9063, int packages8960)
        {
        }

        /// <summary>Stops the generator control (nothing by default).</summary>
        public virtual void StopGeneratorCtrl()
        {
        }

        /// <summary>Reconnects the generator control (nothing by default).</summary>
        public virtual void ReconnectGeneratorCtrl()
        {
        }

        /// <summary>Tells the AC network (nothing by default).</summary>
        public virtual void SetACNetwork(ACNetwork network)
        {
        }

        /// <summary>Tells that the 8960 is not available (nothing by default).</summary>
        public virtual void Set8960NotAvailable()
        {
        }

        /// <summary>Tells that the 8960 is available (nothing by default).</summary>
        public virtual void Set8960Available()
        {
        }

        /// <summary>Tells that a module's DAI was opened (nothing by default).</summary>
        public virtual void SetDAIOpened(int moduleIndex)
        {
        }

        /// <summary>Tells that the DAI was closed (nothing by default).</summary>
        public virtual void SetDAIClosed()
        {
        }

        /// <summary>Tells the module link state (nothing by default).</summary>
        public virtual void SetConnectionState(string serialNumber, ConnectionState state)
        {
        }

        /// <summary>Gives the module link state (Disconnected by default).</summary>
        public virtual ConnectionState GetConnectionState()
        {
            return ConnectionState.Disconnected;
        }

        /// <summary>
        /// Served objects live as long as the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
        #endregion
    }

    #endregion

    #region Instrument interfaces, delegates and event arguments

    /// <summary>Raised when the instrument closes.</summary>
    public delegate void InstrumentClosingHandler(LVInstrumentEventArgs e);

    /// <summary>Raised when the instrument has loaded.</summary>
    public delegate void InstrumentLoadedHandler(LVInstrumentEventArgs e);

    /// <summary>Raised when the instrument asks the host to read its data.</summary>
    public delegate void InstrumentAskingHandler(LVInstrumentEventArgs e);

    /// <summary>Raised when the instrument saves its state.</summary>
    public delegate void InstrumentSavingStateHandler(LVSavedStateEventArgs e);

    /// <summary>Raised when the settings shown in the data table change.</summary>
    public delegate void InstrumentSettingsForDataTableChangedHandler();

    /// <summary>Raised when the instrument needs other input ranges from the host.</summary>
    public delegate void InstrumentRangeUpdateNeededHandler(int rangeSelection, int module9063Index);

    /// <summary>
    /// An instrument the host runs: it tells when it has loaded, when it closes and when it asks
    /// for its data to be read.
    /// </summary>
    public interface IInstrument
    {
        /// <summary>Occurs when the instrument has loaded.</summary>
        event InstrumentLoadedHandler Loaded;
        /// <summary>Occurs when the instrument closes.</summary>
        event InstrumentClosingHandler Closing;
        /// <summary>Occurs when the instrument asks for its data to be read.</summary>
        event InstrumentAskingHandler AskingData;
        /// <summary>Raises <see cref="AskingData"/>.</summary>
        void AskData();
    }

    /// <summary>
    /// An instrument that gives its state to the host when it closes.
    /// </summary>
    public interface ISavingStateInstrument
    {
        /// <summary>Occurs when the instrument saves its state.</summary>
        event InstrumentSavingStateHandler SavingState;
    }

    /// <summary>
    /// The arguments of the instrument's events.
    /// </summary>
    [Serializable]
    public class LVInstrumentEventArgs : EventArgs
    {
        /// <summary>Builds the arguments (instance 0).</summary>
        public LVInstrumentEventArgs(object instrument)
        {
        }

        /// <summary>Builds the arguments.</summary>
        public LVInstrumentEventArgs(object instrument, int instanceIndex)
        {
            InstanceIndex = instanceIndex;
        }

        /// <summary>The instrument's instance index.</summary>
        public int InstanceIndex { get; private set; }
    }

    /// <summary>
    /// The arguments of the saving-state event: the saved record and its type.
    /// </summary>
    [Serializable]
    public class LVSavedStateEventArgs : EventArgs
    {
        /// <summary>Builds the arguments.</summary>
        public LVSavedStateEventArgs(object state, Type stateType)
        {
            State = state;
            StateType = stateType;
        }

        /// <summary>The saved record.</summary>
        public object State { get; private set; }

        /// <summary>The saved record's type.</summary>
        public Type StateType { get; private set; }
    }

    #endregion

    #region Data table records

    /// <summary>
    /// One column header of the host's data table.
    /// </summary>
    [Serializable]
    public class LVRecordSetting
    {
        /// <summary>Builds an empty header.</summary>
        public LVRecordSetting()
        {
        }

        /// <summary>Builds a header (the instrument and the extra text are not kept).</summary>
        public LVRecordSetting(string instrument, string columnName, string unit, string extra)
        {
            ColumnName = columnName;
            Unit = unit;
        }

        /// <summary>The column's name.</summary>
        public string ColumnName { get; private set; }
        /// <summary>The column's unit.</summary>
        public string Unit { get; private set; }
    }

    /// <summary>
    /// One value of the host's data table.
    /// </summary>
    [Serializable]
    public class LVRecordData
    {
        /// <summary>Builds an empty value.</summary>
        public LVRecordData()
        {
        }

        /// <summary>Builds a value (the instrument is not kept).</summary>
        public LVRecordData(string instrument, string columnName, float value)
        {
            ColumnName = columnName;
            Value = value;
        }

        /// <summary>The column's name.</summary>
        public string ColumnName { get; private set; }
        /// <summary>The value.</summary>
        public float Value { get; private set; }
    }

    #endregion
}
