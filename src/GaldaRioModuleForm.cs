/*
 * Hosts the generator-control module window. It docks a meter graphic panel, a diagram panel, a
 * SCADA panel and two settings grids, and ties them to an IEmsDaiController fetched from the
 * acquisition factory by module index. Menu items and meter-toolbar buttons go through
 * ProcessCommand, and setting changes go through OnSettingsChanged into SelectStartOrStopMeter,
 * which starts or stops a timer whose ticks write refresh requests into the settings objects.
 * UpdateData routes incoming meter arrays to the graphic or the SCADA panel, depending on the
 * scadaView flag that ShowScada and ShowNormal toggle. Connection-state calls may come from other
 * threads and are marshalled onto the UI thread before the status strip is touched. Most members
 * depend on OnLoad having run, because it creates the panels and child forms and calls Initialize
 * once the controller is known.
 */
namespace RaltaLia.Instruments.GaldaRio
{
    using RaltaLia;
    using RaltaLia.AcqInterfaces;
    using RaltaLia.LVDacEms.LVEmsCommon;
    using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;
    using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
    using RaltaLia.Localization;
    using RaltaLia.Settings;
    using RaltaLia.Windows.Forms;
    using RaltaLia.Windows.GuiComponents;
    using RaltaLia.Instruments.GaldaRio.Resources.Translation;
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;
    using System.Timers;
    using System.Reflection;
    using System.Resources;
    using WeifenLuo.WinFormsUI.Docking;

    /// <summary>
    /// Summary description for GaldaRioModuleForm.
    /// </summary>
    public class GaldaRioModuleForm: RaltaLia.Windows.GuiComponents.LVModuleForm, ITranslatableContainer
    {
        #region Attributes
        /// <summary>
        /// Created in Initialize during OnLoad, so it is null before the form loads; ShowNormal
        /// checks for null before restoring its dock state.
        /// </summary>
        protected GaldaRioSettingsPanel settingsPanel;
        /// <summary>
        /// Also created in Initialize. It is shown only in SCADA view: ShowScada auto-hides it on
        /// the right and ShowNormal hides it.
        /// </summary>
        protected GaldaRioSettings8960Panel settings8960Panel;
        /// <summary>
        /// Dock state of the settings panel, saved by ShowScada and restored by ShowNormal. The
        /// first ShowNormal, called from OnLoad, runs before any save, so it applies this DockRight
        /// default.
        /// </summary>
        WeifenLuo.WinFormsUI.Docking.DockState settingsDockState = WeifenLuo.WinFormsUI.Docking.DockState.DockRight;
        /// <summary>
        /// Created and shown by the constructor, so unlike the other panels it exists before
        /// OnLoad. It receives meter data in normal view and owns the continuous-refresh toolbar
        /// button.
        /// </summary>
        protected GaldaRioGraphicPanel generatorCtrlGraphic;
        /// <summary>
        /// Both settings objects are created in the constructor, before anything subscribes to them
        /// or binds them to a grid. Timer ticks write their refresh requests into these objects.
        /// </summary>
        GaldaRioSettings settings;
        GaldaRioSettings8960 settings8960;
        GaldaRioConnectionsForm connectionsForm;
        GaldaRioAVRForm avrForm;
        GaldaRioSpeedGovernorForm speedGovernorForm;
        GaldaRioSchematicForm schematicForm;
        GaldaRioDiagramPanel diagramPanel;
        GaldaRioScadaPanel scadaPanel;
        /// <summary>
        /// Index passed to the factory when fetching the controller. OnLoad and OnClosing use it,
        /// so it is 0 there unless SetModule9063Index ran first.
        /// </summary>
        int module9063Index;
        /// <summary>
        /// Selects where UpdateData sends meter arrays and which setting names a timer tick writes.
        /// While true, SelectStartOrStopMeter keeps refreshing whatever StartStop holds.
        /// </summary>
        bool scadaView = false;
        /// <summary>
        /// Serial number of the current controller; SetConnectionState ignores reports whose serial
        /// differs from it. It stays empty until SetModule9063Index reads it.
        /// </summary>
        string serialNumber = "";
        /// <summary>
        /// Written and read only on the UI thread, through the invoke-checking accessors
        /// SetConnectionState and GetConnectionState.
        /// </summary>
        ConnectionState connectionState;
        /// <summary>
        /// Reassigned by SetModule9063Index, OnLoad and OnClosing, each time fetched from the
        /// factory with the current module9063Index.
        /// </summary>
        IEmsDaiController moduleEms;
        #endregion

        #region Members

        /// <summary>
        /// Delegate matching SetConnectionState, so a call from a non-UI thread can be re-issued
        /// through Control.Invoke.
        /// </summary>
        public delegate void SetConnectionStateThreadSafe(string sn, ConnectionState state);

        /// <summary>
        /// Delegate matching GetConnectionState, so a read from a non-UI thread runs on the UI
        /// thread and its result comes back through Invoke.
        /// </summary>
        public delegate ConnectionState GetConnectionStateThreadSafe();

        /// <summary>
        /// No SynchronizingObject is set, so Elapsed fires on thread-pool threads. The timer is
        /// also the lock object OnRefreshTick uses, and it is created stopped; only
        /// StartContinuousRefresh starts it.
        /// </summary>
        System.Timers.Timer timerRefresh;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds everything that does not need the controller: the settings objects, translation
        /// registration, setting-change subscriptions, the graphic panel and the stopped refresh
        /// timer. Panels that need the controller's serial number are left to OnLoad. hParent goes
        /// unchanged to Win32.SetWindowLong with index GWW_HWNDPARENT, and releaseParent later
        /// passes IntPtr.Zero for the same index.
        /// </summary>
        public GaldaRioModuleForm(IntPtr hParent)
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Instantiate settings members
            settings = new GaldaRioSettings();
            // Both settings objects must exist before the subscriptions below and before
            // Initialize binds them to grids.
            settings8960 = new GaldaRioSettings8960();

            // Add container to language providers
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, languageProvider);
            // Initialize module menu manager.
            mainMenu.EnableItemEvents();

            // Needed following InitializeComponents because this function
            // uses information gathered by the language providers.
            base.Initialize();

            // Retrieve Acq screen handle
            Win32.SetWindowLong(Handle, Win32.GWW_HWNDPARENT, hParent);

            // Register on setting update events
            settings["GeneratorCtrlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            // Only these two setting names are subscribed. OnSettingsChanged sends both to
            // SelectStartOrStopMeter, so a change to either re-evaluates whether the refresh timer
            // runs.
            settings["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Create graphic panel
            generatorCtrlGraphic = new GaldaRioGraphicPanel();
            // Restricted to the Document area, so the user cannot drag it to a side or floating
            // dock.
            generatorCtrlGraphic.DockAreas = DockAreas.Document;
            // Shown in dockPanelMeters, the strip docked at the bottom of the form, not in the
            // main dockPanel that holds the diagram and SCADA views.
            generatorCtrlGraphic.Show(dockPanelMeters, DockState.Document);

            // Create timer for background refreshing
            this.timerRefresh = new System.Timers.Timer();
            // Interval is in milliseconds, so ticks are requested every 5 ms while the timer runs.
            // AutoReset keeps its default, so ticks repeat until Stop is called.
            this.timerRefresh.Interval = 5;
            this.timerRefresh.Elapsed += new ElapsedEventHandler(this.OnRefreshTick);

            // Both handlers change the window's z-order through SetWindowPos; see the two handlers
            // at the end of the class.
            this.Activated += new EventHandler(GaldaRioModuleForm_Activated);
            this.Deactivate += new EventHandler(GaldaRioModuleForm_Deactivate);
        }
        #endregion

        #region Translation

        /// <summary>
        /// Runs the base translation first, then sets the form caption from key LKEY_102 of this
        /// assembly's Strings resources through the thread-safe helper. The caption written here is
        /// therefore the last one this handler applies.
        /// </summary>
        public override void OnTranslate(Object sender, System.EventArgs e)
        {
            base.OnTranslate(sender, e);

            // Change form and meters title
            Type type = typeof(RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings);
            LVThreadSafe.SetPropertyFromResKey(this, type, "LKEY_102", "Text", null);
        }

        #region ITranslatableContainer Members

        /// <summary>
        /// To facilitate dynamic translation retreive
        /// ResourceManager of this assembly
        /// </summary>
        /// <returns></returns>
        public ResourceManager GetRessMgr()
        {
            // Returns the translation resource manager for the assembly that contains this form,
            // so dynamic translation looks up keys such as LKEY_102 in this module's own
            // resources.
            return LVLanguage.GetTranslateResManager(Assembly.GetExecutingAssembly());
        }
        #endregion
        #endregion

        #region #Methods

        #region ##Public
        /// <summary>
        /// The panel and form properties below only expose fields. All of them except the graphic
        /// panel and the two settings objects stay null until OnLoad has run.
        /// </summary>
        public GaldaRioSettingsPanel GeneratorCtrlSettingsPanel
        {
            get
            {
                return this.settingsPanel;
            }
        }

        public GaldaRioSettings8960Panel GeneratorCtrlSettings8960Panel
        {
            get
            {
                return this.settings8960Panel;
            }
        }

        public GaldaRioSettings SettingsGeneratorCtrl
        {
            get
            {
                return this.settings;
            }
        }

        public GaldaRioSettings8960 Settings8960GeneratorCtrl
        {
            get
            {
                return this.settings8960;
            }
        }

        public GaldaRioGraphicPanel GeneratorCtrlGraphicPanel
        {
            get
            {
                return this.generatorCtrlGraphic;
            }
        }

        public GaldaRioConnectionsForm ConnectionsForm
        {
            get
            {
                return this.connectionsForm;
            }
        }

        public GaldaRioAVRForm AVRForm
        {
            get
            {
                return this.avrForm;
            }
        }

        public GaldaRioSpeedGovernorForm SpeedGovernorForm
        {
            get
            {
                return this.speedGovernorForm;
            }
        }

        public GaldaRioSchematicForm SchematicForm
        {
            get
            {
                return this.schematicForm;
            }
        }

        public GaldaRioDiagramPanel DiagramPanel
        {
            get
            {
                return this.diagramPanel;
            }
        }

        public GaldaRioScadaPanel ScadaPanel
        {
            get
            {
                return this.scadaPanel;
            }
        }

        /// <summary>
        /// Passes IntPtr.Zero for the same GWW_HWNDPARENT index the constructor set from hParent,
        /// undoing that link.
        /// </summary>
        public void releaseParent()
        {
            Win32.SetWindowLong(Handle, Win32.GWW_HWNDPARENT, IntPtr.Zero);
        }

        #region ### Table recording ###

        /// <summary>
        /// Clears setting and fills it with column headers for table recording, one LVRecordSetting
        /// per visible meter (1 to 6) and per visible setting, in a fixed order. GetTableData emits
        /// values under the same visibility tests in the same order, so the two lists line up index
        /// by index; a column added here needs its value at the same position there. Example: if
        /// only Meter2 and DeadTime are visible, setting holds two entries, Meter2 then DeadTime.
        /// </summary>
        public void GetTableSetting(ref string instrument, ref string instrumentName, ref ArrayList setting)
        {
            LVRecordSetting column = new LVRecordSetting();
            setting.Clear();

            // instrument is the runtime type name of the application object, the same tag
            // AddRecord puts on each data record.
            instrument = GaldaRio.GetApp().GetType().Name;
            instrumentName = RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.LKEY_120;

            // A meter column is titled MeterName, a colon and a space, then Description, and takes
            // the unit the meter currently displays.
            if (this.generatorCtrlGraphic.Meter1.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter1.MeterName + ": " + this.generatorCtrlGraphic.Meter1.Description, this.generatorCtrlGraphic.Meter1.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            if (this.generatorCtrlGraphic.Meter2.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter2.MeterName + ": " + this.generatorCtrlGraphic.Meter2.Description, this.generatorCtrlGraphic.Meter2.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            if (this.generatorCtrlGraphic.Meter3.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter3.MeterName + ": " + this.generatorCtrlGraphic.Meter3.Description, this.generatorCtrlGraphic.Meter3.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            if (this.generatorCtrlGraphic.Meter4.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter4.MeterName + ": " + this.generatorCtrlGraphic.Meter4.Description, this.generatorCtrlGraphic.Meter4.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            if (this.generatorCtrlGraphic.Meter5.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter5.MeterName + ": " + this.generatorCtrlGraphic.Meter5.Description, this.generatorCtrlGraphic.Meter5.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            if (this.generatorCtrlGraphic.Meter6.Visible == true)
            {
                column = new LVRecordSetting(instrument, this.generatorCtrlGraphic.Meter6.MeterName + ": " + this.generatorCtrlGraphic.Meter6.Description, this.generatorCtrlGraphic.Meter6.Modes.CurrentUnits.CurrentSingleUnit, "");
                setting.Add(column);
            }

            // Setting columns use the setting's DisplayName with a fixed unit string; the gains
            // VoltageKp, VoltageKi, Kp and Kd get an empty unit.
            if (settings["NominalVoltage"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["NominalVoltage"].DisplayName, "V", "");
                setting.Add(column);
            }

            if (settings["LiveBusVoltageThreshold"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["LiveBusVoltageThreshold"].DisplayName, "%", "");
                setting.Add(column);
            }

            if (settings["VoltageDifference"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["VoltageDifference"].DisplayName, "V", "");
                setting.Add(column);
            }

            if (settings["FrequencyDifference"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["FrequencyDifference"].DisplayName, "Hz", "");
                setting.Add(column);
            }

            if (settings["PhaseDifference"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["PhaseDifference"].DisplayName, "°", "");
                setting.Add(column);
            }

            if (settings["CBOperateTime"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["CBOperateTime"].DisplayName, "s", "");
                setting.Add(column);
            }

            if (settings["DeadBusVoltageThreshold"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["DeadBusVoltageThreshold"].DisplayName, "%", "");
                setting.Add(column);
            }

            if (settings["DeadTime"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["DeadTime"].DisplayName, "s", "");
                setting.Add(column);
            }

            if (settings["GeneratorVoltageCommand"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["GeneratorVoltageCommand"].DisplayName, "V", "");
                setting.Add(column);
            }

            if (settings["VoltageDroop"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["VoltageDroop"].DisplayName, "%", "");
                setting.Add(column);
            }

            if (settings["FiringAngle"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["FiringAngle"].DisplayName, "°", "");
                setting.Add(column);
            }

            if (settings["MinFiringAngleLimit"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["MinFiringAngleLimit"].DisplayName, "°", "");
                setting.Add(column);
            }

            if (settings["MaxFiringAngleLimit"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["MaxFiringAngleLimit"].DisplayName, "°", "");
                setting.Add(column);
            }

            if (settings["VoltageKp"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["VoltageKp"].DisplayName, "", "");
                setting.Add(column);
            }

            if (settings["VoltageKi"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["VoltageKi"].DisplayName, "", "");
                setting.Add(column);
            }

            if (settings["SpeedCommand"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["SpeedCommand"].DisplayName, "RPM", "");
                setting.Add(column);
            }

            if (settings["SpeedDroop"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["SpeedDroop"].DisplayName, "%", "");
                setting.Add(column);
            }

            if (settings["Acceleration"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["Acceleration"].DisplayName, "r/min/s", "");
                setting.Add(column);
            }

            if (settings["Kp"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["Kp"].DisplayName, "", "");
                setting.Add(column);
            }

            if (settings["Kd"].Visible == true)
            {
                column = new LVRecordSetting(instrument, settings["Kd"].DisplayName, "", "");
                setting.Add(column);
            }
        }

        /// <summary>
        /// Clears data and appends one LVRecordData per visible meter and setting, in the header
        /// order built by GetTableSetting. Each value is first turned into a string, then parsed
        /// back to float by AddRecord.
        /// </summary>
        public void GetTableData(ref ArrayList data)
        {
            String       format;
            RaltaLia.Windows.Forms.Meter        meter;

            data.Clear();
            
            if (this.generatorCtrlGraphic.Meter1.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter1;
                // Formats with the meter's own precision string, so the recorded number keeps the
                // displayed rounding. A value of 12.3456 with format "0.00" becomes "12.35" and is
                // recorded as 12.35.
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (this.generatorCtrlGraphic.Meter2.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter2;
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (this.generatorCtrlGraphic.Meter3.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter3;
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (this.generatorCtrlGraphic.Meter4.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter4;
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (this.generatorCtrlGraphic.Meter5.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter5;
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            if (this.generatorCtrlGraphic.Meter6.Visible == true)
            {
                meter  = this.generatorCtrlGraphic.Meter6;
                format = meter.Precision;
                AddRecord(ref data, meter.MeterName + ": " + meter.Description, meter.Value.ToString(format));
            }

            // Settings are converted with plain ToString(); a value whose text is not numeric is
            // recorded as 0 by AddRecord.
            if (settings["NominalVoltage"].Visible == true)
            {
                AddRecord(ref data, settings["NominalVoltage"].DisplayName, settings["NominalVoltage"].Value.ToString());
            }

            if (settings["LiveBusVoltageThreshold"].Visible == true)
            {
                AddRecord(ref data, settings["LiveBusVoltageThreshold"].DisplayName, settings["LiveBusVoltageThreshold"].Value.ToString());
            }

            if (settings["VoltageDifference"].Visible == true)
            {
                AddRecord(ref data, settings["VoltageDifference"].DisplayName, settings["VoltageDifference"].Value.ToString());
            }

            if (settings["FrequencyDifference"].Visible == true)
            {
                AddRecord(ref data, settings["FrequencyDifference"].DisplayName, settings["FrequencyDifference"].Value.ToString());
            }

            if (settings["PhaseDifference"].Visible == true)
            {
                AddRecord(ref data, settings["PhaseDifference"].DisplayName, settings["PhaseDifference"].Value.ToString());
            }

            if (settings["CBOperateTime"].Visible == true)
            {
                AddRecord(ref data, settings["CBOperateTime"].DisplayName, settings["CBOperateTime"].Value.ToString());
            }

            if (settings["DeadBusVoltageThreshold"].Visible == true)
            {
                AddRecord(ref data, settings["DeadBusVoltageThreshold"].DisplayName, settings["DeadBusVoltageThreshold"].Value.ToString());
            }

            if (settings["DeadTime"].Visible == true)
            {
                AddRecord(ref data, settings["DeadTime"].DisplayName, settings["DeadTime"].Value.ToString());
            }

            if (settings["GeneratorVoltageCommand"].Visible == true)
            {
                AddRecord(ref data, settings["GeneratorVoltageCommand"].DisplayName, settings["GeneratorVoltageCommand"].Value.ToString());
            }

            if (settings["VoltageDroop"].Visible == true)
            {
                AddRecord(ref data, settings["VoltageDroop"].DisplayName, settings["VoltageDroop"].Value.ToString());
            }

            if (settings["FiringAngle"].Visible == true)
            {
                AddRecord(ref data, settings["FiringAngle"].DisplayName, settings["FiringAngle"].Value.ToString());
            }

            if (settings["MinFiringAngleLimit"].Visible == true)
            {
                AddRecord(ref data, settings["MinFiringAngleLimit"].DisplayName, settings["MinFiringAngleLimit"].Value.ToString());
            }

            if (settings["MaxFiringAngleLimit"].Visible == true)
            {
                AddRecord(ref data, settings["MaxFiringAngleLimit"].DisplayName, settings["MaxFiringAngleLimit"].Value.ToString());
            }

            if (settings["VoltageKp"].Visible == true)
            {
                AddRecord(ref data, settings["VoltageKp"].DisplayName, settings["VoltageKp"].Value.ToString());
            }

            if (settings["VoltageKi"].Visible == true)
            {
                AddRecord(ref data, settings["VoltageKi"].DisplayName, settings["VoltageKi"].Value.ToString());
            }

            if (settings["SpeedCommand"].Visible == true)
            {
                AddRecord(ref data, settings["SpeedCommand"].DisplayName, settings["SpeedCommand"].Value.ToString());
            }

            if (settings["SpeedDroop"].Visible == true)
            {
                AddRecord(ref data, settings["SpeedDroop"].DisplayName, settings["SpeedDroop"].Value.ToString());
            }

            if (settings["Acceleration"].Visible == true)
            {
                AddRecord(ref data, settings["Acceleration"].DisplayName, settings["Acceleration"].Value.ToString());
            }

            if (settings["Kp"].Visible == true)
            {
                AddRecord(ref data, settings["Kp"].DisplayName, settings["Kp"].Value.ToString());
            }

            if (settings["Kd"].Visible == true)
            {
                AddRecord(ref data, settings["Kd"].DisplayName, settings["Kd"].Value.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Updates GeneratorCtrl panels meter values.
        /// </summary>
        /// <param name="data">Array of values to update.</param>
        public void UpdateData(float[] data)
        {
            // Each array goes to one destination only: the SCADA panel in SCADA view, the graphic
            // panel otherwise. The view not being fed keeps its last values.
            if(this.scadaView)
            {
                this.scadaPanel.SetMeterData(data);
                return;
            }
            this.generatorCtrlGraphic.SetMeterData(data);
        }

        /// <summary>
        /// Feeds the SCADA panel whatever the current view. scadaPanel is created in OnLoad, so
        /// this method and Update8960DataScada need the form to have loaded.
        /// </summary>
        public void UpdateDataScada(float[] data)
        {
            this.scadaPanel.SetMeterDataScada(data);
        }

        public void Update8960DataScada(float[] data)
        {
            this.scadaPanel.SetMeter8960DataScada(data);
        }



        /// <summary>
        /// Toolbar buttons share the menu command ids, so a button with id "View.Refresh" acts
        /// exactly like the F5 menu item.
        /// </summary>
        public void OnMeterToolbarButton(string id)
        {
            ProcessCommand(id);
        }

        public void StopGeneratorCtrl()
        {
            // Stops through the setting rather than the controller directly. The StartStop
            // subscription made in the constructor routes any resulting change event to
            // SelectStartOrStopMeter.
            this.settings["StartStop"].Value = StartStopStatus.Stop;
        }

        public void ReconnectGeneratorCtrl()
        {
            // FctChanged is set before the Stop write, so it is already true when the settings
            // object processes that write.
            SettingsGeneratorCtrl.FctChanged = true;
            this.settings["StartStop"].Value = StartStopStatus.Stop;
        }

        /// <summary>
        /// Sets 9063 and 8960 check state (checked/unchecked for valid/invalid packages.
        /// </summary>
        /// <param name="packages9063">9063 packages array.</param>
        /// <param name="packages8960">8960 packages array.</param>
        public void AvailablePackages(Int32[] packages9063, Int32 packages8960)
        {
            SettingsGeneratorCtrl.SetPackages(packages9063);
        }

        // 04-06-09 - now in this function we send the lds error detected in the 9063
        public void RaiseError(LVEmsGlobal.ErrorType error)
        {
            // moduleEms must already be set by SetModule9063Index or OnLoad; otherwise this call
            // throws NullReferenceException.
            this.moduleEms.SetErrorType9063(error);
        }

        public void SetACNetwork(ACNetwork network)
        {
            // Settings are taken from the application's main form, cast to this type. If the main
            // form is another type, the cast throws InvalidCastException before anything is
            // updated.
            GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).SettingsGeneratorCtrl;
            GaldaRioSettings8960 GeneratorCtrlSettings8960 = ((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).Settings8960GeneratorCtrl;

            // The same network object goes to both settings sets, the diagram, the connections
            // form and the SCADA panel, then Refresh repaints this form. The panels and
            // connectionsForm are created in OnLoad, so this needs a loaded form.
            GeneratorCtrlSettings.SetACNetwork(network);
            GeneratorCtrlSettings8960.SetACNetwork(network);

            this.diagramPanel.SetACNetwork(network);
            this.connectionsForm.SetACNetwork(network);
            this.scadaPanel.SetACNetwork(network);
            this.Refresh();    
        
        }

        /// <summary>
        /// Binds the form to one controller instance. It fetches the controller by index and keeps
        /// the index for OnLoad and OnClosing. It reads the serial number for the status strip and
        /// for SetConnectionState's filter, shows the connected state, and forwards the index to
        /// the settings object.
        /// </summary>
        public void SetModule9063Index(int index)
        {
            GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).SettingsGeneratorCtrl;

            // Retrieve moduleEMS reference
            LVModule   lvMod   = GaldaRio.GetApp().Module;
            IFactory   modFct  = lvMod.AcqFactory;
            this.moduleEms = (IEmsDaiController)modFct.GetMultiInstanceOf(typeof(IEmsDaiController), index);

            this.module9063Index = index;
            
            this.serialNumber = this.moduleEms.GetModuleSerialNumber();
            this.toolStripStatusLabelSerialNumber.Text = RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.SerialNumberPrefix + this.serialNumber;

            // Shows "connected" in black without changing connectionState, so GetConnectionState
            // keeps its previous value until SetConnectionState is called.
            this.toolStripStatusLabelConnectState.Text = RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.StateConnected;
            this.toolStripStatusLabelConnectState.ForeColor = Color.Black;
                        
            GeneratorCtrlSettings.SetModule9063Index(this.module9063Index);             
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has run the call, which re-enters
        /// this method with InvokeRequired false.
        /// </summary>
        public void SetConnectionState(string sn, ConnectionState state)        
        {
            // Given the fact that the timer for the reconnection is called asynchronously
            // from the form is required to use a thread safe call (invoking the main window.
            // in order to update the connection state
            if (this.InvokeRequired)
            {
                SetConnectionStateThreadSafe d = new SetConnectionStateThreadSafe(SetConnectionState);
                this.Invoke(d, new object[] { sn, state });
            }
            else
            {

                // Reports for other controllers are ignored: with serialNumber "A", a call for "B"
                // changes neither the field nor the label. Before SetModule9063Index runs, only an
                // empty sn matches.
                if (this.serialNumber == sn)
                {
                    this.connectionState = state;
                    // Any state other than Connected is shown as unconnected, in red.
                    if (state == ConnectionState.Connected)
                    {
                        this.toolStripStatusLabelConnectState.Text = RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.StateConnected;
                        this.toolStripStatusLabelConnectState.ForeColor = Color.Black;
                    }
                    else
                    {
                        this.toolStripStatusLabelConnectState.Text = RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.StateUnconnected;                        
                        this.toolStripStatusLabelConnectState.ForeColor = Color.Red;
                    }
                }
            }
        }

        public ConnectionState GetConnectionState()
        {

            if (this.InvokeRequired)
            {
                GetConnectionStateThreadSafe d = new GetConnectionStateThreadSafe(GetConnectionState);
                // Invoke returns the delegate's result as an object, unboxed here to
                // ConnectionState. The field holds its default value until a matching
                // SetConnectionState call.
                return (ConnectionState)this.Invoke(d);
            }
            else
            {
                return this.connectionState;
            }
        }






        /// <summary>
        /// Forwards the index to the 8960 settings only; no controller reference or serial number
        /// is stored here for it.
        /// </summary>
        public void SetModule8960Index(int index)
        {
            this.settings8960.SetModule8960Index(index);
        }
        #endregion

        /// <summary>
        /// Switches to SCADA view. It hides the diagram and meters, saves the settings panel's dock
        /// state for ShowNormal, auto-hides both settings panels on the right, and shows the SCADA
        /// panel as the document. scadaView is set before SelectStartOrStopMeter, which in SCADA
        /// view always starts the timer, whatever StartStop holds.
        /// </summary>
        public void ShowScada()
        {
            this.diagramPanel.Hide();
            this.dockPanelMeters.Hide();
            
            // Must be read before the next line overwrites it; otherwise ShowNormal would restore
            // the auto-hide state.
            this.settingsDockState = this.settingsPanel.DockState;
            this.settingsPanel.DockState = DockState.DockRightAutoHide;
            this.settings8960Panel.DockState = DockState.DockRightAutoHide;
            this.settings8960Panel.Show();
          
            this.scadaPanel.Show(this.dockPanel, DockState.Document);
            this.scadaView = true;
            this.settings.ScadaView = true;
            // The view change is announced by writing "ScadaView" on the 8960 settings; ShowNormal
            // writes "NormalView" on the same object.
            this.settings8960.WriteSetting("ScadaView");

            //Only start refreshing if GEN CTRL is STARTED
            SelectStartOrStopMeter();
            
        }

        /// <summary>
        /// Returns to normal view, and is also the first view chosen by OnLoad. It hides the SCADA
        /// panel, brings back the diagram and meters, restores the saved settings dock state, hides
        /// the 8960 panel and repositions the meters. SelectStartOrStopMeter then runs the timer
        /// only if StartStop is Start.
        /// </summary>
        public void ShowNormal()
        {
            this.scadaPanel.Hide();

            this.diagramPanel.Show(this.dockPanel, DockState.Document);
            this.dockPanelMeters.Show();

            //Get normal settings back            
            if (this.settingsPanel != null)
            {
                this.settingsPanel.DockState = this.settingsDockState;
            }
            if (this.settings8960Panel != null)
            {
                this.settings8960Panel.Hide();
            }
            this.scadaView = false;
            this.settings.ScadaView = false;
            this.generatorCtrlGraphic.UpdateKnobsAndMetersPosition();

            this.settings8960.WriteSetting("NormalView");

            //Only start refreshing if GEN CTRL is STARTED
            SelectStartOrStopMeter();
        }

        /// <summary>
        /// Read-only; only ShowScada and ShowNormal change the flag.
        /// </summary>
        public bool ScadaView
        {
            get
            {
                return this.scadaView;
            }
        }

        #region ##Protected
        /// <summary>
        /// Dispose of resources that have been created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container owns the language and id providers created with it. It is
            // disposed only on an explicit Dispose call, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Action performed when the user changes a setting value.
        /// Tracks the GeneratorCtrlType and StartStop settings.
        /// </summary>
        /// <param name="sender">Object having raised this event.</param>
        /// <param name="args">Arguments for the event.</param>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            // Both tracked settings lead to the same re-evaluation; any other name falls through
            // without effect.
            switch(args.Setting.Name)
            {
             case "GeneratorCtrlType":
                 SelectStartOrStopMeter();
                 break;

             case "StartStop":
                 SelectStartOrStopMeter();
                 break;

             default:
              break;
            }
        }
        #endregion

        #region ##Private

        /// <summary>
        /// Runs from OnLoad after moduleEms is fetched, because the settings panel needs the
        /// controller's serial number; the constructor's base.Initialize call runs the base
        /// version, not this override. Builds both settings grids docked right and sets the right
        /// dock portion to 400. It then activates the graphic panel, forces GeneratorCtrlType to
        /// ControlUnit and writes all settings out.
        /// </summary>
        protected override void Initialize()
        {
            Type type = typeof(RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings);

            // Create settings settings
            settingsPanel              = new GaldaRioSettingsPanel();
            settingsPanel.SetSerialNumber(moduleEms.GetModuleSerialNumber());
            settingsPanel.DockAreas    = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom ;       
            settingsPanel.InitGrid(settings);
            settingsPanel.Show(this.dockPanel, DockState.DockRight);

            settings8960Panel              = new GaldaRioSettings8960Panel();
            // The 8960 panel title is registered for later translations and also set right away
            // from the same key.
            languageProvider.SetTranslationID(settings8960Panel, "Settings8960Title");
            LVThreadSafe.SetPropertyFromResKey(settings8960Panel, type, "Settings8960Title", "Text", null);
            settings8960Panel.DockAreas    = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom;
            settings8960Panel.InitGrid(settings8960);
            settings8960Panel.Show(this.dockPanel, DockState.DockRight);

            this.dockPanel.DockRightPortion = 400.0;
                        
            this.generatorCtrlGraphic.Activate();
            // Every load starts in ControlUnit mode whatever the settings held before;
            // WriteAllSettings then writes the full set.
            this.SettingsGeneratorCtrl["GeneratorCtrlType"].Value = FunctionType.ControlUnit;
            this.SettingsGeneratorCtrl.WriteAllSettings();
        }


        /// <summary>
        /// Action performed when a menuItem is clicked.
        /// </summary>
        /// <param name="sender">Object having raised this event.</param>
        /// <param name="e">Arguments for the event.</param>
        protected override void OnMenuItemClick(object sender, System.EventArgs e)
        {
            // Menu ids come from idProvider.SetId in InitializeComponent, e.g. "View.Settings".
            // The cast throws InvalidCastException for any other argument type.
            string id = ((LVModuleMenuEventArgs)e).Id;

            ProcessCommand(id);
        }

        protected override void OnMenuPopUp(object sender, System.EventArgs e)
        {
            string id = ((LVModuleMenuEventArgs) e).Id;

            switch(id)
            {
                // Updates the Settings check mark each time the View menu opens, from whether the
                // settings panel is hidden. ShowGeneratorCtrlSettingsPanel relies on that mark to
                // choose between showing and hiding.
                case "View":
                    // Update view menu
                    settingsMenu.Checked         = !this.GeneratorCtrlSettingsPanel.IsHidden;
                    
                    break;

                default:
                    break;
            }
        }
        #endregion


        #region Main handlers

        /// <summary>
        /// Order matters. The controller is fetched first, because Initialize needs its serial
        /// number. The diagram and SCADA panels come next, because ShowNormal hides and shows them.
        /// The controller is opened before Initialize writes all settings.
        /// </summary>
        private void OnLoad(object sender, System.EventArgs e)
        {           

            LVModule lvMod    = GaldaRio.GetApp().Module;
            IFactory modFct   = lvMod.AcqFactory;
            // Uses module9063Index, which is 0 unless SetModule9063Index was called before the
            // form loaded.
            moduleEms = (IEmsDaiController)modFct.GetMultiInstanceOf(typeof(IEmsDaiController), this.module9063Index);

            #region ==creation of diagram panel
            this.diagramPanel = new GaldaRioDiagramPanel();
            this.diagramPanel.DockAreas = DockAreas.Document;
            this.diagramPanel.Show(this.dockPanel, DockState.Document);
            #endregion

            #region ==creation of scada panel
            this.scadaPanel = new GaldaRioScadaPanel();
            // Created but not shown; ShowScada docks it into the document area later.
            this.scadaPanel.DockAreas = DockAreas.Document;
            #endregion

            moduleEms.OpenGeneratorCtrl();

            Initialize();
         
            ShowNormal();
            
            // Created only now, so the ConnectionsForm, AVRForm, SpeedGovernorForm and
            // SchematicForm properties return null until the load handler finishes.
            this.connectionsForm = new GaldaRioConnectionsForm();
            this.avrForm = new GaldaRioAVRForm();
            this.speedGovernorForm = new GaldaRioSpeedGovernorForm();
            this.schematicForm = new GaldaRioSchematicForm();
        }

        /// <summary>
        /// Parses obj with Convert.ToSingle in the current culture, the same culture ToString used,
        /// and records 0 whenever parsing throws: "1.5" gives 1.5 and "Stop" gives 0. Each record
        /// is tagged with the application's type name, as GetTableSetting does for headers.
        /// </summary>
        private void AddRecord(ref ArrayList data, string text, string obj)
        {
            string instrument = GaldaRio.GetApp().GetType().Name;
            LVRecordData column = new LVRecordData();
            float newObj;

            try
            {
                newObj = Convert.ToSingle(obj);
            }
            catch
            {
                newObj = 0;
            }
            column = new LVRecordData(instrument, text, newObj);
            data.Add(column);
        }

        /// <summary>
        /// Action performed when the user attempts to close the form.
        /// </summary>
        /// <param name="sender">Object having raised this event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing sequence: fetch the controller again by index, hand activation and focus
            // back to the application's parent window, write Stop and then all settings, stop the
            // timer, and close the controller last.
            GaldaRioSettings GeneratorCtrlSettings = ((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).SettingsGeneratorCtrl;

            LVModule   lvMod   = GaldaRio.GetApp().Module;
            IFactory   modFct  = lvMod.AcqFactory;
            moduleEms = (IEmsDaiController)modFct.GetMultiInstanceOf(typeof(IEmsDaiController), this.module9063Index);

            IntPtr windowParent = GaldaRio.GetApp().GetWndParent();

            Win32.SetActiveWindow(windowParent.ToInt32());
            Win32.SetFocus(GaldaRio.GetApp().GetWndParent().ToInt32());

            GeneratorCtrlSettings["StartStop"].Value = StartStopStatus.Stop;            
            GeneratorCtrlSettings.WriteAllSettings();

            // The SCADA view restarts refreshing on Stop; no refresh may reach the closed controller.
            StopContinuousRefresh();
            moduleEms.CloseGeneratorCtrl();
        }

        /// <summary>
        /// Auto refresh on timer tick.
        /// </summary>
        /// <param name="sender">Object having raised this event.</param>
        /// <param name="e">Arguments for the event.</param>
        private void OnRefreshTick(object sender, System.EventArgs e)
        {
            // Ticks come on pool threads; one that comes while the previous one still writes is
            // skipped.
            if (!Monitor.TryEnter(this.timerRefresh))
                return;
            try
            {
                // In SCADA view both settings objects receive "RefreshScadaMeters"; in normal view
                // only the main settings receive "Refresh".
                if (this.scadaView)
                {
                    this.settings.WriteSetting("RefreshScadaMeters");
                    this.settings8960.WriteSetting("RefreshScadaMeters");
                }
                else
                {
                    this.settings.WriteSetting("Refresh");
                }
            }
            finally
            {
                Monitor.Exit(this.timerRefresh);
            }
        }

        /// <summary>
        /// Single dispatcher for menu clicks and toolbar buttons; an unknown id only produces a
        /// trace line.
        /// </summary>
        private void ProcessCommand(string id)
        {
            switch (id)
            {
                case "File.Close":
                    Close();
                    break;

                case "View.Settings":
                    // Both panel toggles read the same settingsMenu check, so they show or hide
                    // together. The 8960 panel appears only in SCADA view.
                    ShowGeneratorCtrlSettingsPanel();
                    ShowGeneratorCtrlSettings8960Panel();

                    break;
                case "View.ZoomIn":
                    this.diagramPanel.ZoomIn();
                    break;

                case "View.ZoomOut":
                    this.diagramPanel.ZoomOut();
                    break;

                case "View.Refresh":
                    // A manual refresh first turns continuous refresh off, then issues one
                    // "Refresh" write on the calling thread. It writes "Refresh" even in SCADA
                    // view.
                    StopContinuousRefresh();
                    
                    this.settings.WriteSetting("Refresh");

                    break;

                case "View.ContinuousRefresh":
                    // Start/StopContinuousRefresh keep this check equal to the timer's running
                    // state, so the check serves as the toggle state.
                    if (viewContinuousRefreshMenu.Checked)
                        StopContinuousRefresh();
                    else
                        StartContinuousRefresh();

                    break;

                case "Help.Contents":
                    MessageBox.Show(RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.LKEY_131, RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings.LKEY_130, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;

                default:
                    System.Diagnostics.Trace.WriteLine("OnMenuItemClick - Id de menu invalide : " + id);
                    break;
            }
        }

        /// <summary>
        /// Checked means the panel was visible when the View menu opened, so the click hides it.
        /// Unchecked shows it, creating a new panel if none exists. The check mark itself is not
        /// changed here; OnMenuPopUp recomputes it.
        /// </summary>
        private void ShowGeneratorCtrlSettingsPanel()
        {
            if (settingsMenu.Checked == false)
            {
                if (this.settingsPanel == null)
                {
                    this.settingsPanel = new GaldaRioSettingsPanel();
                }
                else
                {
                    this.settingsPanel.Show();
                }
            }
            else
            {
                this.settingsPanel.Hide();
            }
        }

        /// <summary>
        /// Same toggle rule as the main settings panel, but showing happens only in SCADA view;
        /// hiding happens in either view.
        /// </summary>
        private void ShowGeneratorCtrlSettings8960Panel()
        {
            if (settingsMenu.Checked == false)
            {
                if (this.scadaView == true)
                {
                    if (this.settings8960Panel == null)
                    {
                        this.settings8960Panel = new GaldaRioSettings8960Panel();
                    }
                    else
                    {
                        this.settings8960Panel.Show();
                    }
                }
            }
            else
            {
                this.settings8960Panel.Hide();
            }
        }

        /// <summary>
        /// Keeps the menu check, the toolbar button and the timer in step. Calling it while the
        /// timer already runs only sets the same values again.
        /// </summary>
        private void StartContinuousRefresh()
        {
            viewContinuousRefreshMenu.Checked = true;
            generatorCtrlGraphic.ContRefreshButton.Checked = true;
            this.timerRefresh.Start();
        }

        /// <summary>
        /// Calling it when the timer is already stopped leaves everything unchanged.
        /// </summary>
        private void StopContinuousRefresh()
        {
            this.timerRefresh.Stop();
            viewContinuousRefreshMenu.Checked= false;
            this.generatorCtrlGraphic.ContRefreshButton.Checked = false;

        }

        /// <summary>
        /// Decision table: SCADA view turns refresh on; normal view with StartStop at Start turns
        /// it on; normal view otherwise turns it off. The setting's Value is cast to
        /// StartStopStatus, so it must hold that enum type.
        /// </summary>
        private void SelectStartOrStopMeter()
        {
            StartStopStatus situation = (StartStopStatus)this.settings["StartStop"].Value;

            //Only start refreshing if GEN CTRL is STARTED
            if (this.scadaView)
            {
                StartContinuousRefresh();
            }
            else if (situation == StartStopStatus.Start)
            {
                StartContinuousRefresh();
            }
            else
            {
                StopContinuousRefresh();
            }
        }

        /// <summary>
        /// Set GenCtrl on top
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GaldaRioModuleForm_Activated(object sender, EventArgs e)
        {
            // With SWP_NOMOVE and SWP_NOSIZE set, the 50,50 position and 0,0 size arguments have
            // no effect; only the z-order and visibility change. The handle is narrowed through
            // int to uint to match the Win32 wrapper's parameter.
            IntPtr hWnd = this.Handle;

            // HWND_NOTOPMOST, SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW
            Win32.SetWindowPos((uint)(int)hWnd, -2, 50, 50, 0, 0, 0x43);
        }

        /// <summary>
        /// Set GenCtrl back not on top when deactivated
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void GaldaRioModuleForm_Deactivate(object sender, EventArgs e)
        {
            // Making the window topmost and then not topmost leaves it not topmost but above the
            // other non-topmost windows when it loses activation.
            IntPtr hWnd = this.Handle;

            // HWND_TOPMOST then HWND_NOTOPMOST, SWP_NOSIZE | SWP_NOMOVE | SWP_SHOWWINDOW
            Win32.SetWindowPos((uint)(int)hWnd, -1, 50, 50, 0, 0, 0x43);
            Win32.SetWindowPos((uint)(int)hWnd, -2, 50, 50, 0, 0, 0x43);
        }

        #endregion

        #endregion


        #region  Windows Form Designer generated code

        /// <summary>
        /// Container for the designer-created property providers; Dispose disposes it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RaltaLia.Windows.Forms.LVModuleMenu mainMenu;
        private System.Windows.Forms.MenuItem fileMenu;
        private System.Windows.Forms.MenuItem fileCloseMenu;
        private System.Windows.Forms.MenuItem viewMenu;
        /// <summary>
        /// Starts checked in the designer, matching the settings panel that Initialize shows docked
        /// right.
        /// </summary>
        private System.Windows.Forms.MenuItem settingsMenu;
        private System.Windows.Forms.MenuItem helpMenu;
        private System.Windows.Forms.MenuItem contentsMenu;
        private RaltaLia.Windows.Forms.LVLanguagePropertyProvider languageProvider;
        private RaltaLia.Windows.Forms.LVIdPropertyProvider idProvider;
        private System.Windows.Forms.MenuItem viewRefreshMenu;
        /// <summary>
        /// Its check mark mirrors whether the refresh timer runs, and the View.ContinuousRefresh
        /// command reads it.
        /// </summary>
        private System.Windows.Forms.MenuItem viewContinuousRefreshMenu;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSerialNumber;
        /// <summary>
        /// Bottom strip holding the meter graphic panel; ShowScada hides it and ShowNormal shows it
        /// again.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanelMeters;
        /// <summary>
        /// Fills the rest of the form and hosts the diagram, SCADA and settings panels.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel;
        private System.Windows.Forms.MenuItem viewZoomSeparatorMenu;
        private System.Windows.Forms.MenuItem menuZoomIn;
        private System.Windows.Forms.MenuItem menuZoomOut;
        private System.Windows.Forms.MenuItem viewRefreshSeparatorMenu;
        /// <summary>
        /// Shows connected or unconnected; set by SetModule9063Index and SetConnectionState.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnectState;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin2 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient4 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient8 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient9 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient5 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient10 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient11 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient12 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient6 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient13 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient14 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaldaRioModuleForm));
            this.mainMenu = new RaltaLia.Windows.Forms.LVModuleMenu();
            this.idProvider = new RaltaLia.Windows.Forms.LVIdPropertyProvider(this.components);
            this.fileCloseMenu = new System.Windows.Forms.MenuItem();
            this.settingsMenu = new System.Windows.Forms.MenuItem();
            this.contentsMenu = new System.Windows.Forms.MenuItem();
            this.viewMenu = new System.Windows.Forms.MenuItem();
            this.viewZoomSeparatorMenu = new System.Windows.Forms.MenuItem();
            this.menuZoomIn = new System.Windows.Forms.MenuItem();
            this.menuZoomOut = new System.Windows.Forms.MenuItem();
            this.viewRefreshSeparatorMenu = new System.Windows.Forms.MenuItem();
            this.viewRefreshMenu = new System.Windows.Forms.MenuItem();
            this.viewContinuousRefreshMenu = new System.Windows.Forms.MenuItem();
            this.fileMenu = new System.Windows.Forms.MenuItem();
            this.helpMenu = new System.Windows.Forms.MenuItem();
            this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelSerialNumber = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanelMeters = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.dockPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStripStatusLabelConnectState = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.IdProvider = this.idProvider;
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenu,
            this.viewMenu,
            this.helpMenu});
            // 
            // idProvider
            // 
            this.idProvider.SetId(this.fileCloseMenu, "File.Close");
            // 
            // fileCloseMenu
            // 
            this.fileCloseMenu.Index = 0;
            this.fileCloseMenu.Text = "&Close";
            this.languageProvider.SetTranslationID(this.fileCloseMenu, "LKEY_111");
            // 
            // settingsMenu
            // 
            this.settingsMenu.Checked = true;
            this.idProvider.SetId(this.settingsMenu, "View.Settings");
            this.settingsMenu.Index = 0;
            this.settingsMenu.Text = "&Settings";
            this.languageProvider.SetTranslationID(this.settingsMenu, "LKEY_113");
            // 
            // contentsMenu
            // 
            this.idProvider.SetId(this.contentsMenu, "Help.Contents");
            this.contentsMenu.Index = 0;
            this.contentsMenu.Text = "&Contents and Index...";
            this.languageProvider.SetTranslationID(this.contentsMenu, "LKEY_115");
            // 
            // viewMenu
            // 
            this.idProvider.SetId(this.viewMenu, "View");
            this.viewMenu.Index = 1;
            this.viewMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.settingsMenu,
            this.viewZoomSeparatorMenu,
            this.menuZoomIn,
            this.menuZoomOut,
            this.viewRefreshSeparatorMenu,
            this.viewRefreshMenu,
            this.viewContinuousRefreshMenu});
            this.viewMenu.Text = "&View";
            this.languageProvider.SetTranslationID(this.viewMenu, "LKEY_112");
            // 
            // viewZoomSeparatorMenu
            // 
            this.viewZoomSeparatorMenu.Index = 1;
            this.viewZoomSeparatorMenu.Text = "-";
            // 
            // menuZoomIn
            // 
            this.idProvider.SetId(this.menuZoomIn, "View.ZoomIn");
            this.menuZoomIn.Index = 2;
            this.menuZoomIn.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
            this.menuZoomIn.Text = "Zoom-In";
            this.languageProvider.SetTranslationID(this.menuZoomIn, "MenuZoomIn");
            // 
            // menuZoomOut
            // 
            this.idProvider.SetId(this.menuZoomOut, "View.ZoomOut");
            this.menuZoomOut.Index = 3;
            this.menuZoomOut.Shortcut = System.Windows.Forms.Shortcut.CtrlDel;
            this.menuZoomOut.Text = "Zoom-Out";
            this.languageProvider.SetTranslationID(this.menuZoomOut, "MenuZoomOut");
            // 
            // viewRefreshSeparatorMenu
            // 
            this.viewRefreshSeparatorMenu.Index = 4;
            this.viewRefreshSeparatorMenu.Text = "-";
            // 
            // viewRefreshMenu
            // 
            this.idProvider.SetId(this.viewRefreshMenu, "View.Refresh");
            this.viewRefreshMenu.Index = 5;
            this.viewRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F5;
            this.viewRefreshMenu.Text = "&Refresh";
            this.languageProvider.SetTranslationID(this.viewRefreshMenu, "MenuRefresh");
            // 
            // viewContinuousRefreshMenu
            // 
            this.idProvider.SetId(this.viewContinuousRefreshMenu, "View.ContinuousRefresh");
            this.viewContinuousRefreshMenu.Index = 6;
            this.viewContinuousRefreshMenu.Shortcut = System.Windows.Forms.Shortcut.F6;
            this.viewContinuousRefreshMenu.Text = "&Continuous Refresh";
            this.languageProvider.SetTranslationID(this.viewContinuousRefreshMenu, "MenuContinuousRefresh");
            // 
            // fileMenu
            // 
            this.fileMenu.Index = 0;
            this.fileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileCloseMenu});
            this.fileMenu.Text = "&File";
            this.languageProvider.SetTranslationID(this.fileMenu, "LKEY_110");
            // 
            // helpMenu
            // 
            this.helpMenu.Index = 2;
            this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.contentsMenu});
            this.helpMenu.Text = "&Help";
            this.languageProvider.SetTranslationID(this.helpMenu, "LKEY_114");
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelSerialNumber,
            this.toolStripStatusLabelConnectState});
            this.statusStrip.Location = new System.Drawing.Point(0, 662);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1225, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabelSerialNumber
            // 
            this.toolStripStatusLabelSerialNumber.Name = "toolStripStatusLabelSerialNumber";
            this.toolStripStatusLabelSerialNumber.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabelSerialNumber.Text = "toolStripStatusLabel1";
            // 
            // dockPanelMeters
            // 
            this.dockPanelMeters.ActiveAutoHideContent = null;
            this.dockPanelMeters.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dockPanelMeters.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockPanelMeters.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanelMeters.DockTabStatusDocument = false;
            this.dockPanelMeters.DockTabStatusToolWindow = false;
            this.dockPanelMeters.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanelMeters.Location = new System.Drawing.Point(0, 472);
            this.dockPanelMeters.Name = "dockPanelMeters";
            this.dockPanelMeters.Size = new System.Drawing.Size(1225, 190);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.dockPanelMeters.Skin = dockPanelSkin1;
            this.dockPanelMeters.TabIndex = 3;
            // 
            // dockPanel
            // 
            this.dockPanel.ActiveAutoHideContent = null;
            this.dockPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dockPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.dockPanel.DockTabStatusDocument = false;
            this.dockPanel.DockTabStatusToolWindow = false;
            this.dockPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingSdi;
            this.dockPanel.Location = new System.Drawing.Point(0, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(1225, 472);
            dockPanelGradient4.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient4.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin2.DockStripGradient = dockPanelGradient4;
            tabGradient8.EndColor = System.Drawing.SystemColors.Control;
            tabGradient8.StartColor = System.Drawing.SystemColors.Control;
            tabGradient8.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin2.TabGradient = tabGradient8;
            dockPanelSkin2.AutoHideStripSkin = autoHideStripSkin2;
            tabGradient9.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient9.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient9.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient2.ActiveTabGradient = tabGradient9;
            dockPanelGradient5.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient5.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient2.DockStripGradient = dockPanelGradient5;
            tabGradient10.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient10.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient10.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient2.InactiveTabGradient = tabGradient10;
            dockPaneStripSkin2.DocumentGradient = dockPaneStripGradient2;
            tabGradient11.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient11.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient11.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient11.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient2.ActiveCaptionGradient = tabGradient11;
            tabGradient12.EndColor = System.Drawing.SystemColors.Control;
            tabGradient12.StartColor = System.Drawing.SystemColors.Control;
            tabGradient12.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient2.ActiveTabGradient = tabGradient12;
            dockPanelGradient6.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient6.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient2.DockStripGradient = dockPanelGradient6;
            tabGradient13.EndColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient13.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient13.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient13.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient2.InactiveCaptionGradient = tabGradient13;
            tabGradient14.EndColor = System.Drawing.Color.Transparent;
            tabGradient14.StartColor = System.Drawing.Color.Transparent;
            tabGradient14.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient2.InactiveTabGradient = tabGradient14;
            dockPaneStripSkin2.ToolWindowGradient = dockPaneStripToolWindowGradient2;
            dockPanelSkin2.DockPaneStripSkin = dockPaneStripSkin2;
            this.dockPanel.Skin = dockPanelSkin2;
            this.dockPanel.TabIndex = 4;
            // 
            // toolStripStatusLabelConnectState
            // 
            this.toolStripStatusLabelConnectState.Name = "toolStripStatusLabelConnectState";
            this.toolStripStatusLabelConnectState.Size = new System.Drawing.Size(118, 17);
            this.toolStripStatusLabelConnectState.Text = "toolStripStatusLabel1";
            // 
            // GaldaRioModuleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1225, 684);
            this.Controls.Add(this.dockPanel);
            this.Controls.Add(this.dockPanelMeters);
            this.Controls.Add(this.statusStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(16, 415);
            this.Name = "GaldaRioModuleForm";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.Text = "GeneratorCtrl";
            this.languageProvider.SetTranslationID(this, "LKEY_120");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
