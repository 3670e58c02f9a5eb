using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Main document of the normal view: the zoomable one-line diagram of the current function
    /// type with its title, and the buttons that open the SCADA view (while the 8960 is
    /// available), the connections, the AVR and the speed governor.
    /// </summary>
    public class GaldaRioDiagramPanel : GaldaRioDocumentPanel
    {
        #region Fields
        /// <summary>
        /// Scale factor of one zoom step.
        /// </summary>
        private const float ZoomStep = 1.25f;

        private Label labelTitle;
        private Button buttonShowScadaView;
        #endregion

        #region Constructor
        public GaldaRioDiagramPanel()
        {
            this.InitializeComponent();
            this.buttonShowScadaView = AddButton("ShowScadaView", new EventHandler(OnButtonShowScadaView));
            AddButton("ShowConnections", new EventHandler(OnButtonShowConnections));
            AddButton("ShowAVR", new EventHandler(OnButtonShowAVR));
            AddButton("ShowSpeedGovernor", new EventHandler(OnButtonShowSpeedGovernor));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Enlarges the diagram by one step.
        /// </summary>
        public void ZoomIn()
        {
            ScalePicture(ZoomStep);
        }

        /// <summary>
        /// Reduces the diagram by one step.
        /// </summary>
        public void ZoomOut()
        {
            ScalePicture(1 / ZoomStep);
        }

        /// <summary>
        /// The 8960 is available: the SCADA view can be opened. May be called from any thread.
        /// </summary>
        public void Set8960Available()
        {
            SetScadaViewEnabled(true);
        }

        /// <summary>
        /// The 8960 is not available: the SCADA view cannot be opened. May be called from any
        /// thread.
        /// </summary>
        public void Set8960NotAvailable()
        {
            SetScadaViewEnabled(false);
        }
        #endregion

        #region Protected Methods
        protected override Bitmap SelectImage()
        {
            return GaldaRioViewHelper.ForGeneratorCtrlType(
                () => Images.HydroGen_DeadBus,
                () => Images.HydroGen_InfiniteBusBal,
                () => Images.HydroGen_InfiniteBus,
                () => Images.HydroGen_GenParalleling);
        }

        /// <summary>
        /// Shows the diagram and the title of the current function type.
        /// </summary>
        protected override void ShowGeneratorCtrlType()
        {
            base.ShowGeneratorCtrlType();

            string titleKey = GaldaRioViewHelper.ForGeneratorCtrlType(
                () => "TitleGeneratorCtrlHydropowerDeadBus",
                () => "TitleGeneratorCtrlHydropowerInfiniteBusBal",
                () => "TitleGeneratorCtrlHydropowerInfiniteBus",
                () => "TitleGeneratorCtrlHydropowerGenParalleling");
            if (titleKey == null)
            {
                this.labelTitle.Text = "";
            }
            else
            {
                LVThreadSafe.SetPropertyFromResKey(this.labelTitle, typeof(Strings), titleKey, "Text");
            }
        }
        #endregion

        #region Private Methods
        private void SetScadaViewEnabled(bool enabled)
        {
            GaldaRioViewHelper.RunOnUiThread(this, delegate { this.buttonShowScadaView.Enabled = enabled; });
        }

        private void OnButtonShowScadaView(object sender, EventArgs e)
        {
            GaldaRioViewHelper.ModuleForm.ShowScada();
        }

        private void OnButtonShowConnections(object sender, EventArgs e)
        {
            ShowConnections(false);
        }

        private void OnButtonShowAVR(object sender, EventArgs e)
        {
            GaldaRioViewHelper.ModuleForm.AVRForm.Show();
        }

        private void OnButtonShowSpeedGovernor(object sender, EventArgs e)
        {
            GaldaRioViewHelper.ModuleForm.SpeedGovernorForm.Show();
        }

        private void InitializeComponent()
        {
            this.labelTitle = new Label();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Dock = DockStyle.Top;
            this.labelTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new Point(0, 0);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Padding = new Padding(6);
            this.labelTitle.Size = new Size(12, 32);
            this.labelTitle.TabIndex = 2;
            // 
            // GaldaRioDiagramPanel
            // 
            this.Controls.Add(this.labelTitle);
            this.Name = "GaldaRioDiagramPanel";
            this.Text = "Diagram";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
