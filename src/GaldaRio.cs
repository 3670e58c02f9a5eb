/*
 * Runs a generator-control instrument as its own Windows Forms process, which a host drives over
 * .NET remoting. Main reads the command line, then builds and initializes the module, and then
 * constructs the GaldaRio object. That constructor registers a TCP channel and a singleton
 * factory, through which the host obtains the instrument or a proxy on its main form. The instance
 * raises Loaded, AskingData, SettingsForDataTableChanged, RangeUpdateNeeded, SavingState and
 * Closing to subscribers. The proxy forwards host calls to the module form and marshals the
 * UI-bound ones onto the form's thread. Closing the main form saves state, notifies Closing
 * subscribers and disposes the instrument and module.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using RaltaLia;
using RaltaLia.Instruments.GaldaRio;
using RaltaLia.LVDacEms.LVEmsCommon;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using RaltaLia.Localization;
using System.Threading;


namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Main creates one instance per process. Static code reaches it through GetApp, using the type
    /// recorded in the constructor.
    /// </summary>
    public class GaldaRio : LVInstrument, IInstrument, IDataTableEms, ISavingStateInstrument, IRangeEI
    {
        protected GaldaRioModule module;
        protected LVAppSettings appSettings;

        /// <summary>
        /// Type of this class.
        /// </summary>
        protected static Type generatorCtrlType;

        /// <summary>
        /// Comes from the fifth command-line argument and is 0 when that argument is absent. It is
        /// placed in the event args of Loaded and of the Closing raised when the form closes.
        /// </summary>
        private int instance;

        /// <summary>
        /// Static so that Main can set it from the fourth argument (0 when absent). Every
        /// RangeUpdateNeeded sends it alongside the range value.
        /// </summary>
        private static int module9063Index = 0;

        /// <summary>
        /// Activator.GetObject returns a proxy for the remote IFactory at uri without contacting
        /// it, and that proxy goes to the base class. The module must already be initialized,
        /// because ModuleForm and ClientPort are read here. A second construction in the same
        /// process would register a channel with the same name again, which ChannelServices
        /// rejects.
        /// </summary>
        public GaldaRio(GaldaRioModule generatorCtrlModule, String uri, String ahMainWnd, int index) :
            base((RaltaLia.AcqInterfaces.IFactory)Activator.GetObject(typeof(RaltaLia.AcqInterfaces.IFactory), uri), ahMainWnd)
        {
            InitRemoteService(typeof(GaldaRio), typeof(GaldaRioFactory), generatorCtrlModule.ClientPort);
            instance = index;
            mMainForm = generatorCtrlModule.ModuleForm;
            module = generatorCtrlModule;

            // Recorded for GetApp. Until a constructor has run, GetApp has no type to look up.
            generatorCtrlType = this.GetType();
            mSettings = new LVAppSettings();
            // Saving and disposal hang on Closed, so they run after the form has closed. Load
            // starts the short wait for a Loaded subscriber.
            mMainForm.Closed += new EventHandler(OnMainFormClosing);
            mMainForm.Load += new EventHandler(OnMainFormLoading);
        }

        /// <summary>
        /// Release resources created during the execution.
        /// </summary>
        public override void Dispose()
        {
            // When Dispose is reached directly rather than through the form close, subscribers
            // still get Closing, but without the instance index that the form-close path adds.
            if (Closing != null)
            {
                Closing(new LVInstrumentEventArgs(this));
            }
            // A new delegate for the same method and target compares equal to the one added, so
            // these lines do remove the handlers.
            mMainForm.Closed -= new EventHandler(OnMainFormClosing);
            mMainForm.Load -= new EventHandler(OnMainFormLoading);
            // The module is released before the base class disposes its own resources.
            module.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Casts whatever LVApp returns for the type stored by the constructor. Before any
        /// construction, that type is null.
        /// </summary>
        public static GaldaRio GetApp()
        {
            return (GaldaRio)LVApp.GetApp(generatorCtrlType);
        }

        #region Properties
        public RaltaLia.AcqInterfaces.IFactory AcqFactory
        {
            get
            {
                return (RaltaLia.AcqInterfaces.IFactory)mAcqFactory;
            }
        }

        /// <summary>
        /// Return the module.
        /// </summary>
        public GaldaRioModule Module
        {
            get
            {
                return module;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the software is closing.
        /// </summary>
        public event InstrumentClosingHandler Closing;

        /// <summary>
        /// Occurs when the software has loaded
        /// </summary>
        public event InstrumentLoadedHandler Loaded;

        /// <summary>
        /// Occurs when the software is asking data.
        /// </summary>
        public event InstrumentAskingHandler AskingData;

        /// <summary>
        /// Occurs when the software saves its state.
        /// </summary>
        public event InstrumentSavingStateHandler SavingState;

        public event InstrumentSettingsForDataTableChangedHandler SettingsForDataTableChanged;

        public event InstrumentRangeUpdateNeededHandler RangeUpdateNeeded;
        #endregion

        #region Public Methods
        public void OnSettingsChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Main process.
        /// </summary>
        public void run()
        {
            // Blocks in the message loop until the main form closes, so Main calls it last.
            Application.Run(mMainForm);
        }

        /// <summary>
        /// Tell to the client that it has to send the values of the meters.
        /// </summary>
        public void AskData()
        {
            if (AskingData != null)
            {
                AskingData(new LVInstrumentEventArgs(this));
            }
        }

        /// <summary>
        /// The settings used for the data table have been modified.
        /// </summary>
        public void SendSettingsForDataTableChanged()
        {
            if (SettingsForDataTableChanged != null)
            {
                SettingsForDataTableChanged();
            }
        }

        /// <summary>
        /// The index range has been changed.
        /// </summary>
        public void SendRangeUpdateNeeded(LVEmsGlobal.RangeSelection value)
        {
            if (RangeUpdateNeeded != null)
            {
                // The enum is sent as its integer value, paired with the module index set in Main.
                RangeUpdateNeeded((int)value, module9063Index);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Opens a TCP channel on portNumber, named after the instrument type, and publishes the
        /// factory type at its class name plus ".rem". For GaldaRioFactory that URI is
        /// GaldaRioFactory.rem.
        /// </summary>
        private static void InitRemoteService(Type instrumentType, Type instrumentFactoryType, int portNumber)
        {
            string channelName = instrumentType.FullName + ".Channel";

            IDictionary props = new System.Collections.Hashtable();

            props["name"] = channelName;
            props["port"] = portNumber;
            // With rejectRemoteRequests set, the channel only accepts calls from the local
            // machine.
            props["rejectRemoteRequests"] = true;

            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Full level lets the server formatter deserialize every serializable type in incoming
            // calls, not only the reduced default set.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
            IChannel ch = new TcpChannel(props,
            new BinaryClientFormatterSinkProvider(),
            serverProvider);

            ChannelServices.RegisterChannel(ch, false);

            // Singleton mode means one factory object answers every remote call.
            RemotingConfiguration.RegisterWellKnownServiceType(instrumentFactoryType, instrumentFactoryType.Name + ".rem", WellKnownObjectMode.Singleton);
        }

        private void OnMainFormLoading(object sender, EventArgs e)
        {
            // Wait a little for a client to subscribe to the Loaded event.
            for (int wait = 0; Loaded == null && wait < 10; wait++)
            {
                // DoEvents keeps the form responsive during each 100 ms pause.
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // If nobody has subscribed within about one second (10 rounds of 100 ms), Loaded is
            // skipped and never retried.
            if (Loaded != null)
            {
                Loaded(new LVInstrumentEventArgs(this, instance));
            }
        }

        private void OnMainFormClosing(object sender, EventArgs e)
        {
            // State is saved first, before subscribers hear Closing and before Dispose tears down
            // the module.
            SaveState();
            if (Closing != null)
            {
                Closing(new LVInstrumentEventArgs(this, instance));
                // The host has been told: Dispose, which follows, does not tell it again.
                Closing = null;
            }
            this.Dispose();
        }

        /// <summary>
        /// Save the settings of the device.
        /// </summary>
        private void SaveState()
        {
            // The snapshot is built only when someone listens. module.GetSettings fills a new
            // serializable from the form's settings, and the event carries that object with its
            // runtime type.
            if (SavingState != null)
            {
                GaldaRio thisApp = GaldaRio.GetApp();
                GaldaRioModule module = thisApp.Module;

                GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)module.ModuleForm).SettingsGeneratorCtrl;

                GaldaRioSerializable GeneratorCtrlSerializable = new GaldaRioSerializable();
                module.GetSettings(ref GeneratorCtrlSerializable, GeneratorCtrlSettings);

                SavingState(new LVSavedStateEventArgs(GeneratorCtrlSerializable, GeneratorCtrlSerializable.GetType()));
            }
        }
        #endregion
        #region Main Method
        /// <summary>
        /// With three or more arguments: args[0] is the acquisition URI (the module gets the port
        /// parsed from it), args[1] is the parent window handle as an integer, and args[2] is the
        /// port for this process's channel. Optional args[3] gives the module index and args[4] the
        /// instance index. For example, four arguments with args[3] = 2 give module index 2 and
        /// instance 0. With fewer than three arguments, fixed local ports and no parent window are
        /// used.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region Initializing ressources
            // Resources must be ready before any form is built.
            LVLanguage.InitializeResourceManager();
            #endregion

            Application.EnableVisualStyles();

            GaldaRioModule GeneratorCtrlModule;
            GaldaRio GeneratorCtrl;

            if (args.Length >= 3)
            {
                int iAcqServerPort = RaltaLia.Net.LVTcpBase.ParseURIPort(args[0]);

                int instrumentServerPort = int.Parse(args[2]);

                GeneratorCtrlModule = new GaldaRioModule((IntPtr)System.Convert.ToInt32(args[1]), new GaldaRioSettings(), iAcqServerPort);
                // Set before the constructor, which reads ClientPort to open the channel.
                GeneratorCtrlModule.ClientPort = instrumentServerPort;

                GeneratorCtrlModule.Initialize();

                // args[1] is passed on again as text in ahMainWnd.
                GeneratorCtrl = new GaldaRio(GeneratorCtrlModule, args[0], args[1], args.Length > 4 ? int.Parse(args[4]) : 0);

            }
            else
            {
                // Standalone case: a zero handle means no parent window, and ClientPort is not
                // assigned here.
                GeneratorCtrlModule = new GaldaRioModule(IntPtr.Zero, new GaldaRioSettings(), 9240);
                GeneratorCtrlModule.Initialize();

                string GeneratorCtrlMachineURI = "tcp://localhost:" + 9165.ToString() + "/LVDacEmsAcq.rem";

                GeneratorCtrl = new GaldaRio(GeneratorCtrlModule, GeneratorCtrlMachineURI, "", 0);
            }

            // The same index goes to the form, the static field used by SendRangeUpdateNeeded, and
            // the module.
            int moduleIndex = args.Length > 3 ? System.Convert.ToInt32(args[3]) : 0;
            ((GaldaRioModuleForm)GeneratorCtrlModule.ModuleForm).SetModule9063Index(moduleIndex);
            module9063Index = moduleIndex;
            GeneratorCtrlModule.SetModule9063Index(moduleIndex);
            ((GaldaRioModuleForm)GeneratorCtrlModule.ModuleForm).SetModule8960Index(0);

            // Module threads start before the message loop begins.
            GeneratorCtrlModule.StartThreads();

            GeneratorCtrl.run();
        }
        #endregion
    }
    #region ClassGaldaRioFactory
    /// <summary>
    /// Remoting creates and shares one instance of this class. It hands out the running instrument,
    /// or a proxy over its main form.
    /// </summary>
    public class GaldaRioFactory : LVAppFactory
    {
        #region Constructor
        public GaldaRioFactory()
        {
        }
        #endregion

        /// <summary>
        /// Create the objects
        /// </summary>
        /// <param name="interfaceType"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public override Object CreateInstance(Type interfaceType, Object[] args)
        {
             string strName = interfaceType.Name;
             Object returnObject = null;

             // The match is on the interface's simple name. Asking for IWindowsFormProxy gives a
             // new proxy on every call, or null when there is no main form.
             switch (strName)
             {
                 case "IInstrument" :

                     returnObject = (GaldaRio)LVApp.GetApp(typeof(GaldaRio));
                     break;

                 case "IWindowsFormProxy":             
                                   
                     Form instrumentForm = GaldaRio.GetApp().MainForm;
                     if (instrumentForm != null)
                     {
                         returnObject = new GaldaRioFormProxy(instrumentForm);
                     }
                     break;

                 default :

                     // Any other interface name throws, with a message naming the interface and
                     // this factory.
                     throw new Exception("Le type " + interfaceType.FullName + " n'est pas connu de " + this.GetType().FullName);
             }

            return returnObject;
        }
    }
    #endregion
    #region FormProxy
    /// <summary>
    /// Methods that touch the form check InvokeRequired and re-enter themselves through Invoke, so
    /// their else branches run on the form's thread. The remaining methods call the form on the
    /// caller's thread.
    /// </summary>
    internal class GaldaRioFormProxy : LVAppFormProxy
    {
        #region Constructor
        public GaldaRioFormProxy(Form f) :
            base(f)
        {
        }
        #endregion

        #region Public Methods
        public override void Close()
        {
            // On the UI thread, releaseParent runs before the form is closed.
            if (mInstrumentMainForm.InvokeRequired)
            {
                mInstrumentMainForm.Invoke(new MethodInvoker(this.Close));
            }
            else
            {
                ((GaldaRioModuleForm)mInstrumentMainForm).releaseParent();
                mInstrumentMainForm.Close();
            }
        }

        public override void SetLanguage(string language)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                mInstrumentMainForm.Invoke(new SetLanguageGoodThread(this.SetLanguage), new object[] { language });
            }
            else
            {
                // Ignored once the instrument is marked as closing. Otherwise the language is
                // applied and also stored in the first app setting.
                if (!this.mInstrumentIsClosing)
                {
                    LVLanguage.SetLanguage(language);
                    GaldaRio.GetApp().Settings[0].Value = language;
                }
            }
        }

        public override void GetTableSetting(ref String instrument, ref String instrumentName, ref ArrayList setting)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                // Invoke hands this array to the re-entered call, which writes its ref results
                // back into it. The values are then copied out after Invoke returns.
                Object[] values = { instrument, instrumentName, setting };
                mInstrumentMainForm.Invoke(new GetTableSettingThreadSafe(this.GetTableSetting), values);
                instrument = (String)values[0];
                instrumentName = (String)values[1];
                setting = (ArrayList)values[2];
            }
            else
            {
                ((GaldaRioModuleForm)mInstrumentMainForm).GetTableSetting(ref instrument, ref instrumentName, ref setting);
            }
        }

        public override void GetTableData(ref ArrayList data)
        {
            if (mInstrumentMainForm.InvokeRequired)
            {
                // Same array round trip as GetTableSetting, for the single data list.
                object[] values = { data };
                mInstrumentMainForm.Invoke(new GetTableDataThreadSafe(this.GetTableData), values);
                data = (ArrayList)values[0];
            }
            else
            {
                ((GaldaRioModuleForm)mInstrumentMainForm).GetTableData(ref data);
            }
        }

        /// <summary>
        /// Builds a fresh snapshot on each call, the same way SaveState does.
        /// </summary>
        public override IEmsSerializable GetSettings()
        {
            GaldaRio thisApp = GaldaRio.GetApp();
            GaldaRioModule module = thisApp.Module;

            GaldaRioSerializable GeneratorCtrlSerializable = new GaldaRioSerializable();

            GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)mInstrumentMainForm).SettingsGeneratorCtrl;

            module.GetSettings(ref GeneratorCtrlSerializable, GeneratorCtrlSettings);

            return GeneratorCtrlSerializable;
        }

        /// <summary>
        /// The cast requires a GaldaRioSerializable, so any other IEmsSerializable throws
        /// InvalidCastException.
        /// </summary>
        public override void SetSettings(IEmsSerializable generatorCtrlDeserialize, string daiVersion)
        {
            GaldaRio thisApp = GaldaRio.GetApp();
            GaldaRioModule module = thisApp.Module;

            GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)mInstrumentMainForm).SettingsGeneratorCtrl;

            module.SetSettings((GaldaRioSerializable)generatorCtrlDeserialize, GeneratorCtrlSettings);

        }

        /// <summary>
        /// Passes the packages available on the machine to the main form.
        /// </summary>
        /// <param name="packages9063"></param>
        /// <param name="packages8960"></param>
        public override void AvailablePackages(int[] packages9063, int packages8960)
        {
            // Both arguments are boxed into the array that Invoke passes to the re-entered call.
            if (mInstrumentMainForm.InvokeRequired)
            {
                mInstrumentMainForm.Invoke(new AvailablePackagesThreadSafe(this.AvailablePackages), new object[] { packages9063, packages8960 });
            }
            else
            {
                ((GaldaRioModuleForm)mInstrumentMainForm).AvailablePackages(packages9063, packages8960);
            }
        }

        public override void StopGeneratorCtrl()
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).StopGeneratorCtrl();
        }

        public override void ReconnectGeneratorCtrl()
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).ReconnectGeneratorCtrl();
        }

        public override void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {

            ((GaldaRioModuleForm)mInstrumentMainForm).SetACNetwork(network);
        }

        /// <summary>
        /// The availability switches go to the form's diagram panel.
        /// </summary>
        public override void Set8960NotAvailable()
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).DiagramPanel.Set8960NotAvailable();
        }

        public override void Set8960Available()
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).DiagramPanel.Set8960Available();
        }

        /// <summary>
        /// The DAI open and closed states go to the form's settings object.
        /// </summary>
        public override void SetDAIOpened(int moduleIndex)
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).SettingsGeneratorCtrl.SetDAIOpened(moduleIndex);
        }

        public override void SetDAIClosed()
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).SettingsGeneratorCtrl.SetDAIClosed();
        }

        public override void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state)
        {
            ((GaldaRioModuleForm)mInstrumentMainForm).SetConnectionState(serialNumber, state);
        }

        public override LVEmsGlobal.ConnectionState GetConnectionState()
        {
            return ((GaldaRioModuleForm)mInstrumentMainForm).GetConnectionState();
        }
        #endregion
    }
    #endregion
}
