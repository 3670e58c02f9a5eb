using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using RaltaLia.Localization;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Window with the automatic voltage regulator picture of the current function type.
    /// Also the base of the other picture windows (speed governor, schematic), which choose
    /// their own picture and title: the picture follows the function type, the title is
    /// translated, and the user closing the window only hides it (the module form creates it once).
    /// </summary>
    public class GaldaRioAVRForm : Form
    {
        #region Fields
        private PictureBox pictureBox;
        #endregion

        #region Constructor
        public GaldaRioAVRForm()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Events
        public virtual void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            // Form title
            if (this.TitleKey != null)
            {
                LVThreadSafe.SetPropertyFromResKey(this, typeof(Strings), this.TitleKey, "Text");
            }

            this.ShowGeneratorCtrlType();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// String key of the title (null: the designer title stays).
        /// </summary>
        protected virtual string TitleKey
        {
            get { return "FormAVR"; }
        }

        /// <summary>
        /// The picture of the current function type (null: none).
        /// </summary>
        protected virtual Bitmap SelectImage()
        {
            return GaldaRioViewHelper.ForGeneratorCtrlType(
                () => Images.HydroGen_AVR_DeadBus,
                () => Images.HydroGen_AVR_InfiniteBusBal,
                () => Images.HydroGen_AVR_InfiniteBus,
                () => Images.HydroGen_AVR_GenParalleling);
        }

        /// <summary>
        /// When the window is first shown: follows the function type from now on, translates the
        /// window (title and picture) and registers it for language changes.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GaldaRioViewHelper.FollowGeneratorCtrlType(this, ShowGeneratorCtrlType);
            LVLanguage.Translate(this);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only the user's close hides the window; any other close goes through.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
            base.OnFormClosing(e);
        }
        #endregion

        #region Private Methods
        private void ShowGeneratorCtrlType()
        {
            GaldaRioViewHelper.SetImage(this.pictureBox, SelectImage());
        }

        private void InitializeComponent()
        {
            this.pictureBox = new PictureBox();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = DockStyle.Fill;
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(800, 500);
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // GaldaRioAVRForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.pictureBox);
            this.Name = "GaldaRioAVRForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "GaldaRioAVRForm";
            this.TopMost = true;
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
