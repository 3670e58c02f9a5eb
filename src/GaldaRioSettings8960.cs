using System;
using System.ComponentModel;
using RaltaLia.AcqInterfaces;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Settings of the 8960 unit (the turbine driving the generator), sent to the controller
    /// selected by SetModule8960Index. Built in the module form's constructor, before the
    /// application object exists: the constructor only registers the change handler.
    /// </summary>
    public class GaldaRioSettings8960 : Setting
    {
        #region Attributes
        /// <summary>
        /// Order of the 8960 function settings on the interface.
        /// </summary>
        public const int FunctionSettings8960Order = 1;

        /// <summary>
        /// Storage of the 8960 start/stop state.
        /// </summary>
        private StartStopStatus startStop8960 = StartStopStatus.Stop;

        private int module8960Index = 0;
        private LVEmsGlobal.ACNetwork acNetwork;
        #endregion Attributes

        /// <summary>
        /// ctor
        /// </summary>
        public GaldaRioSettings8960()
        {
            this["StartStop8960"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        }

        #region Function Settings 8960

        /// <summary>
        /// Gets or sets the start/stop state of the 8960.
        /// </summary>
        /// <value>Start or Stop.</value>
        [Localizable(true)]
        [TypeConverter(typeof(EnumerationConverter))]
        [Browsable(true)]
        [DefaultValue(StartStopStatus.Stop)]
        [ReadOnly(false)]
        [Translation("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings",
            FunctionSettings8960Order, "FunctionSettings8960", "StartStop8960", "")]
        public StartStopStatus StartStop8960
        {
            get
            {
                return startStop8960;
            }
            set
            {
                startStop8960 = value;
            }
        }
        #endregion Function Settings 8960

        #region Public Methods
        /// <summary>
        /// Sends a setting or a command to the 8960 controller: "StartStop8960", "ScadaView",
        /// "NormalView" or "RefreshScadaMeters".
        /// </summary>
        /// <param name="name">Name of the setting or command.</param>
        public override void WriteSetting(string name)
        {
            IFactory factory = GaldaRio.GetApp().Module.AcqFactory;
            IEmsDaiController controller =
                (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), module8960Index);

            switch (name)
            {
                case "StartStop8960":
                    controller.SetGeneratorCtrlPower((StartStopStatus)this["StartStop8960"].Value == StartStopStatus.Start);
                    break;

                case "ScadaView":
                    controller.SetStartMeteringAcq(true);
                    break;

                case "NormalView":
                    controller.SetStartMeteringAcq(false);
                    break;

                case "RefreshScadaMeters":
                    controller.SetBaseFrequency(0, GetBaseFrequency());
                    controller.RefreshGeneratorCtrl(LVEmsGlobal.PoolAdding.KnobRefresh);
                    break;
            }
        }

        /// <summary>
        /// Sends every setting to the 8960 controller.
        /// </summary>
        public override void WriteAllSettings()
        {
            this.WriteSetting("StartStop8960");
        }

        /// <summary>
        /// Selects the 8960 controller the settings are sent to.
        /// </summary>
        /// <param name="index">Module's index</param>
        public void SetModule8960Index(int index)
        {
            module8960Index = index;
        }

        /// <summary>
        /// Stores the AC network (it gives the base frequency of the SCADA refresh).
        /// </summary>
        /// <param name="network">The AC network in use.</param>
        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            acNetwork = network;
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Sends the changed setting to the controller.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="args">Event data.</param>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            WriteSetting(args.Setting.PropertyName);
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Network frequency: 50 Hz on the 50 Hz networks, 60 Hz otherwise.
        /// </summary>
        private int GetBaseFrequency()
        {
            switch (acNetwork)
            {
                case LVEmsGlobal.ACNetwork.Net_50Hz:
                case LVEmsGlobal.ACNetwork.Net_50HzB:
                    return 50;

                default:
                    return 60;
            }
        }
        #endregion Private Methods
    }
}
