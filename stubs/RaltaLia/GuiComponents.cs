// Stand-in for the vendor framework's GUI components (namespace RaltaLia.Windows.GuiComponents):
// the module form base (help, menu routing, translation) and the connections window (a one-line
// diagram beside a connections picture). Written from their callers in src/; not the vendor's code.

using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.Localization;

namespace RaltaLia.Windows.GuiComponents
{
    #region LVForm
    /// <summary>
    /// What the framework's forms and panels (LVModuleForm, LVConnectionsForm, DockContent)
    /// share: a help provider and the translation hook; disposing drops the form from the
    /// translation lists.
    /// </summary>
    public class LVForm : Form
    {
        /// <summary>
        /// The form's help provider (created here, so the designer code can use it).
        /// </summary>
        protected HelpProvider mHelpProvider;

        public LVForm()
        {
            mHelpProvider = new HelpProvider();
        }

        /// <summary>
        /// Called by LVLanguage.Translate after the registered keys have been applied.
        /// </summary>
        public virtual void OnTranslate(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LVLanguage.Forget(this);
                mHelpProvider.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    #endregion

    #region LVModuleForm
    /// <summary>
    /// The base form of a module: the module menu's Click/Popup routing and translation.
    /// <see cref="Initialize"/> translates the form; the constructor does not call it.
    /// </summary>
    public class LVModuleForm : LVForm
    {
        #region Protected Methods
        /// <summary>
        /// Translates the form (LVLanguage.Translate).
        /// </summary>
        protected virtual void Initialize()
        {
            LVLanguage.Translate(this);
        }

        /// <summary>
        /// A module menu item was clicked; e is an LVModuleMenuEventArgs with the item's id.
        /// </summary>
        protected virtual void OnMenuItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A module menu item is about to show its sub-items; e is an LVModuleMenuEventArgs.
        /// </summary>
        protected virtual void OnMenuPopUp(object sender, EventArgs e)
        {
        }
        #endregion

        #region Internal Methods
        internal void RaiseMenuItemClick(object sender, EventArgs e)
        {
            OnMenuItemClick(sender, e);
        }

        internal void RaiseMenuPopUp(object sender, EventArgs e)
        {
            OnMenuPopUp(sender, e);
        }
        #endregion
    }
    #endregion

    #region LVConnectionsForm
    /// <summary>
    /// A connections window: the one-line diagram (<see cref="PictureDiagram"/>) on the left and
    /// the connections picture (<see cref="Picture"/>) beside it. Translated when it loads.
    /// </summary>
    public class LVConnectionsForm : LVForm
    {
        private readonly PictureBox pictureDiagram;
        private readonly PictureBox picture;

        public LVConnectionsForm()
        {
            pictureDiagram = new PictureBox();
            pictureDiagram.Name = "pictureDiagram";
            pictureDiagram.Dock = DockStyle.Left;
            pictureDiagram.SizeMode = PictureBoxSizeMode.Zoom;
            pictureDiagram.BackColor = Color.White;

            picture = new PictureBox();
            picture.Name = "picture";
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            picture.BackColor = Color.White;

            // The fill picture first, so the docked diagram is laid out before it.
            Controls.Add(picture);
            Controls.Add(pictureDiagram);
        }

        #region Properties
        /// <summary>
        /// The picture box of the one-line diagram (left half).
        /// </summary>
        public PictureBox PictureDiagram
        {
            get { return pictureDiagram; }
        }

        /// <summary>
        /// The connections picture shown beside the diagram.
        /// </summary>
        public Image Picture
        {
            get { return picture.Image; }
            set { picture.Image = value; }
        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LVLanguage.Translate(this);
        }

        protected override void OnResize(EventArgs e)
        {
            // The diagram takes the left half.
            if (pictureDiagram != null)
            {
                pictureDiagram.Width = ClientSize.Width / 2;
            }
            base.OnResize(e);
        }
        #endregion
    }
    #endregion
}
