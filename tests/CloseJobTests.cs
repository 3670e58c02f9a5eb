using System.Threading;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// A program of its own, for the test that closes it.
    /// </summary>
    public class ClosingFixture : ProgramFixture
    {
    }

    [CollectionDefinition(Name)]
    public class ClosingCollection : ICollectionFixture<ClosingFixture>
    {
        public const string Name = "closing";
    }

    [Collection(ClosingCollection.Name)]
    public class CloseJobTests
    {
        private readonly ClosingFixture program;

        public CloseJobTests(ClosingFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Closing, here from the SCADA view, stops the
        /// generator control, writes every setting, closes the controller, sends the state to save
        /// and tells the host once; refreshing ends.
        /// </summary>
        [Fact]
        public void ClosingStopsWritesAndTellsTheHost()
        {
            program.Run(() =>
            {
                GaldaRioSettings settings = Live.Settings;
                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                Act.Set("StartStop", StartStopStatus.Start);
                // Kd is written straight into the settings on the UI thread, and the next line
                // checks that 33 has not been told yet, so the 33 seen after closing comes from
                // the closing writes.
                Live.OnUi(() => { settings.Kd = 33f; });
                Assert.NotEqual(33f, Act.Told("SetGeneratorCtrlKd"));
                Act.Click("buttonShowScadaView", Live.Form.DiagramPanel);
                Assert.True(Live.Form.ScadaView);

                Live.Host.Close();
                // Closing is seen through the host's Closing event counter, which WaitFor polls
                // every 50 ms for up to 5 s.
                Live.WaitFor(() => Live.Closings > 0);
                Assert.Equal(StartStopStatus.Stop, settings["StartStop"].Value);
                Assert.False(Live.Device.PowerOn);
                Assert.Equal(33f, Act.Told("SetGeneratorCtrlKd"));
                Assert.False(Live.Device.Opened);
                GaldaRioSerializable saved = Assert.IsType<GaldaRioSerializable>(Assert.Single(Live.SavedStates));
                Assert.Equal((int)FunctionType.AVRSM, saved.GeneratorCtrlType);
                Assert.Equal((int)StartStopStatus.Stop, saved.StartStop);
                Assert.Equal(33f, saved.Kd);
                // The refresh count is sampled and compared again after 300 ms, so a refresh still
                // running after closing would change it.
                int refreshes = Live.Device.RefreshCount;
                Thread.Sleep(300);
                Assert.Equal(refreshes, Live.Device.RefreshCount);
                Assert.Equal(1, Live.Closings);
            });
        }
    }
}
