/*
 * Checks that start-up loaded the main window, opened the device and put the prefix plus the
 * device serial number in the status strip's first item.
 */
using RaltaLia.Instruments.GaldaRio.Resources.Translation;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    [Collection(ProgramCollection.Name)]
    public class StartTests
    {
        private readonly ProgramFixture program;

        public StartTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void MainWindowLoadsAndTheHostIsTold()
        {
            program.Run(() =>
            {
                Assert.True(Live.Loaded);
                Assert.True(Live.Device.Opened);
                // Find with false searches only the form's direct children, so exactly one
                // top-level statusStrip is expected.
                Assert.Equal(new[] { "EMS-GENCA2-" + Live.Device.SerialNumber }, Live.OnUi(() => System.Array.ConvertAll(Live.Form.Controls.Find("statusStrip", false), c => ((System.Windows.Forms.StatusStrip)c).Items[0].Text)));
            });
        }
    }
}
