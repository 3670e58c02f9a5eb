// Stand-in for the docking library (namespace WeifenLuo.WinFormsUI.Docking) with the vendor's
// additions (DockContent.OnTranslate and mHelpProvider, DockPanel.DockTabStatus*): plain docking
// only. A content shown in a DockPanel becomes a non-top-level child docked by its state:
// Document fills, DockRight / DockBottom dock to that side (stacked when several), and
// DockRightAutoHide collapses to a tab in a thin strip at the right that opens on click. No
// floating, no dragging, no tabs, no close buttons; the skin only holds its values. Written from
// its callers in src/; not the library's code.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RaltaLia.Localization;
using RaltaLia.Windows.GuiComponents;

namespace WeifenLuo.WinFormsUI.Docking
{
    #region Enums
    /// <summary>
    /// Where a content is docked.
    /// </summary>
    public enum DockState
    {
        Unknown = 0,
        DockRightAutoHide = 5,
        Document = 6,
        DockBottom = 9,
        DockRight = 10,
        Hidden = 11
    }

    /// <summary>
    /// Where a content may be docked (held only).
    /// </summary>
    [Flags]
    public enum DockAreas
    {
        Float = 1,
        DockLeft = 2,
        DockRight = 4,
        DockTop = 8,
        DockBottom = 16,
        Document = 32
    }

    /// <summary>
    /// How documents are shown (held only: documents always fill, the last shown on top).
    /// </summary>
    public enum DocumentStyle
    {
        DockingSdi = 2
    }
    #endregion

    #region DockContent
    /// <summary>
    /// A form that can be docked in a <see cref="DockPanel"/>. Translated when it loads.
    /// </summary>
    public class DockContent : LVForm
    {
        #region Fields
        private DockPanel dockPanel;
        private DockState visibleState = DockState.Unknown;
        private bool isHidden = true;
        #endregion

        #region Properties
        /// <summary>
        /// Held only (no dragging here).
        /// </summary>
        public bool AllowEndUserDocking { get; set; }

        /// <summary>
        /// Held only (captions have no close button here).
        /// </summary>
        public bool CloseButton { get; set; }

        /// <summary>
        /// Held only: every state is accepted.
        /// </summary>
        public DockAreas DockAreas { get; set; }

        /// <summary>
        /// Held only.
        /// </summary>
        public DockState ShowHint { get; set; }

        /// <summary>
        /// Hidden while hidden; else where it is docked. Setting a state re-docks and shows the
        /// content; Hidden hides it.
        /// </summary>
        public DockState DockState
        {
            get { return isHidden ? DockState.Hidden : visibleState; }
            set
            {
                if (value == DockState.Hidden)
                {
                    Hide();
                    return;
                }
                visibleState = value;
                if (dockPanel != null)
                {
                    isHidden = false;
                    dockPanel.RefreshContent(this);
                }
            }
        }

        /// <summary>
        /// True when the content is hidden (or was never shown).
        /// </summary>
        public bool IsHidden
        {
            get { return isHidden; }
        }

        internal DockState VisibleState
        {
            get { return visibleState; }
        }

        internal bool HiddenInPanel
        {
            get { return isHidden; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Docks the content in <paramref name="dockPanel"/> by <paramref name="dockState"/> and
        /// shows it.
        /// </summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            this.dockPanel = dockPanel;
            visibleState = dockState;
            isHidden = false;
            dockPanel.AddContent(this);
            dockPanel.RefreshContent(this);
        }

        /// <summary>
        /// Shows the content again where it was docked.
        /// </summary>
        public new void Show()
        {
            isHidden = false;
            dockPanel.RefreshContent(this);
        }

        /// <summary>
        /// Hides the content, keeping where it is docked (a plain Form.Hide before it is docked).
        /// </summary>
        public new void Hide()
        {
            if (dockPanel == null)
            {
                base.Hide();
                return;
            }
            isHidden = true;
            dockPanel.RefreshContent(this);
        }

        /// <summary>
        /// Shows the content and brings it to the front of its area.
        /// </summary>
        public new void Activate()
        {
            isHidden = false;
            dockPanel.RefreshContent(this);
        }
        #endregion

        #region Protected Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LVLanguage.Translate(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dockPanel != null)
            {
                DockPanel panel = dockPanel;
                dockPanel = null;
                panel.RemoveContent(this);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
    #endregion

    #region DockPanel
    /// <summary>
    /// A panel holding docked contents, laid out from the outside in: the auto-hide strip at the
    /// right edge, the right area (contents stacked), the bottom area (contents side by side),
    /// and the documents filling the rest (the last shown on top). An opened auto-hide content
    /// covers the right of the panel beside the strip.
    /// </summary>
    public class DockPanel : Panel
    {
        #region Fields
        private const double BottomPortion = 0.25;

        private readonly List<DockContent> contents = new List<DockContent>();
        private readonly Dictionary<DockContent, DockPane> panes = new Dictionary<DockContent, DockPane>();
        private readonly AutoHideStrip autoHideStrip;
        private DockContent activeAutoHideContent;
        private double dockRightPortion = 0.25;
        #endregion

        public DockPanel()
        {
            // Every part is a direct child placed by OnLayout: moving controls between parents
            // is unreliable under Mono.
            autoHideStrip = new AutoHideStrip(this);
            Controls.Add(autoHideStrip);
            UpdatePanes();
        }

        #region Properties
        /// <summary>
        /// The auto-hide content opened over the panel (null: none). Setting a content of this
        /// panel opens it, null closes the open one.
        /// </summary>
        public DockContent ActiveAutoHideContent
        {
            get { return activeAutoHideContent; }
            set
            {
                activeAutoHideContent = value;
                UpdatePanes();
                if (value != null)
                {
                    panes[value].BringToFront();
                }
            }
        }

        /// <summary>
        /// The background of the panel.
        /// </summary>
        public Color DockBackColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// Held only (documents have no tab strip here).
        /// </summary>
        public bool DockTabStatusDocument { get; set; }

        /// <summary>
        /// Held only (tool windows have no tab strip here).
        /// </summary>
        public bool DockTabStatusToolWindow { get; set; }

        /// <summary>
        /// Held only.
        /// </summary>
        public DocumentStyle DocumentStyle { get; set; }

        /// <summary>
        /// Held only.
        /// </summary>
        public DockPanelSkin Skin { get; set; }

        /// <summary>
        /// The width of the right area: above 1 a width in pixels, else a part of the panel's
        /// width. Also the width of an opened auto-hide content.
        /// </summary>
        public double DockRightPortion
        {
            get { return dockRightPortion; }
            set
            {
                dockRightPortion = value;
                PerformLayout();
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The contents in the order they were added.
        /// </summary>
        internal List<DockContent> Contents
        {
            get { return contents; }
        }

        internal void AddContent(DockContent content)
        {
            if (panes.ContainsKey(content))
            {
                return;
            }
            content.TopLevel = false;
            content.FormBorderStyle = FormBorderStyle.None;
            content.Dock = DockStyle.Fill;
            DockPane pane = new DockPane(content);
            pane.Visible = false;
            panes.Add(content, pane);
            contents.Add(content);
            // Above the strip, below the panes already there.
            Controls.Add(pane);
            Controls.SetChildIndex(pane, contents.Count - 1);
            content.TextChanged += OnContentTextChanged;
        }

        internal void RemoveContent(DockContent content)
        {
            DockPane pane;
            if (!panes.TryGetValue(content, out pane))
            {
                return;
            }
            content.TextChanged -= OnContentTextChanged;
            panes.Remove(content);
            contents.Remove(content);
            if (activeAutoHideContent == content)
            {
                activeAutoHideContent = null;
            }
            if (!content.IsDisposed && pane.Controls.Contains(content))
            {
                pane.Controls.Remove(content);
            }
            Controls.Remove(pane);
            pane.Dispose();
            UpdatePanes();
        }

        /// <summary>
        /// Shows or hides a content's pane by its state and brings it to the front.
        /// </summary>
        internal void RefreshContent(DockContent content)
        {
            DockPane pane = panes[content];
            UpdatePanes();
            if (pane.Visible)
            {
                pane.BringToFront();
            }
            if (activeAutoHideContent != null && activeAutoHideContent != content)
            {
                panes[activeAutoHideContent].BringToFront();
            }
        }

        /// <summary>
        /// Opens or closes an auto-hide content (its strip tab was clicked).
        /// </summary>
        internal void ToggleAutoHide(DockContent content)
        {
            ActiveAutoHideContent = activeAutoHideContent == content ? null : content;
        }
        #endregion

        #region Protected Methods
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (autoHideStrip == null)
            {
                return;
            }
            Rectangle rest = DisplayRectangle;
            if (autoHideStrip.Visible)
            {
                autoHideStrip.Bounds = new Rectangle(rest.Right - autoHideStrip.Width, rest.Top, autoHideStrip.Width, rest.Height);
                rest.Width -= autoHideStrip.Width;
            }
            int stripLeft = rest.Right;

            int rightWidth = Math.Min(dockRightPortion > 1 ? (int)dockRightPortion : (int)(ClientSize.Width * dockRightPortion), rest.Width);
            List<DockPane> right = ShownPanes(DockState.DockRight);
            if (right.Count > 0)
            {
                Stack(right, new Rectangle(rest.Right - rightWidth, rest.Top, rightWidth, rest.Height), true);
                rest.Width -= rightWidth;
            }

            List<DockPane> bottom = ShownPanes(DockState.DockBottom);
            if (bottom.Count > 0)
            {
                int height = (int)(rest.Height * BottomPortion);
                Stack(bottom, new Rectangle(rest.Left, rest.Bottom - height, rest.Width, height), false);
                rest.Height -= height;
            }

            foreach (DockPane pane in ShownPanes(DockState.Document))
            {
                pane.Bounds = rest;
            }

            if (activeAutoHideContent != null)
            {
                panes[activeAutoHideContent].Bounds = new Rectangle(stripLeft - rightWidth, DisplayRectangle.Top, rightWidth, DisplayRectangle.Height);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Shows the panes of the shown contents (an auto-hide one only while open), hides the
        /// others, and lays them out.
        /// </summary>
        private void UpdatePanes()
        {
            if (activeAutoHideContent != null && (activeAutoHideContent.HiddenInPanel
                || activeAutoHideContent.VisibleState != DockState.DockRightAutoHide))
            {
                activeAutoHideContent = null;
            }
            bool autoHide = false;
            foreach (DockContent content in contents)
            {
                DockPane pane = panes[content];
                DockState state = content.VisibleState;
                bool shown = !content.HiddenInPanel;
                if (state == DockState.DockRightAutoHide)
                {
                    autoHide |= shown;
                    shown &= content == activeAutoHideContent;
                }
                pane.Caption.Visible = state != DockState.Document;
                pane.Shown = shown;
                pane.Visible = shown;
                if (!content.HiddenInPanel && !content.Visible)
                {
                    content.Visible = true;
                }
            }
            autoHideStrip.Visible = autoHide;
            PerformLayout();
            autoHideStrip.Invalidate();
        }

        private List<DockPane> ShownPanes(DockState state)
        {
            List<DockPane> shown = new List<DockPane>();
            foreach (DockContent content in contents)
            {
                DockPane pane = panes[content];
                if (pane.Shown && content.VisibleState == state)
                {
                    shown.Add(pane);
                }
            }
            return shown;
        }

        /// <summary>
        /// Stacks panes in an area, one above the other or side by side.
        /// </summary>
        private static void Stack(List<DockPane> stacked, Rectangle area, bool vertical)
        {
            int n = stacked.Count;
            for (int i = 0; i < n; i++)
            {
                if (vertical)
                {
                    int h = area.Height / n;
                    stacked[i].Bounds = new Rectangle(area.X, area.Y + i * h, area.Width, i == n - 1 ? area.Height - i * h : h);
                }
                else
                {
                    int w = area.Width / n;
                    stacked[i].Bounds = new Rectangle(area.X + i * w, area.Y, i == n - 1 ? area.Width - i * w : w, area.Height);
                }
            }
        }

        private void OnContentTextChanged(object sender, EventArgs e)
        {
            panes[(DockContent)sender].Caption.Invalidate();
            autoHideStrip.Invalidate();
        }
        #endregion
    }
    #endregion

    #region Panel parts (internal)
    /// <summary>
    /// The holder of one content: a caption (for tool windows) above the content.
    /// </summary>
    internal sealed class DockPane : Panel
    {
        public DockPane(DockContent content)
        {
            Content = content;
            Caption = new PaneCaption(content);
            Caption.Dock = DockStyle.Top;
            // The content first, so the caption is laid out before it.
            Controls.Add(content);
            Controls.Add(Caption);
        }

        public DockContent Content { get; private set; }

        public PaneCaption Caption { get; private set; }

        /// <summary>
        /// Whether the pane is shown (Control.Visible also depends on the parents).
        /// </summary>
        public bool Shown { get; set; }
    }

    /// <summary>
    /// A tool window's caption: its title.
    /// </summary>
    internal sealed class PaneCaption : Control
    {
        private readonly DockContent content;

        public PaneCaption(DockContent content)
        {
            this.content = content;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Height = Font.Height + 6;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle r = ClientRectangle;
            using (LinearGradientBrush brush = new LinearGradientBrush(r, SystemColors.GradientActiveCaption, SystemColors.ActiveCaption, LinearGradientMode.Vertical))
            {
                g.FillRectangle(brush, r);
            }
            Rectangle text = new Rectangle(r.X + 4, r.Y, r.Width - 8, r.Height);
            TextRenderer.DrawText(g, content.Text, Font, text, SystemColors.ActiveCaptionText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }

    /// <summary>
    /// The thin strip of auto-hide contents: one vertical tab each; a click opens or closes it.
    /// </summary>
    internal sealed class AutoHideStrip : Control
    {
        private readonly DockPanel owner;

        public AutoHideStrip(DockPanel owner)
        {
            this.owner = owner;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            Width = Font.Height + 8;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(SystemColors.ControlLight);
            foreach (KeyValuePair<DockContent, Rectangle> tab in GetTabs(g))
            {
                Rectangle r = tab.Value;
                bool open = owner.ActiveAutoHideContent == tab.Key;
                g.FillRectangle(open ? SystemBrushes.ControlLightLight : SystemBrushes.Control, r);
                g.DrawRectangle(SystemPens.ControlDark, r);
                GraphicsState saved = g.Save();
                g.TranslateTransform(r.Left + (r.Width + Font.Height) / 2F - 1, r.Top + 6);
                g.RotateTransform(90F);
                using (Brush brush = new SolidBrush(SystemColors.ControlText))
                {
                    g.DrawString(tab.Key.Text, Font, brush, 0, 0);
                }
                g.Restore(saved);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            using (Graphics g = CreateGraphics())
            {
                foreach (KeyValuePair<DockContent, Rectangle> tab in GetTabs(g))
                {
                    if (tab.Value.Contains(e.Location))
                    {
                        owner.ToggleAutoHide(tab.Key);
                        return;
                    }
                }
            }
        }

        private List<KeyValuePair<DockContent, Rectangle>> GetTabs(Graphics g)
        {
            List<KeyValuePair<DockContent, Rectangle>> tabs = new List<KeyValuePair<DockContent, Rectangle>>();
            int top = 2;
            foreach (DockContent content in owner.Contents)
            {
                if (content.VisibleState != DockState.DockRightAutoHide || content.HiddenInPanel)
                {
                    continue;
                }
                int length = (int)g.MeasureString(content.Text ?? "", Font).Width + 12;
                Rectangle r = new Rectangle(1, top, ClientSize.Width - 3, Math.Max(length, 30));
                tabs.Add(new KeyValuePair<DockContent, Rectangle>(content, r));
                top = r.Bottom + 4;
            }
            return tabs;
        }
    }
    #endregion

    #region Skin (held only)
    /// <summary>
    /// The look of a DockPanel (held only).
    /// </summary>
    public class DockPanelSkin
    {
        public DockPanelSkin()
        {
            AutoHideStripSkin = new AutoHideStripSkin();
            DockPaneStripSkin = new DockPaneStripSkin();
        }

        public AutoHideStripSkin AutoHideStripSkin { get; set; }

        public DockPaneStripSkin DockPaneStripSkin { get; set; }
    }

    /// <summary>
    /// The look of the auto-hide strip (held only).
    /// </summary>
    public class AutoHideStripSkin
    {
        public AutoHideStripSkin()
        {
            DockStripGradient = new DockPanelGradient();
            TabGradient = new TabGradient();
        }

        public DockPanelGradient DockStripGradient { get; set; }

        public TabGradient TabGradient { get; set; }
    }

    /// <summary>
    /// The look of the pane strips (held only).
    /// </summary>
    public class DockPaneStripSkin
    {
        public DockPaneStripSkin()
        {
            DocumentGradient = new DockPaneStripGradient();
            ToolWindowGradient = new DockPaneStripToolWindowGradient();
        }

        public DockPaneStripGradient DocumentGradient { get; set; }

        public DockPaneStripToolWindowGradient ToolWindowGradient { get; set; }
    }

    /// <summary>
    /// A gradient (held only).
    /// </summary>
    public class DockPanelGradient
    {
        public DockPanelGradient()
        {
            StartColor = SystemColors.Control;
            EndColor = SystemColors.Control;
        }

        public Color StartColor { get; set; }

        public Color EndColor { get; set; }
    }

    /// <summary>
    /// A tab's gradient and text colour (held only).
    /// </summary>
    public class TabGradient : DockPanelGradient
    {
        public TabGradient()
        {
            TextColor = SystemColors.ControlText;
            LinearGradientMode = LinearGradientMode.Horizontal;
        }

        public Color TextColor { get; set; }

        public LinearGradientMode LinearGradientMode { get; set; }
    }

    /// <summary>
    /// The gradients of a document pane strip (held only).
    /// </summary>
    public class DockPaneStripGradient
    {
        public DockPaneStripGradient()
        {
            ActiveTabGradient = new TabGradient();
            DockStripGradient = new DockPanelGradient();
            InactiveTabGradient = new TabGradient();
        }

        public TabGradient ActiveTabGradient { get; set; }

        public DockPanelGradient DockStripGradient { get; set; }

        public TabGradient InactiveTabGradient { get; set; }
    }

    /// <summary>
    /// The gradients of a tool window pane strip (held only).
    /// </summary>
    public class DockPaneStripToolWindowGradient : DockPaneStripGradient
    {
        public DockPaneStripToolWindowGradient()
        {
            ActiveCaptionGradient = new TabGradient();
            InactiveCaptionGradient = new TabGradient();
        }

        public TabGradient ActiveCaptionGradient { get; set; }

        public TabGradient InactiveCaptionGradient { get; set; }
    }
    #endregion
}
