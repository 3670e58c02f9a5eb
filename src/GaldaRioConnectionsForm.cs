/*
 * Shows the generator controller's connection diagram in a window that hides instead of closing
 * when the user closes it. The picture follows the GeneratorCtrlType setting of the main form's
 * settings object, in either a SCADA or a standard variant chosen by ScadaView. The constructor
 * subscribes to changes of that setting. Translation, ScadaView and SetACNetwork all redraw
 * through the same image selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using RaltaLia.Localization;
using RaltaLia.Settings;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    public class GaldaRioConnectionsForm : LVConnectionsForm
    {
        #region Fields
        private GaldaRioSettings settings;

        LVEmsGlobal.ACNetwork acNetwork;
        /// <summary>
        /// False until ScadaView is set, so the standard images are used by default.
        /// </summary>
        bool scadaView = false;

        private IContainer components;
        #endregion

        #region Constructor
        /// <summary>
        /// Needs the running GaldaRio and its main form, because the settings come from
        /// GetApp().MainForm. The starting image stays until the first selection runs.
        /// </summary>
        public GaldaRioConnectionsForm()
        {
            this.InitializeComponent();
            base.PictureDiagram.Image = Images.HydroGen_DeadBus;
            settings = ((GaldaRioModuleForm)GaldaRio.GetApp().MainForm).SettingsGeneratorCtrl;
            settings["GeneratorCtrlType"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set a new background for the view (SCADA or standard).
        /// </summary>
        public bool ScadaView
        {
            set
            {
                // Stored before redrawing, because the selection reads it.
                this.scadaView = value;
                SelectImageFromGeneratorCtrlType();
            }
        }
        #endregion

        #region Events
        public override void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            // Choose the resource file with the correct type
            Type TRANS = typeof(Strings);

            // Form title
            LVThreadSafe.SetPropertyFromResKey(this
                                    , TRANS
                                    , "FormConnections"
                                    , "Text");

            // Redraws on every translation pass before the base class handles the rest.
            this.SelectImageFromGeneratorCtrlType();

            base.OnTranslate(paramSender, paramEvent);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Store the AC network and refresh the diagram.
        /// </summary>
        /// <param name="network">AC source</param>
        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            acNetwork = network;
            SelectImageFromGeneratorCtrlType();
        }
        #endregion

        #region ProtectedMethods
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the user's close hides the window; any other close goes through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling keeps the form object alive, so a later Show reuses it with its
                // current picture.
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        private void OnSettingsChanged(object obj, SettingEventArgs args)
        {
            // Only a change to GeneratorCtrlType triggers a redraw.
            switch (args.Setting.Name)
            {
                case "GeneratorCtrlType":
                    {
                        SelectImageFromGeneratorCtrlType();
                        break;
                    }
            }
        }

        private void SelectImageFromGeneratorCtrlType()
        {
            // The setting value is cast to FunctionType, and each of the four listed values picks
            // a SCADA or plain image. For example, InfiniteBusBalance with scadaView true gives
            // HydroGen_Scada_InfiniteBusBal_Facade. Any other value leaves the current picture
            // unchanged.
            switch ((LVEmsGeneratorCtrl.FunctionType)settings["GeneratorCtrlType"].Value)
            {
                case LVEmsGeneratorCtrl.FunctionType.DeadBus:
                    {
                        if (scadaView)
                            Picture = Images.HydroGen_Scada_DeadBus_Facade;
                        else
                            Picture = Images.HydroGen_DeadBus_Facade;
                        break;
                    }

                case LVEmsGeneratorCtrl.FunctionType.InfiniteBusBalance:
                    {
                        if (scadaView)
                            Picture = Images.HydroGen_Scada_InfiniteBusBal_Facade;
                        else
                            Picture = Images.HydroGen_InfiniteBusBal_Facade;
                        break;
                    }

                case LVEmsGeneratorCtrl.FunctionType.InfiniteBusIncrement:
                    {
                        if (scadaView)
                            Picture = Images.HydroGen_Scada_InfiniteBus_Facade;
                        else
                            Picture = Images.HydroGen_InfiniteBus_Facade;
                        break;
                    }

                case LVEmsGeneratorCtrl.FunctionType.GenParallelingTest:
                    {
                        if (scadaView)
                            Picture = Images.HydroGen_Scada_GenParalleling_Facade;
                        else
                            Picture = Images.HydroGen_GenParalleling_Facade;
                        break;
                    }
            }
        }

        /// <summary>
        /// Designer layout: an 800 by 340 client area that stays on top, does not appear in the
        /// taskbar, and has help enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GaldaRioConnectionsForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 340);
            this.Name = "GaldaRioConnectionsForm";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "GaldaRioConnectionsForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
