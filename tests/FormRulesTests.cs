using System.Linq;
using System.Windows.Forms;
using RaltaLia.Localization;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// Translation of the module form's keyed components.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class TranslationRulesTests
    {
        private readonly ProgramFixture program;

        public TranslationRulesTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void SetLanguageRetranslatesKeyedTextsThenRunsOnTranslate_AMissingKeyLeavesTheText()
        {
            program.Run(() =>
            {
                MenuItem refresh = Act.MenuItem(1, 5);
                GroupBox noKey = Live.Form.GeneratorCtrlGraphicPanel.SecondKnobGrpBox;
                // The current language and the group box's designed text are saved so that the
                // finally block can restore them even when an assertion fails.
                string language = LVLanguage.GetLanguage(), designed = Act.Read(() => noKey.Text);
                try
                {
                    Live.OnUi(() =>
                    {
                        // Placeholders are set first, so the refresh item getting its text back
                        // proves SetLanguage rewrote it, and "kept" staying proves the unkeyed box
                        // was left alone.
                        refresh.Text = "?";
                        noKey.Text = "kept";
                        LVLanguage.SetLanguage("fr");
                    });
                    System.Resources.ResourceManager strings = Live.Form.GetRessMgr();
                    Assert.Equal(strings.GetString("MenuRefresh"), Act.Read(() => refresh.Text));
                    // The form's key (LKEY_120) is applied first, then its OnTranslate sets LKEY_102.
                    Assert.Equal(strings.GetString("LKEY_102"), Act.Read(() => Live.Form.Text));
                    Assert.Equal("kept", Act.Read(() => noKey.Text));
                }
                finally
                {
                    Live.OnUi(() =>
                    {
                        LVLanguage.SetLanguage(language);
                        noKey.Text = designed;
                    });
                }
            });
        }
    }

    /// <summary>
    /// The menu commands reached by their items' shortcut keys and ids.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class MenuRoutingRulesTests
    {
        private readonly ProgramFixture program;

        public MenuRoutingRulesTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void ShortcutKeysReachTheCommandsOfTheirItems()
        {
            program.Run(() =>
            {
                int refreshes = Live.Device.RefreshCount;
                // F5 must be reported as handled and must raise the refresh count by exactly one.
                Assert.True(Act.Key(Keys.F5));
                Assert.Equal(refreshes + 1, Live.Device.RefreshCount);

                // F6 is pressed twice, checking then unchecking the item, which leaves it as it
                // was.
                Act.Key(Keys.F6);
                Assert.True(Act.Read(() => Act.MenuItem(1, 6).Checked));
                Act.Key(Keys.F6);
                Assert.False(Act.Read(() => Act.MenuItem(1, 6).Checked));

                Control picture = Live.Form.DiagramPanel.Controls.Find("pictureBox", true).Single();
                int width = Act.Read(() => picture.Width);
                Act.Key(Keys.Control | Keys.Insert);
                Assert.True(Act.Read(() => picture.Width) > width);
                // Ctrl+Insert must widen the picture, and Ctrl+Delete must bring it back to within
                // one pixel of the starting width, so the shrink need not undo the growth exactly.
                Act.Key(Keys.Control | Keys.Delete);
                Assert.InRange(Act.Read(() => picture.Width), width - 1, width + 1);
            });
        }
    }
}
