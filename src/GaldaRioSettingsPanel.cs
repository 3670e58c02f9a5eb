using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using RaltaLia.Settings;
using WeifenLuo.WinFormsUI.Docking;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Docked panel with a property grid on a Setting (the generator-control settings here, the
    /// 8960 settings in GaldaRioSettings8960Panel). The grid follows every change of the setting
    /// values, visibility and read-only state.
    /// </summary>
    public class GaldaRioSettingsPanel : DockContent
    {
        #region Fields
        private PropertyGrid propertyGrid;
        private string serialNumber;
        #endregion

        #region Constructor
        public GaldaRioSettingsPanel()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows the settings in the grid and refreshes the grid when they change.
        /// </summary>
        /// <param name="settings">The settings to show.</param>
        public void InitGrid(Setting settings)
        {
            this.propertyGrid.SelectedObject = settings;
            settings.SettingsChanged += new SettingsHandler(OnSettingsChanged);
        }

        /// <summary>
        /// Shows the module serial number in the panel title.
        /// </summary>
        /// <param name="serialNumber">Serial number of the 9063.</param>
        public void SetSerialNumber(string serialNumber)
        {
            this.serialNumber = serialNumber;
            ShowSerialNumber();
        }
        #endregion

        #region Events
        public override void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            // The serial number prefix is a translated string.
            ShowSerialNumber();

            base.OnTranslate(paramSender, paramEvent);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Settings change on any thread (the grid, the range timer, the host): the grid is
        /// refreshed later on the UI thread, once it has a handle.
        /// </summary>
        private void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new MethodInvoker(this.propertyGrid.Refresh));
            }
        }

        private void ShowSerialNumber()
        {
            if (this.serialNumber != null)
            {
                this.Text = Strings.SerialNumberPrefix + this.serialNumber;
            }
        }

        private void InitializeComponent()
        {
            this.propertyGrid = new PropertyGrid();
            this.SuspendLayout();
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = DockStyle.Fill;
            this.propertyGrid.Location = new Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new Size(292, 473);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.ToolbarVisible = false;
            // 
            // GaldaRioSettingsPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 473);
            this.CloseButton = false;
            this.Controls.Add(this.propertyGrid);
            this.Name = "GaldaRioSettingsPanel";
            this.ShowHint = DockState.DockRight;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
