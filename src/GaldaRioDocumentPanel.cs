using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using RaltaLia.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Base of the two document panels (GaldaRioDiagramPanel, GaldaRioScadaPanel): the picture of
    /// the current function type in a scrollable area, following the function type, a row of
    /// buttons whose texts are string keys, and the AC network.
    /// </summary>
    public class GaldaRioDocumentPanel : DockContent
    {
        #region Fields
        private Panel picturePanel;
        private PictureBox pictureBox;
        private FlowLayoutPanel buttonPanel;
        private float zoom = 1f;
        private LVEmsGlobal.ACNetwork acNetwork;
        #endregion

        #region Constructor
        public GaldaRioDocumentPanel()
        {
            this.InitializeComponent();
        }
        #endregion

        #region Events
        /// <summary>
        /// Follows the function type from the first showing on (the base then translates the
        /// panel, which shows the current picture).
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            GaldaRioViewHelper.FollowGeneratorCtrlType(this, ShowGeneratorCtrlType);
            base.OnLoad(e);
        }

        public override void OnTranslate(object paramSender, EventArgs paramEvent)
        {
            // Each button's string key is its Tag.
            foreach (Control button in this.buttonPanel.Controls)
            {
                LVThreadSafe.SetPropertyFromResKey(button, typeof(Strings), (string)button.Tag, "Text");
            }

            this.ShowGeneratorCtrlType();

            base.OnTranslate(paramSender, paramEvent);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Stores the AC network.
        /// </summary>
        /// <param name="network">AC source</param>
        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            acNetwork = network;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The picture of the current function type (null: none).
        /// </summary>
        protected virtual Bitmap SelectImage()
        {
            return null;
        }

        /// <summary>
        /// Shows what depends on the function type: the picture here.
        /// </summary>
        protected virtual void ShowGeneratorCtrlType()
        {
            GaldaRioViewHelper.SetImage(this.pictureBox, SelectImage());
        }

        /// <summary>
        /// Adds a button to the button row.
        /// </summary>
        /// <param name="textKey">String key of its text.</param>
        /// <param name="click">Click handler.</param>
        /// <returns>The button.</returns>
        protected Button AddButton(string textKey, EventHandler click)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Name = "button" + textKey;
            button.Tag = textKey;
            button.Text = textKey;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            this.buttonPanel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Scales the picture by a factor (1 = the size of the visible area).
        /// </summary>
        protected void ScalePicture(float factor)
        {
            this.zoom *= factor;
            this.ApplyZoom();
        }

        /// <summary>
        /// Shows the connections form, with the SCADA or the standard facade.
        /// </summary>
        protected static void ShowConnections(bool scadaView)
        {
            GaldaRioConnectionsForm connectionsForm = GaldaRioViewHelper.ModuleForm.ConnectionsForm;
            connectionsForm.ScadaView = scadaView;
            connectionsForm.Show();
        }
        #endregion

        #region Private Methods
        private void ApplyZoom()
        {
            Size view = this.picturePanel.ClientSize;
            this.pictureBox.Size = new Size(Math.Max(1, (int)(view.Width * this.zoom)),
                                            Math.Max(1, (int)(view.Height * this.zoom)));
        }

        private void OnPicturePanelResize(object sender, EventArgs e)
        {
            this.ApplyZoom();
        }

        private void InitializeComponent()
        {
            this.picturePanel = new Panel();
            this.pictureBox = new PictureBox();
            this.buttonPanel = new FlowLayoutPanel();
            this.picturePanel.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // picturePanel
            // 
            this.picturePanel.AutoScroll = true;
            this.picturePanel.Controls.Add(this.pictureBox);
            this.picturePanel.Dock = DockStyle.Fill;
            this.picturePanel.Location = new Point(0, 35);
            this.picturePanel.Name = "picturePanel";
            this.picturePanel.Size = new Size(800, 415);
            this.picturePanel.TabIndex = 1;
            this.picturePanel.Resize += new EventHandler(this.OnPicturePanelResize);
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(800, 415);
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.Dock = DockStyle.Top;
            this.buttonPanel.Location = new Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new Size(800, 35);
            this.buttonPanel.TabIndex = 0;
            // 
            // GaldaRioDocumentPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 450);
            this.CloseButton = false;
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.buttonPanel);
            this.DockAreas = DockAreas.Document;
            this.Name = "GaldaRioDocumentPanel";
            this.ShowHint = DockState.Document;
            this.picturePanel.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
