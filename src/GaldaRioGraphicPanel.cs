/*
 * Runs a docked panel for a generator control with eight on/off status lamps, up to six meters, a
 * start/stop toggle and two knobs. Frames arrive through SetMeterData, which moves onto the
 * panel's thread, sets the lamps from a bit mask and folds scaled samples into per-meter sums,
 * counts and latest values. A 500 ms timer then copies those values to the meters and clears the
 * sums. Which meters appear, their kind and their places depend on the GeneratorCtrlType and
 * ControlMode settings of the module form fetched in OnLoad. UpdateMeters rebuilds the meters
 * whenever either setting changes or the text is translated, and the first knob and the start/stop
 * button write back into those same settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Acq;
using RaltaLia.Localization;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Settings;
using RaltaLia.Windows.Forms;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.Instruments.GaldaRio.Resources.Translation ;
using WeifenLuo.WinFormsUI.Docking;
using System.Timers;

namespace RaltaLia.Instruments.GaldaRio
{
	/// <summary>
	/// Its OnTranslate override re-reads every caption from the Strings resources and then rebuilds
	/// the meters, so translated meter descriptions follow a language change.
	/// </summary>
	public class GaldaRioGraphicPanel : DockContent, ITranslatableContainer
	{
		/// <summary>
		/// Created in InitializeComponent; the constructor registers it in
		/// LVLanguage.LanguagePropertyProviderHashtable with this panel as the key.
		/// </summary>
		private LVLanguagePropertyProvider languageProvider;
		private LVKnobBtn firstKnobButton;
		private LVGroupBox firstKnobGrpBox;
		private LVGroupBox secondKnobGrpBox;
		private LVKnobBtn secondKnobButton;
        private LVCheckBox buttonStartStop;
        private System.ComponentModel.IContainer components;
        private LVLabel labelStartStop;
		private LVGroupBox metersGroupBox;
        private LVCheckBox contRefreshButton;
        private LVCheckBox refreshButton;
        /// <summary>
        /// Assigned in OnLoad. SetMeterData, UpdateMeters, the knob handler, the start/stop handler
        /// and OnSettingsChanged all read settings through it, so none of them can run before
        /// OnLoad has set it.
        /// </summary>
        private GaldaRioModuleForm moduleForm;
	    private Meter meter1;
	    private Meter meter2;
	    /// <summary>
	    /// Sum of scaled data[1] samples since the last display tick. meter1NbData counts them and
	    /// meter1Data holds their mean, so meter1 shows an average over up to 500 ms rather than
	    /// the last frame alone.
	    /// </summary>
	    private float meter1SumData = 0;
	    private float meter1Data = 0;
	    private int meter1NbData = 0;
	    private float meter2SumData = 0;
	    private float meter2Data = 0;
	    private int meter2NbData = 0;
	    /// <summary>
	    /// These sum and count fields are fed only for the PGen types. In the PLoad type meter3Data
	    /// is set straight from each frame, and the tick still clears these two fields.
	    /// </summary>
	    private float meter3SumData = 0;
	    private float meter3Data = 0;
	    private int meter3NbData = 0;
	    /// <summary>
	    /// Holds only the latest sample and is never summed, like meter6Data. In the PLoad type
	    /// meter3Data and meter4Data behave the same way, so those meters show the last frame
	    /// before the tick.
	    /// </summary>
	    private float meter4Data = 0;
	    private float meter5SumData = 0;
	    private float meter5Data = 0;
	    private int meter5NbData = 0;
	    private float meter6Data = 0;
	    /// <summary>
	    /// Each lamp is a pair of picture boxes, On and Off. OnLoad puts both at the same Top and
	    /// SetMeterData makes exactly one of each pair visible, so the pair reads as a single lamp.
	    /// </summary>
	    private PictureBox pictureBoxLed1On;
        private PictureBox pictureBoxLed1Off;
        private LVGroupBox ledsGroupBox;
        private LVLabel labelLed1;
        private LVLabel labelLed8;
        private LVLabel labelLed7;
        private LVLabel labelLed6;
        private LVLabel labelLed5;
        private LVLabel labelLed4;
        private LVLabel labelLed3;
        private LVLabel labelLed2;
        private PictureBox pictureBoxLed8On;
        private PictureBox pictureBoxLed7On;
        private PictureBox pictureBoxLed6On;
        private PictureBox pictureBoxLed5On;
        private PictureBox pictureBoxLed4On;
        private PictureBox pictureBoxLed3On;
        private PictureBox pictureBoxLed2On;
        private PictureBox pictureBoxLed8Off;
        private PictureBox pictureBoxLed7Off;
        private PictureBox pictureBoxLed6Off;
        private PictureBox pictureBoxLed5Off;
        private PictureBox pictureBoxLed4Off;
        private PictureBox pictureBoxLed3Off;
        private PictureBox pictureBoxLed2Off;
        private Meter meter3;
        private Meter meter4;
        private Meter meter6;
        private Meter meter5;
        /// <summary>
        /// Its ticks drive the meters. The interval sets the averaging window for the summed
        /// values.
        /// </summary>
        private System.Timers.Timer timerDisplay;

	    public GaldaRioGraphicPanel()
		{
			// Must run first, because the lines below use the designer-made picture boxes and
			// language provider. Each lamp image is cast to Bitmap and has white made transparent
			// so the lamp sits on the panel background.
			InitializeComponent();
            ((Bitmap)pictureBoxLed1Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed1On.Image).MakeTransparent(Color.White); 
            ((Bitmap)pictureBoxLed2Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed2On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed3Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed3On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed4Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed4On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed5Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed5On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed6Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed6On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed7Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed7On.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed8Off.Image).MakeTransparent(Color.White);
            ((Bitmap)pictureBoxLed8On.Image).MakeTransparent(Color.White);
            // Adding a second panel instance adds a second key. Adding this same instance twice
            // would throw, because a Hashtable rejects duplicate keys.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, this.languageProvider);

            timerDisplay = new System.Timers.Timer();
            // Ticks run on the panel's thread, where the frames update the sums and counts.
            timerDisplay.SynchronizingObject = this;
            // Half a second. Every averaged meter value covers the frames that arrived in this
            // window.
            timerDisplay.Interval = 500;
            timerDisplay.Start();
            timerDisplay.Elapsed += new ElapsedEventHandler(OnDisplayTick);
		}

		/// <summary>
		/// Returns the translation resource manager for the executing assembly, as resolved by
		/// LVLanguage.GetTranslateResManager.
		/// </summary>
		public System.Resources.ResourceManager GetRessMgr()
		{
			return RaltaLia.Localization.LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// No tick may reach the disposed meters.
				timerDisplay.Dispose();
			}
			base.Dispose(disposing);
		}

		#region GaldaRio

		#region Properties

		#region GroupBoxes

		/// <summary>
		/// Exposed so other code can change the box, for example its Visible flag, which
		/// UpdateKnobsAndMetersPosition reads when it lays out the row.
		/// </summary>
		public LVGroupBox FirstKnobGrpBox
		{
			get { return this.firstKnobGrpBox; }
		}

		public LVGroupBox SecondKnobGrpBox
		{
			get { return this.secondKnobGrpBox ; }
		}
		
		/// <summary>
		/// Write-only. The text goes through LVThreadSafe.SetText instead of a direct Text
		/// assignment.
		/// </summary>
		public string FirstKnobGrpBoxText
		{
			set { LVThreadSafe.SetText(this.firstKnobGrpBox, value); }
		}

		public string SecondKnobGrpBoxText
		{
			set { LVThreadSafe.SetText(this.secondKnobGrpBox, value); }
		}

      
		#endregion


		#region KnobButtons

		/// <summary>
		/// Only the first knob changes a setting, through OnFirstKnobButtonMovement. The designer
		/// sets its range to 0 to 100 and starts it at 50.
		/// </summary>
		public LVKnobBtn FirstKnobButton
		{
			get { return this.firstKnobButton; }
		}

		public LVKnobBtn SecondKnobButton
		{
			get { return this.secondKnobButton; }
		}
		
	    #endregion


		#region CheckBoxes

        /// <summary>
        /// Its Checked state is set from the StartStop setting in OnSettingsChanged, not from its
        /// own click.
        /// </summary>
        public LVCheckBox ButtonStartStop
        {
			get { return this.buttonStartStop; }
		}

        #endregion

        /// <summary>
        /// Write-only. OnTranslate also sets this label, from the StartStop resource key.
        /// </summary>
        public string StartStopLabelText
        {
            set { LVThreadSafe.SetText(this.labelStartStop, value); }
        }

		#region GroupBoxes

		public LVGroupBox MetersGroupBox
		{
			get { return this.metersGroupBox; }
		}

        #endregion

        /// <summary>
        /// Which of these meters is visible, and what it measures, depends on the last UpdateMeters
        /// call.
        /// </summary>
        public Meter Meter1 { get { return meter1; } }
        public Meter Meter2 { get { return meter2; } }
        public Meter Meter3 { get { return meter3; } }
        public Meter Meter4 { get { return meter4; } }
        public Meter Meter5 { get { return meter5; } }
        public Meter Meter6 { get { return meter6; } }
        /// <summary>
        /// Typed as CheckBox although the fields are LVCheckBox. Both are drawn as buttons and
        /// their Tag strings pick the toolbar command.
        /// </summary>
        public CheckBox RefreshButton { get { return refreshButton; } }
        public CheckBox ContRefreshButton { get { return contRefreshButton; } }

		#endregion

		#region Methods

        /// <summary>
        /// Empty here. Inside this class the meter fields are fed only through SetMeterData.
        /// </summary>
        public virtual void UpdateData(LVAcqData inputData)
        {
        }

        /// <summary>
        /// Matches SetMeterData so the call can be re-sent to the panel's thread.
        /// </summary>
        private delegate void SetMeterDataDelegate(float[] data);

        /// <summary>
        /// Expects at least seven values. data[0] is the lamp bit mask, data[1], data[2], data[5]
        /// and data[6] feed meters for every handled type, and data[3] and data[4] are used only
        /// for PLoad.
        /// </summary>
        public void SetMeterData(float[] data)
        {
            // Read on each call, so a type change takes effect with the next frame.
            LVEmsGeneratorCtrl.FunctionType generatorCtrlType = (LVEmsGeneratorCtrl.FunctionType)moduleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].Value;
            // When called from another thread, the call repeats itself synchronously on the
            // panel's thread through Invoke and returns. All updates to the sums and counts then
            // happen on the same thread as the timer tick that clears them.
            if (this.InvokeRequired)
            {
                SetMeterDataDelegate d = new SetMeterDataDelegate(SetMeterData);
                this.Invoke(d, new object[] { data });
                return;
            }

            // Any other generator type leaves the lamps and all meter values unchanged.
            switch (generatorCtrlType)
            {
                case LVEmsGeneratorCtrl.FunctionType.PGenW1: // PGen - W1
                case LVEmsGeneratorCtrl.FunctionType.PGenS1: // PGen - S1
                case LVEmsGeneratorCtrl.FunctionType.PGenH:  // PGen - H (station H)
                    {
                        // Bit n of the truncated byte lights lamp n+1. For example, data[0] = 5
                        // sets bits 0 and 2, so lamps 1 and 3 show On and the other six show Off.
                        this.pictureBoxLed1Off.Visible = !(((byte)data[0] & 0x01) > 0);
                        this.pictureBoxLed1On.Visible = ((byte)data[0] & 0x01) > 0;
                        this.pictureBoxLed2Off.Visible = !(((byte)data[0] & 0x02) > 0);
                        this.pictureBoxLed2On.Visible = ((byte)data[0] & 0x02) > 0;
                        this.pictureBoxLed3Off.Visible = !(((byte)data[0] & 0x04) > 0);
                        this.pictureBoxLed3On.Visible = ((byte)data[0] & 0x04) > 0;
                        this.pictureBoxLed4Off.Visible = !(((byte)data[0] & 0x08) > 0);
                        this.pictureBoxLed4On.Visible = ((byte)data[0] & 0x08) > 0;
                        this.pictureBoxLed5Off.Visible = !(((byte)data[0] & 0x10) > 0);
                        this.pictureBoxLed5On.Visible = ((byte)data[0] & 0x10) > 0;
                        this.pictureBoxLed6Off.Visible = !(((byte)data[0] & 0x20) > 0);
                        this.pictureBoxLed6On.Visible = ((byte)data[0] & 0x20) > 0;
                        this.pictureBoxLed7Off.Visible = !(((byte)data[0] & 0x40) > 0);
                        this.pictureBoxLed7On.Visible = ((byte)data[0] & 0x40) > 0;
                        this.pictureBoxLed8Off.Visible = !(((byte)data[0] & 0x80) > 0);
                        this.pictureBoxLed8On.Visible = ((byte)data[0] & 0x80) > 0;
                        // Maps 0 to 65535 onto -800 to 800. For example, 49151.25 gives 0.75 *
                        // 1600 - 800 = 400, and 32767.5 gives 0.
                        meter1SumData += ((data[1] / 65535) * 1600 - 800);
                        meter1NbData++;
                        meter1Data = meter1SumData / meter1NbData;
                        // Divided by 100 before averaging. For example, frames of 5000 and 5100
                        // give a sum of 101, a count of 2 and a shown value of 50.5.
                        meter2SumData += data[2] / 100;
                        meter2NbData++;
                        meter2Data = meter2SumData / meter2NbData;
                        // Maps 0 to 65535 onto -4 to 4. In the PGen types this averaged value goes
                        // to meter3, which UpdateMeters sets up as a current meter.
                        meter3SumData += ((data[5] / 65535) * 8 - 4);
                        meter3NbData++;
                        meter3Data = meter3SumData / meter3NbData;
                        // Maps 0 to 4095 onto 0 to 180. For example, 2047.5 gives 90. The value is
                        // not averaged.
                        meter4Data = (data[6] / 4095) * 180;
                    }
                    break;
                // Same lamp decoding and first two meters as the PGen branch. The current moves to
                // meter5 and the angle to meter6, because meter3 and meter4 show the two power
                // values here.
                case LVEmsGeneratorCtrl.FunctionType.PLoadY1A: // PLoad - Y1
                    {
                        this.pictureBoxLed1Off.Visible = !(((byte)data[0] & 0x01) > 0);
                        this.pictureBoxLed1On.Visible = ((byte)data[0] & 0x01) > 0;
                        this.pictureBoxLed2Off.Visible = !(((byte)data[0] & 0x02) > 0);
                        this.pictureBoxLed2On.Visible = ((byte)data[0] & 0x02) > 0;
                        this.pictureBoxLed3Off.Visible = !(((byte)data[0] & 0x04) > 0);
                        this.pictureBoxLed3On.Visible = ((byte)data[0] & 0x04) > 0;
                        this.pictureBoxLed4Off.Visible = !(((byte)data[0] & 0x08) > 0);
                        this.pictureBoxLed4On.Visible = ((byte)data[0] & 0x08) > 0;
                        this.pictureBoxLed5Off.Visible = !(((byte)data[0] & 0x10) > 0);
                        this.pictureBoxLed5On.Visible = ((byte)data[0] & 0x10) > 0;
                        this.pictureBoxLed6Off.Visible = !(((byte)data[0] & 0x20) > 0);
                        this.pictureBoxLed6On.Visible = ((byte)data[0] & 0x20) > 0;
                        this.pictureBoxLed7Off.Visible = !(((byte)data[0] & 0x40) > 0);
                        this.pictureBoxLed7On.Visible = ((byte)data[0] & 0x40) > 0;
                        this.pictureBoxLed8Off.Visible = !(((byte)data[0] & 0x80) > 0);
                        this.pictureBoxLed8On.Visible = ((byte)data[0] & 0x80) > 0;
                        meter1SumData += ((data[1] / 65535) * 1600 - 800);
                        meter1NbData++;
                        meter1Data = meter1SumData / meter1NbData;
                        meter2SumData += data[2] / 100;
                        meter2NbData++;
                        meter2Data = meter2SumData / meter2NbData;
                        // Maps 0 to 65535 onto -6400 to 6400, taking only the last frame. For
                        // example, 49151.25 gives 3200.
                        meter3Data = (data[3] / 65535) * 12800 - 6400;
                        meter4Data = (data[4] / 65535) * 12800 - 6400;
                        // Same -4 to 4 scaling as meter3 in the PGen branch, averaged the same
                        // way.
                        meter5SumData += ((data[5] / 65535) * 8 - 4);
                        meter5NbData++;
                        meter5Data = meter5SumData / meter5NbData;
                        meter6Data = (data[6] / 4095) * 180;
                    }
                    break;
            }
        } 

        /// <summary>
        /// Places the controls left to right from x = 12. Each visible knob box takes 111 px, made
        /// of its 105 px width and a 6 px gap. For example, with both boxes visible: second box at
        /// 123, label at 228, button at 242, lamps box at 304, and the meters box at 304 + 378 + 12
        /// = 694.
        /// </summary>
        public void UpdateKnobsAndMetersPosition()
        {
            int left = 12;
            // The first box is never moved, so it keeps its designer position at 12. A hidden box
            // takes no slot.
            if (firstKnobGrpBox.Visible)
            {
                left = left + 111;
            }
            if (secondKnobGrpBox.Visible)
            {
                secondKnobGrpBox.Left = left;
                left = left + 111;
            }
            // The label starts 6 px before the slot and the button 8 px after it. The slot itself
            // is 70 px wide.
            labelStartStop.Left = left - 6;
            buttonStartStop.Left = left + 8;
            left = left + 70;
            ledsGroupBox.Left = left;
            // Centres each label over its Off picture. For example, Left 30 + 20 / 2 - 31 / 2 = 30
            // + 10 - 15 = 25, using integer division.
            labelLed1.Left = pictureBoxLed1Off.Left + pictureBoxLed1Off.Width/2 - labelLed1.Width/2;
            labelLed2.Left = pictureBoxLed2Off.Left + pictureBoxLed2Off.Width / 2 - labelLed2.Width / 2;
            labelLed3.Left = pictureBoxLed3Off.Left + pictureBoxLed3Off.Width / 2 - labelLed3.Width / 2;
            labelLed4.Left = pictureBoxLed4Off.Left + pictureBoxLed4Off.Width / 2 - labelLed4.Width / 2;
            labelLed5.Left = pictureBoxLed5Off.Left + pictureBoxLed5Off.Width / 2 - labelLed5.Width / 2;
            labelLed6.Left = pictureBoxLed6Off.Left + pictureBoxLed6Off.Width / 2 - labelLed6.Width / 2;
            labelLed7.Left = pictureBoxLed7Off.Left + pictureBoxLed7Off.Width / 2 - labelLed7.Width / 2;
            labelLed8.Left = pictureBoxLed8Off.Left + pictureBoxLed8Off.Width / 2 - labelLed8.Width / 2;
            // Adds a 12 px gap after the lamps box. The meters box's own width changes with
            // UpdateMeters, but nothing sits to its right.
            left = left + ledsGroupBox.Width + 12;
            metersGroupBox.Left = left;
        }       
		#endregion
		#region Events


        /// <summary>
        /// Calls the base first, then sets each caption from a Strings resource key.
        /// </summary>
        public override void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            Type type = typeof(RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings);
            base.OnTranslate(paramSender, paramEvent);
            LVThreadSafe.SetPropertyFromResKey(metersGroupBox, type, "Meters", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(ledsGroupBox, type, "StatusIndicators", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelStartStop, type, "StartStop", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(firstKnobGrpBox, type, "LKEY_105", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(secondKnobGrpBox, type, "LKEY_104", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed1, type, "LedEMax", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed2, type, "LedEMin", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed3, type, "LedEDiff", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed4, type, "LedFDiff", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed5, type, "LedPhaseDiff", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed6, type, "LedCB", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed7, type, "LedDeadTime", "Text", null);
            LVThreadSafe.SetPropertyFromResKey(labelLed8, type, "LedSync", "Text", null);

            // Meter descriptions also come from resources, so the meters are rebuilt. This reads
            // moduleForm, which OnLoad assigns.
            UpdateMeters();
        }

		/// <summary>
		/// Runs once when the form loads. It links the panel to the application's main form, which
		/// must be a GaldaRioModuleForm or the cast throws.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{

            // Every later settings read and write goes through this form.
            moduleForm = (GaldaRioModuleForm)GaldaRio.GetApp().MainForm;
            // All three settings share one handler, which switches on the setting's name.
            moduleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            moduleForm.SettingsGeneratorCtrl["ControlMode"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            moduleForm.SettingsGeneratorCtrl["StartStop"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            // Moves the On and Off images of each lamp to the same height, replacing the
            // designer's separate rows at 77 and 116, so the visibility toggles in SetMeterData
            // swap one image for the other in place.
            int vertical = 80;
            pictureBoxLed1Off.Top = vertical;
            pictureBoxLed1On.Top = vertical;
            pictureBoxLed2Off.Top = vertical;
            pictureBoxLed2On.Top = vertical;
            pictureBoxLed3Off.Top = vertical;
            pictureBoxLed3On.Top = vertical;
            pictureBoxLed4Off.Top = vertical;
            pictureBoxLed4On.Top = vertical;
            pictureBoxLed5Off.Top = vertical;
            pictureBoxLed5On.Top = vertical;
            pictureBoxLed6Off.Top = vertical;
            pictureBoxLed6On.Top = vertical;
            pictureBoxLed7Off.Top = vertical;
            pictureBoxLed7On.Top = vertical;
            pictureBoxLed8Off.Top = vertical;
            pictureBoxLed8On.Top = vertical;
            // Builds the meters for the settings that are current at load time.
            UpdateMeters();
        }

		#region LVKnobBtn
		
		/// <summary>
		/// For the four handled types, the knob value is written to the FiringAngle setting. Any
		/// other type ignores the movement.
		/// </summary>
		private void OnFirstKnobButtonMovement(KnobButtonEventArgs e)
		{
            switch ((LVEmsGeneratorCtrl.FunctionType)moduleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].Value)
            {
                case LVEmsGeneratorCtrl.FunctionType.PGenW1: // PGen - W1
                case LVEmsGeneratorCtrl.FunctionType.PGenS1: // PGen - S1
                case LVEmsGeneratorCtrl.FunctionType.PLoadY1A: // PLoad - Y1
                case LVEmsGeneratorCtrl.FunctionType.PGenH: //PGen - H (station H)
                    moduleForm.SettingsGeneratorCtrl["FiringAngle"].Value = firstKnobButton.Value;
                    break;

            }
        }

        /// <summary>
        /// Wired to the second knob's ValueChanged in InitializeComponent.
        /// </summary>
        private void OnSecondKnobButtonMovement(KnobButtonEventArgs e)
		{
            // The second knob changes no setting.
        }

		#endregion

		/// <summary>
		/// Toggles the stored setting: Start becomes Stop, and any other value becomes Start. The
		/// button's look is then updated only by the StartStop branch of OnSettingsChanged.
		/// </summary>
		private void OnButtonStartStop(object sender, EventArgs e)
		{
            StartStopStatus startStop = (StartStopStatus)moduleForm.SettingsGeneratorCtrl["StartStop"].Value;
            switch (startStop)
            {
                case StartStopStatus.Start:
                    moduleForm.SettingsGeneratorCtrl["StartStop"].Value = StartStopStatus.Stop;
                    break;

                default:
                    moduleForm.SettingsGeneratorCtrl["StartStop"].Value = StartStopStatus.Start;
                    break;
            }            
        }

        /// <summary>
        /// Declares a local moduleForm, which hides the field, and fetches the form through the
        /// module rather than the main form.
        /// </summary>
        private void OnButtonShowConnections(object sender, EventArgs e)
        {
            GaldaRioModule module = GaldaRio.GetApp().Module;
            GaldaRioModuleForm moduleForm = (GaldaRioModuleForm)module.ModuleForm;
            moduleForm.ConnectionsForm.Show();
        }
     
        /// <summary>
        /// Handles the three settings subscribed in OnLoad. Any other setting name is ignored.
        /// </summary>
        private void OnSettingsChanged(object obj, SettingEventArgs args)
        {
            GaldaRio thisApp = (GaldaRio)GaldaRio.GetApp(typeof(GaldaRio));
            switch (args.Setting.Name)
            {
                case "GeneratorCtrlType":
                    {
                        UpdateMeters();
                        // Runs after the meters are rebuilt. It happens for both a type change and
                        // a control mode change.
                        thisApp.SendSettingsForDataTableChanged();
                    }
                    break;
                case "ControlMode":
                    {
                        UpdateMeters();
                        thisApp.SendSettingsForDataTableChanged();
                    }
                    break;
                case "StartStop":
                {
                    StartStopStatus startStop = (StartStopStatus)moduleForm.SettingsGeneratorCtrl["StartStop"].Value;
                    // Checked reflects the stored value, so the button shows pressed only while
                    // the setting is Start.
                    buttonStartStop.Checked = startStop == StartStopStatus.Start;
                    break;
                }
            }
        }

        /// <summary>
        /// Passes the button's Tag, "View.Refresh", to the module form. It then unchecks the
        /// button, so it acts as a one-shot press.
        /// </summary>
        private void OnRefreshClick(object sender, System.EventArgs e)
        {
            moduleForm.OnMeterToolbarButton((string)((Control)sender).Tag);
            // Without this line the check-box button would stay pressed after a single refresh.
            refreshButton.Checked = false;
        }

        /// <summary>
        /// Unlike OnRefreshClick, this leaves the checked state alone, so "View.ContinuousRefresh"
        /// toggles on and off.
        /// </summary>
        private void OnContRefreshClick(object sender, System.EventArgs e)
        {
            moduleForm.OnMeterToolbarButton((string)((Control)sender).Tag);
        }

		#region Meters

        /// <summary>
        /// Each meter's settings-changed handler shows the stored value at once, so the meter does
        /// not wait up to 500 ms for the next tick.
        /// </summary>
        private void OnMeter1SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter1();
        }

        /// <summary>
        /// Copies the last computed value. The timer tick and the meter's own settings handler both
        /// call it.
        /// </summary>
        private void DisplayMeter1()
        {
            meter1.Value = meter1Data;
        }

        private void OnMeter2SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter2();
        }

        private void DisplayMeter2()
        {
            meter2.Value = meter2Data;
        }

        private void OnMeter3SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter3();
        }

        private void DisplayMeter3()
        {
            meter3.Value = meter3Data;
        }

        private void OnMeter4SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter4();
        }

        private void DisplayMeter4()
        {
            meter4.Value = meter4Data;
        }

        private void OnMeter5SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter5();
        }

        private void DisplayMeter5()
        {
            meter5.Value = meter5Data;
        }

        private void OnMeter6SettingsChanged(object sender, MeterEventArgs e)
        {
            DisplayMeter6();
        }

        private void DisplayMeter6()
        {
            meter6.Value = meter6Data;
        }

        /// <summary>
        /// Runs every 500 ms and publishes the averages collected since the previous tick, then
        /// clears the sums and counts. With no frame in between, the last average stays displayed,
        /// because the meter values are only reassigned when a sample arrives. Once the panel has a
        /// handle, Elapsed is raised on its thread.
        /// </summary>
        private void OnDisplayTick(object sender, EventArgs e)
        {
            // The display comes before the reset, so each shown value covers exactly the frames
            // since the previous tick.
            DisplayMeter1();
            DisplayMeter2();
            DisplayMeter3();
            DisplayMeter4();
            DisplayMeter5();
            DisplayMeter6();
            // Clearing a count to zero makes the next frame start a fresh average. Only the
            // averaged meters have sums and counts to clear.
            meter1NbData = 0;
            meter1SumData = 0;
            meter2NbData = 0;
            meter2SumData = 0;
            meter3NbData = 0;
            meter3SumData = 0;
            meter5NbData = 0;
            meter5SumData = 0;
        }

        /// <summary>
        /// Rebuilds the meter row for the current generator type and control mode. It sets each
        /// meter's type, precision, translated description, mode and left position.
        /// </summary>
        private void UpdateMeters()
        {
            Type type = typeof(RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings); 
            // Everything is hidden first, so meters that the chosen layout does not use stay
            // hidden. An unhandled type leaves the whole box hidden.
            metersGroupBox.Visible = false;
            meter1.Visible = false;
            meter2.Visible = false;
            meter3.Visible = false;
            meter4.Visible = false;
            meter5.Visible = false;
            meter6.Visible = false;
            LVEmsGeneratorCtrl.FunctionType generatorCtrlType = (LVEmsGeneratorCtrl.FunctionType)moduleForm.SettingsGeneratorCtrl["GeneratorCtrlType"].Value;
            switch (generatorCtrlType)
            {
                case LVEmsGeneratorCtrl.FunctionType.PGenW1: // PGen - W1
                case LVEmsGeneratorCtrl.FunctionType.PGenS1: // PGen - S1
                case LVEmsGeneratorCtrl.FunctionType.PGenH: //PGen - H (station H)
                    {
                        // Hold mode adds a fourth meter, the firing angle, fed from data[6].
                        if ((LVEmsGeneratorCtrl.ControlModeEnum)moduleForm.SettingsGeneratorCtrl["ControlMode"].Value == LVEmsGeneratorCtrl.ControlModeEnum.Hold)
                        {
                            // Meters sit 123 px apart (117 px wide plus a 6 px gap). The box width
                            // is the left edge of the next unused slot: 4 meters give 498 and 3
                            // give 375.
                            metersGroupBox.Width = 498;
                            metersGroupBox.Height = 170;
                            metersGroupBox.Visible = true;
                            // A new LVMeterType is built on every rebuild. Its function object
                            // differs per quantity.
                            meter1.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Voltage", 0, new GaldaRioVoltageFunction());
                            meter1.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter1, type, "MeterVoltageDesc", "Description", null);
                            meter1.Modes.CurrentModeIndex = 0;
                            // Applies the mode index set on the line above.
                            meter1.UpdateMode();
                            meter1.Left = 6;
                            meter1.Visible = true;
                            meter2.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Frequency", 0, new GaldaRioFrequencyFunction());
                            meter2.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter2, type, "MeterFrequencyDesc", "Description", null);
                            meter2.Modes.CurrentModeIndex = 0;
                            meter2.UpdateMode();
                            meter2.Left = 129;
                            meter2.Visible = true;
                            meter3.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Current", 0, new GaldaRioCurrentFunction());
                            // Current uses three decimals; the other meters here use one.
                            meter3.Precision = "#0.000";
                            LVThreadSafe.SetPropertyFromResKey(meter3, type, "MeterCurrentDesc", "Description", null);
                            meter3.Modes.CurrentModeIndex = 0;
                            meter3.UpdateMode();
                            meter3.Left = 252;
                            meter3.Visible = true;
                            meter4.MeterType = new RaltaLia.Windows.Forms.LVMeterType("FiringAngle", 0, new GaldaRioAngleFunction());
                            meter4.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter4, type, "MeterFiringAngleDesc", "Description", null);
                            meter4.Modes.CurrentModeIndex = 0;
                            meter4.UpdateMode();
                            meter4.Left = 375;
                            meter4.Visible = true;
                        }
                        else
                        {
                            metersGroupBox.Width = 375;
                            metersGroupBox.Height = 170;
                            metersGroupBox.Visible = true;
                            meter1.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Voltage", 0, new GaldaRioVoltageFunction());
                            meter1.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter1, type, "MeterVoltageDesc", "Description", null);
                            meter1.Modes.CurrentModeIndex = 0;
                            meter1.UpdateMode();
                            meter1.Left = 6;
                            meter1.Visible = true;
                            meter2.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Frequency", 0, new GaldaRioFrequencyFunction());
                            meter2.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter2, type, "MeterFrequencyDesc", "Description", null);
                            meter2.Modes.CurrentModeIndex = 0;
                            meter2.UpdateMode();
                            meter2.Left = 129;
                            meter2.Visible = true;
                            meter3.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Current", 0, new GaldaRioCurrentFunction());
                            meter3.Precision = "#0.000";
                            LVThreadSafe.SetPropertyFromResKey(meter3, type, "MeterCurrentDesc", "Description", null);
                            meter3.Modes.CurrentModeIndex = 0;
                            meter3.UpdateMode();
                            meter3.Left = 252;
                            meter3.Visible = true;
                        }
                    }
                    break;
                // The PLoad layout uses up to six meters: voltage, frequency, active power,
                // reactive power, current and firing angle.
                case LVEmsGeneratorCtrl.FunctionType.PLoadY1A: // Station Y
                    {
                        if ((LVEmsGeneratorCtrl.ControlModeEnum)moduleForm.SettingsGeneratorCtrl["ControlMode"].Value == LVEmsGeneratorCtrl.ControlModeEnum.Hold)
                        {
                            // Six slots give 6 * 123 + 6 = 744.
                            metersGroupBox.Width = 744;
                            metersGroupBox.Height = 170;
                            metersGroupBox.Visible = true;
                            meter1.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Voltage", 0, new GaldaRioVoltageFunction());
                            meter1.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter1, type, "MeterVoltageDesc", "Description", null);
                            meter1.Modes.CurrentModeIndex = 0;
                            meter1.UpdateMode();
                            meter1.Left = 6;
                            meter1.Visible = true;
                            meter2.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Frequency", 0, new GaldaRioFrequencyFunction());
                            meter2.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter2, type, "MeterFrequencyDesc", "Description", null);
                            meter2.Modes.CurrentModeIndex = 0;
                            meter2.UpdateMode();
                            meter2.Left = 129;
                            meter2.Visible = true;
                            meter3.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Power", 0, new GaldaRioPowerPFunction());
                            meter3.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter3, type, "MeterPowerPDesc", "Description", null);
                            meter3.Modes.CurrentModeIndex = 0;
                            meter3.UpdateMode();
                            meter3.Left = 252;
                            meter3.Visible = true;
                            meter4.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Power", 0, new GaldaRioPowerQFunction());
                            meter4.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter4, type, "MeterPowerQDesc", "Description", null);
                            // The reactive power meter uses mode index 1, while every other meter
                            // uses 0.
                            meter4.Modes.CurrentModeIndex = 1;
                            meter4.UpdateMode();
                            meter4.Left = 375;
                            meter4.Visible = true;
                            meter5.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Current", 0, new GaldaRioCurrentFunction());
                            meter5.Precision = "#0.000";
                            LVThreadSafe.SetPropertyFromResKey(meter5, type, "MeterCurrentDesc", "Description", null);
                            meter5.Modes.CurrentModeIndex = 0;
                            meter5.UpdateMode();
                            meter5.Left = 498;
                            meter5.Visible = true;
                            meter6.MeterType = new RaltaLia.Windows.Forms.LVMeterType("FiringAngle", 0, new GaldaRioAngleFunction());
                            meter6.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter6, type, "MeterFiringAngleDesc", "Description", null);
                            meter6.Modes.CurrentModeIndex = 0;
                            meter6.UpdateMode();
                            meter6.Left = 621;
                            meter6.Visible = true;
                        }
                        else
                        {
                            // Without Hold the angle meter is left out, so five slots give 621.
                            metersGroupBox.Width = 621;
                            metersGroupBox.Height = 170;
                            metersGroupBox.Visible = true;
                            meter1.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Voltage", 0, new GaldaRioVoltageFunction());
                            meter1.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter1, type, "MeterVoltageDesc", "Description", null);
                            meter1.Modes.CurrentModeIndex = 0;
                            meter1.UpdateMode();
                            meter1.Left = 6;
                            meter1.Visible = true;
                            meter2.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Frequency", 0, new GaldaRioFrequencyFunction());
                            meter2.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter2, type, "MeterFrequencyDesc", "Description", null);
                            meter2.Modes.CurrentModeIndex = 0;
                            meter2.UpdateMode();
                            meter2.Left = 129;
                            meter2.Visible = true;
                            meter3.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Power", 0, new GaldaRioPowerPFunction());
                            meter3.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter3, type, "MeterPowerPDesc", "Description", null);
                            meter3.Modes.CurrentModeIndex = 0;
                            meter3.UpdateMode();
                            meter3.Left = 252;
                            meter3.Visible = true;
                            meter4.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Power", 0, new GaldaRioPowerQFunction());
                            meter4.Precision = "#0.0";
                            LVThreadSafe.SetPropertyFromResKey(meter4, type, "MeterPowerQDesc", "Description", null);
                            meter4.Modes.CurrentModeIndex = 1;
                            meter4.UpdateMode();
                            meter4.Left = 375;
                            meter4.Visible = true;
                            meter5.MeterType = new RaltaLia.Windows.Forms.LVMeterType("Current", 0, new GaldaRioCurrentFunction());
                            meter5.Precision = "#0.000";
                            LVThreadSafe.SetPropertyFromResKey(meter5, type, "MeterCurrentDesc", "Description", null);
                            meter5.Modes.CurrentModeIndex = 0;
                            meter5.UpdateMode();
                            meter5.Left = 498;
                            meter5.Visible = true;
                        }
                    }
                    break;
                // Any other type keeps the box and all meters hidden from the first lines of this
                // method.
                default:
                    break;
            }
        }

		#endregion

		#endregion

		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GaldaRioGraphicPanel));
            this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.ledsGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
            this.labelLed8 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed7 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed6 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed5 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed4 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed3 = new RaltaLia.Windows.Forms.LVLabel();
            this.labelLed2 = new RaltaLia.Windows.Forms.LVLabel();
            this.pictureBoxLed8On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed7On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed6On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed5On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed4On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed3On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed2On = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed8Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed7Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed6Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed5Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed4Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed3Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed2Off = new System.Windows.Forms.PictureBox();
            this.labelLed1 = new RaltaLia.Windows.Forms.LVLabel();
            this.pictureBoxLed1Off = new System.Windows.Forms.PictureBox();
            this.pictureBoxLed1On = new System.Windows.Forms.PictureBox();
            this.metersGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
            this.meter6 = new RaltaLia.Windows.Forms.Meter();
            this.meter5 = new RaltaLia.Windows.Forms.Meter();
            this.meter4 = new RaltaLia.Windows.Forms.Meter();
            this.meter3 = new RaltaLia.Windows.Forms.Meter();
            this.meter2 = new RaltaLia.Windows.Forms.Meter();
            this.meter1 = new RaltaLia.Windows.Forms.Meter();
            this.contRefreshButton = new RaltaLia.Windows.Forms.LVCheckBox();
            this.refreshButton = new RaltaLia.Windows.Forms.LVCheckBox();
            this.firstKnobButton = new RaltaLia.Windows.Forms.LVKnobBtn();
            this.firstKnobGrpBox = new RaltaLia.Windows.Forms.LVGroupBox();
            this.secondKnobGrpBox = new RaltaLia.Windows.Forms.LVGroupBox();
            this.secondKnobButton = new RaltaLia.Windows.Forms.LVKnobBtn();
            this.buttonStartStop = new RaltaLia.Windows.Forms.LVCheckBox();
            this.labelStartStop = new RaltaLia.Windows.Forms.LVLabel();
            this.ledsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed8On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed7On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed6On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed5On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed4On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed3On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed2On)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed8Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed7Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed6Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed5Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed4Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed3Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed2Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed1Off)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed1On)).BeginInit();
            this.metersGroupBox.SuspendLayout();
            this.firstKnobGrpBox.SuspendLayout();
            this.secondKnobGrpBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ledsGroupBox
            // 
            this.ledsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.ledsGroupBox.Controls.Add(this.labelLed8);
            this.ledsGroupBox.Controls.Add(this.labelLed7);
            this.ledsGroupBox.Controls.Add(this.labelLed6);
            this.ledsGroupBox.Controls.Add(this.labelLed5);
            this.ledsGroupBox.Controls.Add(this.labelLed4);
            this.ledsGroupBox.Controls.Add(this.labelLed3);
            this.ledsGroupBox.Controls.Add(this.labelLed2);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed8On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed7On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed6On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed5On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed4On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed3On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed2On);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed8Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed7Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed6Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed5Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed4Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed3Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed2Off);
            this.ledsGroupBox.Controls.Add(this.labelLed1);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed1Off);
            this.ledsGroupBox.Controls.Add(this.pictureBoxLed1On);
            this.ledsGroupBox.Location = new System.Drawing.Point(1024, 6);
            this.ledsGroupBox.Name = "ledsGroupBox";
            this.ledsGroupBox.Size = new System.Drawing.Size(378, 170);
            this.ledsGroupBox.TabIndex = 17;
            this.ledsGroupBox.TabStop = false;
            this.languageProvider.SetTranslationID(this.ledsGroupBox, "StatusIndicators");
            this.ledsGroupBox.UseCompatibleTextRendering = true;
            // 
            // labelLed8
            // 
            this.labelLed8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed8.AutoSize = true;
            this.labelLed8.Location = new System.Drawing.Point(333, 50);
            this.labelLed8.Name = "labelLed8";
            this.labelLed8.Size = new System.Drawing.Size(31, 13);
            this.labelLed8.TabIndex = 38;
            this.labelLed8.Text = "Led1";
            this.labelLed8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed7
            // 
            this.labelLed7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed7.AutoSize = true;
            this.labelLed7.Location = new System.Drawing.Point(289, 50);
            this.labelLed7.Name = "labelLed7";
            this.labelLed7.Size = new System.Drawing.Size(31, 13);
            this.labelLed7.TabIndex = 37;
            this.labelLed7.Text = "Led1";
            this.labelLed7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed6
            // 
            this.labelLed6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed6.AutoSize = true;
            this.labelLed6.Location = new System.Drawing.Point(245, 50);
            this.labelLed6.Name = "labelLed6";
            this.labelLed6.Size = new System.Drawing.Size(31, 13);
            this.labelLed6.TabIndex = 36;
            this.labelLed6.Text = "Led1";
            this.labelLed6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed5
            // 
            this.labelLed5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed5.AutoSize = true;
            this.labelLed5.Location = new System.Drawing.Point(201, 50);
            this.labelLed5.Name = "labelLed5";
            this.labelLed5.Size = new System.Drawing.Size(31, 13);
            this.labelLed5.TabIndex = 35;
            this.labelLed5.Text = "Led1";
            this.labelLed5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed4
            // 
            this.labelLed4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed4.AutoSize = true;
            this.labelLed4.Location = new System.Drawing.Point(157, 50);
            this.labelLed4.Name = "labelLed4";
            this.labelLed4.Size = new System.Drawing.Size(31, 13);
            this.labelLed4.TabIndex = 34;
            this.labelLed4.Text = "Led1";
            this.labelLed4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed3
            // 
            this.labelLed3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed3.AutoSize = true;
            this.labelLed3.Location = new System.Drawing.Point(113, 50);
            this.labelLed3.Name = "labelLed3";
            this.labelLed3.Size = new System.Drawing.Size(31, 13);
            this.labelLed3.TabIndex = 33;
            this.labelLed3.Text = "Led1";
            this.labelLed3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // labelLed2
            // 
            this.labelLed2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed2.AutoSize = true;
            this.labelLed2.Location = new System.Drawing.Point(69, 50);
            this.labelLed2.Name = "labelLed2";
            this.labelLed2.Size = new System.Drawing.Size(31, 13);
            this.labelLed2.TabIndex = 32;
            this.labelLed2.Text = "Led1";
            this.labelLed2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pictureBoxLed8On
            // 
            this.pictureBoxLed8On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed8On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed8On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed8On.Image")));
            this.pictureBoxLed8On.Location = new System.Drawing.Point(338, 116);
            this.pictureBoxLed8On.Name = "pictureBoxLed8On";
            this.pictureBoxLed8On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed8On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed8On.TabIndex = 31;
            this.pictureBoxLed8On.TabStop = false;
            // 
            // pictureBoxLed7On
            // 
            this.pictureBoxLed7On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed7On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed7On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed7On.Image")));
            this.pictureBoxLed7On.Location = new System.Drawing.Point(294, 116);
            this.pictureBoxLed7On.Name = "pictureBoxLed7On";
            this.pictureBoxLed7On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed7On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed7On.TabIndex = 30;
            this.pictureBoxLed7On.TabStop = false;
            // 
            // pictureBoxLed6On
            // 
            this.pictureBoxLed6On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed6On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed6On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed6On.Image")));
            this.pictureBoxLed6On.Location = new System.Drawing.Point(250, 116);
            this.pictureBoxLed6On.Name = "pictureBoxLed6On";
            this.pictureBoxLed6On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed6On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed6On.TabIndex = 29;
            this.pictureBoxLed6On.TabStop = false;
            // 
            // pictureBoxLed5On
            // 
            this.pictureBoxLed5On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed5On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed5On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed5On.Image")));
            this.pictureBoxLed5On.Location = new System.Drawing.Point(206, 116);
            this.pictureBoxLed5On.Name = "pictureBoxLed5On";
            this.pictureBoxLed5On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed5On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed5On.TabIndex = 28;
            this.pictureBoxLed5On.TabStop = false;
            // 
            // pictureBoxLed4On
            // 
            this.pictureBoxLed4On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed4On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed4On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed4On.Image")));
            this.pictureBoxLed4On.Location = new System.Drawing.Point(162, 116);
            this.pictureBoxLed4On.Name = "pictureBoxLed4On";
            this.pictureBoxLed4On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed4On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed4On.TabIndex = 27;
            this.pictureBoxLed4On.TabStop = false;
            // 
            // pictureBoxLed3On
            // 
            this.pictureBoxLed3On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed3On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed3On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed3On.Image")));
            this.pictureBoxLed3On.Location = new System.Drawing.Point(118, 116);
            this.pictureBoxLed3On.Name = "pictureBoxLed3On";
            this.pictureBoxLed3On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed3On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed3On.TabIndex = 26;
            this.pictureBoxLed3On.TabStop = false;
            // 
            // pictureBoxLed2On
            // 
            this.pictureBoxLed2On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed2On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed2On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed2On.Image")));
            this.pictureBoxLed2On.Location = new System.Drawing.Point(74, 116);
            this.pictureBoxLed2On.Name = "pictureBoxLed2On";
            this.pictureBoxLed2On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed2On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed2On.TabIndex = 25;
            this.pictureBoxLed2On.TabStop = false;
            // 
            // pictureBoxLed8Off
            // 
            this.pictureBoxLed8Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed8Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed8Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed8Off.Image")));
            this.pictureBoxLed8Off.Location = new System.Drawing.Point(338, 77);
            this.pictureBoxLed8Off.Name = "pictureBoxLed8Off";
            this.pictureBoxLed8Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed8Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed8Off.TabIndex = 24;
            this.pictureBoxLed8Off.TabStop = false;
            // 
            // pictureBoxLed7Off
            // 
            this.pictureBoxLed7Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed7Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed7Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed7Off.Image")));
            this.pictureBoxLed7Off.Location = new System.Drawing.Point(294, 77);
            this.pictureBoxLed7Off.Name = "pictureBoxLed7Off";
            this.pictureBoxLed7Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed7Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed7Off.TabIndex = 23;
            this.pictureBoxLed7Off.TabStop = false;
            // 
            // pictureBoxLed6Off
            // 
            this.pictureBoxLed6Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed6Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed6Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed6Off.Image")));
            this.pictureBoxLed6Off.Location = new System.Drawing.Point(250, 77);
            this.pictureBoxLed6Off.Name = "pictureBoxLed6Off";
            this.pictureBoxLed6Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed6Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed6Off.TabIndex = 22;
            this.pictureBoxLed6Off.TabStop = false;
            // 
            // pictureBoxLed5Off
            // 
            this.pictureBoxLed5Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed5Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed5Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed5Off.Image")));
            this.pictureBoxLed5Off.Location = new System.Drawing.Point(206, 77);
            this.pictureBoxLed5Off.Name = "pictureBoxLed5Off";
            this.pictureBoxLed5Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed5Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed5Off.TabIndex = 21;
            this.pictureBoxLed5Off.TabStop = false;
            // 
            // pictureBoxLed4Off
            // 
            this.pictureBoxLed4Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed4Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed4Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed4Off.Image")));
            this.pictureBoxLed4Off.Location = new System.Drawing.Point(162, 77);
            this.pictureBoxLed4Off.Name = "pictureBoxLed4Off";
            this.pictureBoxLed4Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed4Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed4Off.TabIndex = 20;
            this.pictureBoxLed4Off.TabStop = false;
            // 
            // pictureBoxLed3Off
            // 
            this.pictureBoxLed3Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed3Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed3Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed3Off.Image")));
            this.pictureBoxLed3Off.Location = new System.Drawing.Point(118, 77);
            this.pictureBoxLed3Off.Name = "pictureBoxLed3Off";
            this.pictureBoxLed3Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed3Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed3Off.TabIndex = 19;
            this.pictureBoxLed3Off.TabStop = false;
            // 
            // pictureBoxLed2Off
            // 
            this.pictureBoxLed2Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed2Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed2Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed2Off.Image")));
            this.pictureBoxLed2Off.Location = new System.Drawing.Point(74, 77);
            this.pictureBoxLed2Off.Name = "pictureBoxLed2Off";
            this.pictureBoxLed2Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed2Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed2Off.TabIndex = 18;
            this.pictureBoxLed2Off.TabStop = false;
            // 
            // labelLed1
            // 
            this.labelLed1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLed1.AutoSize = true;
            this.labelLed1.Location = new System.Drawing.Point(25, 50);
            this.labelLed1.Name = "labelLed1";
            this.labelLed1.Size = new System.Drawing.Size(31, 13);
            this.labelLed1.TabIndex = 17;
            this.labelLed1.Text = "Led1";
            this.labelLed1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // pictureBoxLed1Off
            // 
            this.pictureBoxLed1Off.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed1Off.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed1Off.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed1Off.Image")));
            this.pictureBoxLed1Off.Location = new System.Drawing.Point(30, 77);
            this.pictureBoxLed1Off.Name = "pictureBoxLed1Off";
            this.pictureBoxLed1Off.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed1Off.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed1Off.TabIndex = 15;
            this.pictureBoxLed1Off.TabStop = false;
            // 
            // pictureBoxLed1On
            // 
            this.pictureBoxLed1On.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxLed1On.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxLed1On.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLed1On.Image")));
            this.pictureBoxLed1On.Location = new System.Drawing.Point(30, 116);
            this.pictureBoxLed1On.Name = "pictureBoxLed1On";
            this.pictureBoxLed1On.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxLed1On.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxLed1On.TabIndex = 16;
            this.pictureBoxLed1On.TabStop = false;
            // 
            // metersGroupBox
            // 
            this.metersGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.metersGroupBox.Controls.Add(this.meter6);
            this.metersGroupBox.Controls.Add(this.meter5);
            this.metersGroupBox.Controls.Add(this.meter4);
            this.metersGroupBox.Controls.Add(this.meter3);
            this.metersGroupBox.Controls.Add(this.meter2);
            this.metersGroupBox.Controls.Add(this.meter1);
            this.metersGroupBox.Controls.Add(this.contRefreshButton);
            this.metersGroupBox.Controls.Add(this.refreshButton);
            this.metersGroupBox.Location = new System.Drawing.Point(323, 6);
            this.metersGroupBox.Name = "metersGroupBox";
            this.metersGroupBox.Size = new System.Drawing.Size(695, 170);
            this.metersGroupBox.TabIndex = 11;
            this.metersGroupBox.TabStop = false;
            this.metersGroupBox.UseCompatibleTextRendering = true;
            // 
            // meter6
            // 
            this.meter6.Active = true;
            this.meter6.AllowDrop = true;
            this.meter6.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter6.AnalogValue = 0D;
            this.meter6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter6.Clipping = false;
            this.meter6.Description = "PQS1 (E1,I1)";
            this.meter6.DigitalValMax = 9999D;
            this.meter6.DigitalValMin = -9999D;
            this.meter6.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter6.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter6.IsEditable = true;
            this.meter6.IsMeteringEms = false;
            this.meter6.Location = new System.Drawing.Point(621, 50);
            this.meter6.MeterFunction = "lvButton1";
            this.meter6.MeterName = "G6";
            this.meter6.MeterType = null;
            this.meter6.Name = "meter6";
            this.meter6.Precision = "#0.0";
            this.meter6.Size = new System.Drawing.Size(117, 109);
            this.meter6.TabIndex = 7;
            this.meter6.Value = 0D;
            this.meter6.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter6SettingsChanged);
            // 
            // meter5
            // 
            this.meter5.Active = true;
            this.meter5.AllowDrop = true;
            this.meter5.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter5.AnalogValue = 0D;
            this.meter5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter5.Clipping = false;
            this.meter5.Description = "PQS1 (E1,I1)";
            this.meter5.DigitalValMax = 9999D;
            this.meter5.DigitalValMin = -9999D;
            this.meter5.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter5.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter5.IsEditable = true;
            this.meter5.IsMeteringEms = false;
            this.meter5.Location = new System.Drawing.Point(498, 50);
            this.meter5.MeterFunction = "lvButton1";
            this.meter5.MeterName = "G5";
            this.meter5.MeterType = null;
            this.meter5.Name = "meter5";
            this.meter5.Precision = "#0.0";
            this.meter5.Size = new System.Drawing.Size(117, 109);
            this.meter5.TabIndex = 6;
            this.meter5.Value = 0D;
            this.meter5.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter5SettingsChanged);
            // 
            // meter4
            // 
            this.meter4.Active = true;
            this.meter4.AllowDrop = true;
            this.meter4.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter4.AnalogValue = 0D;
            this.meter4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter4.Clipping = false;
            this.meter4.Description = "PQS1 (E1,I1)";
            this.meter4.DigitalValMax = 9999D;
            this.meter4.DigitalValMin = -9999D;
            this.meter4.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter4.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter4.IsEditable = true;
            this.meter4.IsMeteringEms = false;
            this.meter4.Location = new System.Drawing.Point(375, 50);
            this.meter4.MeterFunction = "lvButton1";
            this.meter4.MeterName = "G4";
            this.meter4.MeterType = null;
            this.meter4.Name = "meter4";
            this.meter4.Precision = "#0.0";
            this.meter4.Size = new System.Drawing.Size(117, 109);
            this.meter4.TabIndex = 5;
            this.meter4.Value = 0D;
            this.meter4.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter4SettingsChanged);
            // 
            // meter3
            // 
            this.meter3.Active = true;
            this.meter3.AllowDrop = true;
            this.meter3.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter3.AnalogValue = 0D;
            this.meter3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter3.Clipping = false;
            this.meter3.Description = "PQS1 (E1,I1)";
            this.meter3.DigitalValMax = 9999D;
            this.meter3.DigitalValMin = -9999D;
            this.meter3.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter3.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter3.IsEditable = true;
            this.meter3.IsMeteringEms = false;
            this.meter3.Location = new System.Drawing.Point(252, 50);
            this.meter3.MeterFunction = "lvButton1";
            this.meter3.MeterName = "G3";
            this.meter3.MeterType = null;
            this.meter3.Name = "meter3";
            this.meter3.Precision = "#0.0";
            this.meter3.Size = new System.Drawing.Size(117, 109);
            this.meter3.TabIndex = 4;
            this.meter3.Value = 0D;
            this.meter3.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter3SettingsChanged);
            // 
            // meter2
            // 
            this.meter2.Active = true;
            this.meter2.AllowDrop = true;
            this.meter2.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter2.AnalogValue = 0D;
            this.meter2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter2.Clipping = false;
            this.meter2.Description = "PQS1 (E1,I1)";
            this.meter2.DigitalValMax = 9999D;
            this.meter2.DigitalValMin = -9999D;
            this.meter2.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter2.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter2.IsEditable = true;
            this.meter2.IsMeteringEms = false;
            this.meter2.Location = new System.Drawing.Point(129, 50);
            this.meter2.MeterFunction = "lvButton1";
            this.meter2.MeterName = "G2";
            this.meter2.MeterType = null;
            this.meter2.Name = "meter2";
            this.meter2.Precision = "#0.0";
            this.meter2.Size = new System.Drawing.Size(117, 109);
            this.meter2.TabIndex = 3;
            this.meter2.Value = 0D;
            this.meter2.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter2SettingsChanged);
            // 
            // meter1
            // 
            this.meter1.Active = true;
            this.meter1.AllowDrop = true;
            this.meter1.AnalogRange = RaltaLia.Windows.Forms.Meter.Range.RANGE_0__100__2;
            this.meter1.AnalogValue = 0D;
            this.meter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.meter1.Clipping = false;
            this.meter1.Description = "PQS1 (E1,I1)";
            this.meter1.DigitalValMax = 9999D;
            this.meter1.DigitalValMin = -9999D;
            this.meter1.DisplayState = RaltaLia.Windows.Forms.DisplayState.OK;
            this.meter1.DisplayType = RaltaLia.Windows.Forms.DeviceType.DigitalVirtual;
            this.meter1.IsEditable = true;
            this.meter1.IsMeteringEms = false;
            this.meter1.Location = new System.Drawing.Point(6, 50);
            this.meter1.MeterFunction = "lvButton1";
            this.meter1.MeterName = "G1";
            this.meter1.MeterType = null;
            this.meter1.Name = "meter1";
            this.meter1.Precision = "#0.0";
            this.meter1.Size = new System.Drawing.Size(117, 109);
            this.meter1.TabIndex = 2;
            this.meter1.Value = 0D;
            this.meter1.MeterSettingChanged += new RaltaLia.Windows.Forms.Meter.MeterSettingChangedHandler(this.OnMeter1SettingsChanged);
            // 
            // contRefreshButton
            // 
            this.contRefreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.contRefreshButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.contRefreshButton.Image = ((System.Drawing.Image)(resources.GetObject("contRefreshButton.Image")));
            this.contRefreshButton.Location = new System.Drawing.Point(30, 20);
            this.contRefreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.contRefreshButton.Name = "contRefreshButton";
            this.contRefreshButton.Size = new System.Drawing.Size(24, 23);
            this.contRefreshButton.TabIndex = 1;
            this.contRefreshButton.Tag = "View.ContinuousRefresh";
            this.contRefreshButton.UseVisualStyleBackColor = true;
            this.contRefreshButton.Click += new System.EventHandler(this.OnContRefreshClick);
            // 
            // refreshButton
            // 
            this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.refreshButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.refreshButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshButton.Image")));
            this.refreshButton.Location = new System.Drawing.Point(6, 20);
            this.refreshButton.Margin = new System.Windows.Forms.Padding(0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(24, 23);
            this.refreshButton.TabIndex = 0;
            this.refreshButton.Tag = "View.Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // firstKnobButton
            // 
            this.firstKnobButton.DragType = RaltaLia.Windows.Forms.DragType.RELATIVE;
            this.firstKnobButton.FineStep = 1F;
            this.firstKnobButton.Invert = false;
            this.firstKnobButton.Location = new System.Drawing.Point(6, 28);
            this.firstKnobButton.MaxAngle = 330F;
            this.firstKnobButton.MaxText = "100";
            this.firstKnobButton.MaxValue = 100F;
            this.firstKnobButton.MinAngle = 30F;
            this.firstKnobButton.MinText = "0";
            this.firstKnobButton.MinValue = 0F;
            this.firstKnobButton.Name = "firstKnobButton";
            this.firstKnobButton.Radius = 50F;
            this.firstKnobButton.ShowArrows = true;
            this.firstKnobButton.Size = new System.Drawing.Size(95, 136);
            this.firstKnobButton.TabIndex = 3;
            this.firstKnobButton.TextFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.firstKnobButton.ThickMarkDegre = 30F;
            this.firstKnobButton.ThickMarkVisible = true;
            this.firstKnobButton.Value = 50F;
            this.firstKnobButton.ValueChanged += new RaltaLia.Windows.Forms.KnobButtonChanged(this.OnFirstKnobButtonMovement);
            // 
            // firstKnobGrpBox
            // 
            this.firstKnobGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.firstKnobGrpBox.Controls.Add(this.firstKnobButton);
            this.firstKnobGrpBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.firstKnobGrpBox.Location = new System.Drawing.Point(12, 6);
            this.firstKnobGrpBox.Name = "firstKnobGrpBox";
            this.firstKnobGrpBox.Size = new System.Drawing.Size(105, 170);
            this.firstKnobGrpBox.TabIndex = 5;
            this.firstKnobGrpBox.TabStop = false;
            this.firstKnobGrpBox.Text = "Duty Cycle";
            // 
            // secondKnobGrpBox
            // 
            this.secondKnobGrpBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.secondKnobGrpBox.Controls.Add(this.secondKnobButton);
            this.secondKnobGrpBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.secondKnobGrpBox.Location = new System.Drawing.Point(123, 6);
            this.secondKnobGrpBox.Name = "secondKnobGrpBox";
            this.secondKnobGrpBox.Size = new System.Drawing.Size(105, 170);
            this.secondKnobGrpBox.TabIndex = 6;
            this.secondKnobGrpBox.TabStop = false;
            this.secondKnobGrpBox.Text = "Switching Frequency";
            // 
            // secondKnobButton
            // 
            this.secondKnobButton.DragType = RaltaLia.Windows.Forms.DragType.RELATIVE;
            this.secondKnobButton.FineStep = 100F;
            this.secondKnobButton.ForeColor = System.Drawing.Color.White;
            this.secondKnobButton.Invert = false;
            this.secondKnobButton.Location = new System.Drawing.Point(6, 28);
            this.secondKnobButton.MaxAngle = 330F;
            this.secondKnobButton.MaxText = "20000";
            this.secondKnobButton.MaxValue = 20000F;
            this.secondKnobButton.MinAngle = 30F;
            this.secondKnobButton.MinText = "100";
            this.secondKnobButton.MinValue = 100F;
            this.secondKnobButton.Name = "secondKnobButton";
            this.secondKnobButton.Radius = 50F;
            this.secondKnobButton.ShowArrows = true;
            this.mHelpProvider.SetShowHelp(this.secondKnobButton, false);
            this.secondKnobButton.Size = new System.Drawing.Size(95, 136);
            this.secondKnobButton.TabIndex = 3;
            this.secondKnobButton.TextFont = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.secondKnobButton.ThickMarkDegre = 30F;
            this.secondKnobButton.ThickMarkVisible = true;
            this.secondKnobButton.Value = 10000F;
            this.secondKnobButton.ValueChanged += new RaltaLia.Windows.Forms.KnobButtonChanged(this.OnSecondKnobButtonMovement);
            // 
            // buttonStartStop
            // 
            this.buttonStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonStartStop.Appearance = System.Windows.Forms.Appearance.Button;
            this.buttonStartStop.Location = new System.Drawing.Point(255, 62);
            this.buttonStartStop.Name = "buttonStartStop";
            this.buttonStartStop.Size = new System.Drawing.Size(41, 41);
            this.buttonStartStop.TabIndex = 8;
            this.buttonStartStop.UseVisualStyleBackColor = true;
            this.buttonStartStop.Click += new System.EventHandler(this.OnButtonStartStop);
            // 
            // labelStartStop
            // 
            this.labelStartStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelStartStop.Location = new System.Drawing.Point(243, 31);
            this.labelStartStop.Name = "labelStartStop";
            this.labelStartStop.Size = new System.Drawing.Size(67, 26);
            this.labelStartStop.TabIndex = 10;
            this.labelStartStop.Text = "Start/Stop";
            this.labelStartStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // GaldaRioGraphicPanel
            // 
            this.AllowEndUserDocking = false;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1441, 186);
            this.CloseButton = false;
            this.ControlBox = false;
            this.Controls.Add(this.ledsGroupBox);
            this.Controls.Add(this.metersGroupBox);
            this.Controls.Add(this.labelStartStop);
            this.Controls.Add(this.buttonStartStop);
            this.Controls.Add(this.secondKnobGrpBox);
            this.Controls.Add(this.firstKnobGrpBox);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GaldaRioGraphicPanel";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockBottom;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.OnLoad);
            this.ledsGroupBox.ResumeLayout(false);
            this.ledsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed8On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed7On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed6On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed5On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed4On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed3On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed2On)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed8Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed7Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed6Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed5Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed4Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed3Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed2Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed1Off)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLed1On)).EndInit();
            this.metersGroupBox.ResumeLayout(false);
            this.firstKnobGrpBox.ResumeLayout(false);
            this.secondKnobGrpBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
