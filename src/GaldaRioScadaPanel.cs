using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Main document of the SCADA view: the SCADA picture of the current function type, the
    /// readings of the 9063 SCADA frames, of the 8960 and of the normal 9063 frames, and the
    /// buttons that go back to the normal view and open the schematic and the connections.
    /// The readings arrive on acquisition threads and are shown on the UI thread.
    /// </summary>
    public class GaldaRioScadaPanel : GaldaRioDocumentPanel
    {
        #region Fields
        private FlowLayoutPanel metersPanel;
        private Label labelMetersScada;
        private Label labelMeters;
        private Label labelMeters8960;
        #endregion

        #region Constructor
        public GaldaRioScadaPanel()
        {
            this.InitializeComponent();
            AddButton("ShowNormalView", new EventHandler(OnButtonShowNormalView));
            AddButton("ShowSchematic", new EventHandler(OnButtonShowSchematic));
            AddButton("ShowConnections", new EventHandler(OnButtonShowConnections));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows the readings of a 9063 SCADA frame.
        /// </summary>
        /// <param name="data">{ IAC RMS (A), VAC RMS (V), IDC (A), frequency (Hz) } (GaldaRioDataScada.GetAllData).</param>
        public void SetMeterDataScada(float[] data)
        {
            if (data == null || data.Length < 4)
            {
                return;
            }
            ShowText(this.labelMetersScada, delegate
            {
                return string.Format(
                    Strings.MeterCurrentDesc + ": I = {0:0.00} A\n" +
                    Strings.MeterVoltageDesc + ": V = {1:0.0} V\n" +
                    Strings.MeterCurrentDesc + ": Idc = {2:0.00} A\n" +
                    Strings.MeterFrequencyDesc + ": f = {3:0.00} Hz",
                    data[0], data[1], data[2], data[3]);
            });
        }

        /// <summary>
        /// Shows the values of an 8960 frame.
        /// </summary>
        /// <param name="data">The 8960's values (GaldaRio8960DataScada.GetAllData).</param>
        public void SetMeter8960DataScada(float[] data)
        {
            if (data == null)
            {
                return;
            }
            ShowText(this.labelMeters8960, delegate
            {
                return "8960: " + string.Join("  ", Array.ConvertAll(data, value => value.ToString("0.##")));
            });
        }

        /// <summary>
        /// Shows the generator voltage, frequency and current of a normal 9063 frame, decoded as
        /// GaldaRioGraphicPanel.SetMeterData does.
        /// </summary>
        /// <param name="data">The frame's raw values (GaldaRioData.GetAllData).</param>
        public void SetMeterData(float[] data)
        {
            if (data == null || data.Length < 6)
            {
                return;
            }
            ShowText(this.labelMeters, delegate
            {
                return string.Format("V = {0:0.0} V   f = {1:0.00} Hz   I = {2:0.00} A",
                    data[1] / 65535 * 1600 - 800,
                    data[2] / 100,
                    data[5] / 65535 * 8 - 4);
            });
        }
        #endregion

        #region Protected Methods
        protected override Bitmap SelectImage()
        {
            return GaldaRioViewHelper.ForGeneratorCtrlType(
                () => Images.HydroGen_Scada_DeadBus,
                () => Images.HydroGen_Scada_InfiniteBusBal,
                () => Images.HydroGen_Scada_InfiniteBus,
                () => Images.HydroGen_Scada_GenParalleling);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Sets a label's text on the UI thread and waits for it, as the graphic panel does (so
        /// the acquisition threads go no faster than the display); ignored while the panel has
        /// no handle.
        /// </summary>
        private void ShowText(Label label, Func<string> text)
        {
            if (!this.IsHandleCreated)
            {
                return;
            }
            GaldaRioViewHelper.RunOnUiThread(this, delegate { label.Text = text(); }, true);
        }

        private void OnButtonShowNormalView(object sender, EventArgs e)
        {
            GaldaRioViewHelper.ModuleForm.ShowNormal();
        }

        private void OnButtonShowSchematic(object sender, EventArgs e)
        {
            GaldaRioViewHelper.ModuleForm.SchematicForm.Show();
        }

        private void OnButtonShowConnections(object sender, EventArgs e)
        {
            ShowConnections(true);
        }

        private void InitializeComponent()
        {
            this.metersPanel = new FlowLayoutPanel();
            this.labelMetersScada = new Label();
            this.labelMeters = new Label();
            this.labelMeters8960 = new Label();
            this.metersPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // metersPanel
            // 
            this.metersPanel.AutoSize = true;
            this.metersPanel.Controls.Add(this.labelMetersScada);
            this.metersPanel.Controls.Add(this.labelMeters);
            this.metersPanel.Controls.Add(this.labelMeters8960);
            this.metersPanel.Dock = DockStyle.Top;
            this.metersPanel.Location = new Point(0, 0);
            this.metersPanel.Name = "metersPanel";
            this.metersPanel.Size = new Size(800, 60);
            this.metersPanel.TabIndex = 2;
            // 
            // labelMetersScada
            // 
            this.labelMetersScada.AutoSize = true;
            this.labelMetersScada.Margin = new Padding(6);
            this.labelMetersScada.Name = "labelMetersScada";
            this.labelMetersScada.TabIndex = 0;
            // 
            // labelMeters
            // 
            this.labelMeters.AutoSize = true;
            this.labelMeters.Margin = new Padding(6);
            this.labelMeters.Name = "labelMeters";
            this.labelMeters.TabIndex = 1;
            // 
            // labelMeters8960
            // 
            this.labelMeters8960.AutoSize = true;
            this.labelMeters8960.Margin = new Padding(6);
            this.labelMeters8960.Name = "labelMeters8960";
            this.labelMeters8960.TabIndex = 2;
            // 
            // GaldaRioScadaPanel
            // 
            this.Controls.Add(this.metersPanel);
            this.Name = "GaldaRioScadaPanel";
            this.Text = "SCADA";
            this.metersPanel.ResumeLayout(false);
            this.metersPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
