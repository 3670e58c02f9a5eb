/*
 * Connects to an acquisition factory over .NET remoting when constructed and hosts a
 * GaldaRioModuleForm once Initialize runs. StartThreads then starts three acquisition clients,
 * each with its own data-provider initializer, and all of them share the UpdateData callback.
 * UpdateData tells the incoming record kinds apart by trying casts in turn and sends the resulting
 * float arrays to the matching update method on the form. The first two providers read
 * module9063Index when their initializer runs, so SetModule9063Index has to be called before that
 * point or they receive -1.
 */
using System;
using System.Windows.Forms;

using RaltaLia;
using RaltaLia.Acq;
using RaltaLia.LVDacEms.LVEmsCommon;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Summary description for GaldaRioModule.
    /// </summary>
    public class GaldaRioModule : LVModule, IInitializable
    {
        protected GaldaRioModuleForm moduleForm;
        protected IntPtr mParentWindow;

        private IAcqClient acqClient;
        private IAcqClient acqClientScada;
        private IAcqClient acqClient8960Scada;
        private GaldaRioData generatorCtrlData;
        private GaldaRioDataScada generatorCtrlDataScada;
        private GaldaRio8960DataScada generatorCtrl8960DataScada;
        private int module9063Index = -1;

        public GaldaRioModule(IntPtr hParent, GaldaRioSettings settings, int port)
        {
            mParentWindow = hParent;
            // Activator.GetObject only builds a proxy for the remote factory at the given
            // localhost port, so a bad port or a missing server shows up on the first call rather
            // than here.
            mAcqFactory = (RaltaLia.AcqInterfaces.IFactory)Activator.GetObject(typeof(RaltaLia.AcqInterfaces.IFactory), "tcp://localhost:" + port + "/LVDacEmsAcq.rem");
        }



        public override void Dispose()
        {
            // The null checks cover a module disposed without StartThreads ever being called, and
            // the client threads are stopped before the base disposal.
            if (acqClient != null)
                ((LVAcqClient)acqClient).StopThread();
            if (acqClientScada != null)
                ((LVAcqClient)acqClientScada).StopThread();
            if (acqClient8960Scada != null)
                ((LVAcqClient)acqClient8960Scada).StopThread();
            base.Dispose();
        }



        #region Implementation of IInitializable

        public virtual int Initialize()
        {
            // The form gets the parent window handle and is added to Controls, and the method
            // always reports 0.
            moduleForm = new GaldaRioModuleForm(mParentWindow);
            Controls.Add(moduleForm);
            return 0;
        }

        #endregion

        #region Implementation of ISettable

        public virtual void OnSettingsChanged(object sender, EventArgs args)
        {
        }

        public void GetSettings(ref GaldaRioSerializable generatorCtrlSerialize,
                                GaldaRioSettings settings)
        {
            // The helper object is discarded, so any effect comes from its constructor filling the
            // ref argument from settings.
            new GaldaRioHelper(ref generatorCtrlSerialize, settings);
        }

        public void SetSettings(GaldaRioSerializable generatorCtrlDeserialize,
                                GaldaRioSettings settings)
        {
            // The deserialized values are handed to the helper's constructor together with
            // settings, and the helper instance itself is not kept.
            new GaldaRioHelper(generatorCtrlDeserialize, settings);
        }

        public GaldaRioSettingsPanel SettingsPanel
        {
            get
            {
                // moduleForm stays null until Initialize runs, so reading this property or
                // Settings8960Panel earlier throws NullReferenceException.
                return this.moduleForm.GeneratorCtrlSettingsPanel;
            }
        }

        public GaldaRioSettings8960Panel Settings8960Panel
        {
            get
            {
                return this.moduleForm.GeneratorCtrlSettings8960Panel;
            }
        }
        #endregion

        public override void StartInstrument(Type instrument)
        {
        }

        public void StartThreads()
        {
            // The three clients differ only in their initializer, and because they share
            // UpdateData, that method has to work out which kind of record it was given.
            acqClient = new LVAcqClient(new InitializeAcq(InitializeData), new UpdateData(UpdateData));
            ((LVAcqClient) acqClient).ResumeThread();

            acqClientScada = new LVAcqClient(new InitializeAcq(InitializeDataScada), new UpdateData(UpdateData));
            ((LVAcqClient) acqClientScada).ResumeThread();

            acqClient8960Scada = new LVAcqClient(new InitializeAcq(Initialize8960DataScada), new UpdateData(UpdateData));
            ((LVAcqClient) acqClient8960Scada).ResumeThread();

        }

        /// <summary>
        /// This index selects the module for the GaldaRioData and GaldaRioDataScada providers and
        /// for the DAI controller lookup in UpdateData.
        /// </summary>
        public void SetModule9063Index(int index)
        {
            module9063Index = index;
        }



        #region Acquisition methods

        protected override void InitializeAcq()
        {
        }

        protected IAcqDataProvider InitializeData()
        {
            GaldaRio thisApp = (GaldaRio)LVApp.GetApp(typeof(GaldaRio));

            LVBasicAcqDataProvider dataProvider =

                (LVBasicAcqDataProvider)thisApp.AcqFactory.CreateMultiInstance(typeof(LVBasicAcqDataProvider),
                                                                               module9063Index, null);
            // The provider receives GaldaRioData from the module selected by
            // SetModule9063Index. While that index is still -1, the value -1 is passed through
            // unchanged.
            dataProvider.InitDataReception(typeof(GaldaRioData), module9063Index, 1);
            
            return dataProvider;
        }

        protected IAcqDataProvider InitializeDataScada()
        {
            GaldaRio thisApp = (GaldaRio)LVApp.GetApp(typeof(GaldaRio));

            LVBasicAcqDataProvider dataProvider =

                (LVBasicAcqDataProvider)thisApp.AcqFactory.CreateMultiInstance(typeof(LVBasicAcqDataProvider),
                                                                               module9063Index, null);
            dataProvider.InitDataReception(typeof(GaldaRioDataScada), module9063Index, 1);
            
            return dataProvider;
        }

        protected IAcqDataProvider Initialize8960DataScada()
        {
            GaldaRio thisApp = (GaldaRio)LVApp.GetApp(typeof(GaldaRio));

            // Unlike the other two initializers, this one uses the fixed instance index 0 and
            // ignores module9063Index.
            LVBasicAcqDataProvider dataProvider =

                (LVBasicAcqDataProvider)thisApp.AcqFactory.CreateMultiInstance(typeof(LVBasicAcqDataProvider),
                                                                               0, null);
            dataProvider.InitDataReception(typeof(GaldaRio8960DataScada), 0, 1);
            
            return dataProvider;
        }

        protected void UpdateData(LVAcqData[] aData)
        {
            // Only the first element of the batch is ever processed, and the rest of the array is
            // ignored.
            if (aData == null || aData.Length == 0)
                return;

            try
            {
                // For any other record type this cast throws InvalidCastException and control
                // moves to the next branch, and an exception from GetAllData or the form update
                // falls through the same way.
                generatorCtrlData = (GaldaRioData)aData[0];
                float[] output = generatorCtrlData.GetAllData();
                ((GaldaRioModuleForm) ModuleForm).UpdateData(output);
            }
            catch // 9063 data
            {
                try
                {
                    float[] output;
                    generatorCtrlDataScada = (GaldaRioDataScada)aData[0];
                    LVModule module = GaldaRio.GetApp().Module;
                    GaldaRioModuleForm moduleForm = (GaldaRioModuleForm)module.ModuleForm;
                    RaltaLia.AcqInterfaces.IFactory factory = module.AcqFactory;
                    RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController daiController =
                        (RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController)factory.GetMultiInstanceOf(
                        typeof(RaltaLia.LVDacEms.LVEmsCommon.IEmsDaiController), module9063Index);

                    // The sample rate comes from channel 0 of the DAI controller at
                    // module9063Index and, together with the generator mode from the form's
                    // settings, is passed to GetAllData.
                    float sampleFrequency = daiController.GetSampleFrequency(0);

                    // The setting value is cast straight to FunctionType, so a missing key or a
                    // value of the wrong type throws and the record is retried as 8960 data.
                    LVEmsGeneratorCtrl.FunctionType mode = (LVEmsGeneratorCtrl.FunctionType)moduleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].Value;
                    
                    output = generatorCtrlDataScada.GetAllData(module9063Index, sampleFrequency, mode);
                    ((GaldaRioModuleForm)ModuleForm).UpdateDataScada(output);
                }
                catch
                {
                    // This is the last branch, so if the record is not GaldaRio8960DataScada, or
                    // its processing fails, it is dropped without any notice.
                    try
                    {
                        float[] output;
                        generatorCtrl8960DataScada = (GaldaRio8960DataScada)aData[0];
                        output = generatorCtrl8960DataScada.GetAllData();
                        ((GaldaRioModuleForm) ModuleForm).Update8960DataScada(output);
                    }
                    catch
                    {
                    }

                }
            }
        }

        #endregion

        #region Module remoting coupling

        /// <summary>
        /// Left empty, so no remoting link is made here, and the factory proxy comes only from the
        /// constructor.
        /// </summary>
        protected override void InitRemotingRelationship(Type[] types, string knownInstrumentName, string channelUri)
        {
        }

        #endregion Module remoting coupling

        #region Instrument cache signal/slot implementation

        /// <summary>
        /// Closing and loading instrument notifications are received but cause no action in this
        /// module.
        /// </summary>
        protected override void OnInstrumentClosing(LVInstrumentEventArgs e)
        {
        }

        protected override void OnInstrumentLoaded(LVInstrumentEventArgs e)
        {
        }

        #endregion Instrument cache signal/slot implementation
    }
}
