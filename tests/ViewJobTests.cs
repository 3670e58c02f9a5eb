/*
 * Checks the main window's meters, LEDs, refresh and View menu against a frame that the service
 * supplies. View item 5 performs a single refresh that loads the frame into the meters, and item 6
 * toggles continuous refresh together with its button. The same menu hides the settings panel and
 * zooms the diagram. Shows and Leds read the controls on the UI thread, and each test puts back
 * the frame, mode, type and LED pictures it changed.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using RaltaLia.Windows.Forms;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// Meters and LEDs, refresh, the View menu.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class ViewJobTests
    {
        private readonly ProgramFixture program;

        public ViewJobTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void ADeviceFrameDrivesTheMetersAndLedsOfTheFunction()
        {
            program.Run(() =>
            {
                GaldaRioGraphicPanel panel = Live.Form.GeneratorCtrlGraphicPanel;
                Meter[] meters = { panel.Meter1, panel.Meter2, panel.Meter3, panel.Meter4, panel.Meter5, panel.Meter6 };
                float[] frame = Live.Service.Frame;
                object mode = Act.Get("ControlMode");
                // Sixteen pictures, On then Off for each of LEDs 1 to 8, whose visibility is saved
                // for the finally block.
                PictureBox[] ledPictures = Enumerable.Range(1, 8).SelectMany(i => new[] { "On", "Off" }, (i, s) => Act.Find<PictureBox>("pictureBoxLed" + i + s)).ToArray();
                bool[] ledsShown = Act.Read(() => ledPictures.Select(p => p.Visible).ToArray());
                Act.Set("GeneratorCtrlType", FunctionType.PGenW1);
                try
                {
                    // status 0x05; 3/4 of full scale (400 V, 2 A, P 3200 W), 60.00 Hz, Q -3200 var, 90°.
                    Live.Service.Frame = new[] { 5f, 49151.25f, 6000f, 49151.25f, 16383.75f, 49151.25f, 2047.5f };
                    Act.Menu(1, 5);
                    // PGenW1 shows three meters in the order voltage, frequency, current, and
                    // status 5 (binary 101) should light LEDs 1 and 3 only.
                    Live.WaitFor(() => Shows(meters, 400, 60, 2));
                    Assert.Equal(new[] { true, true, true, false, false, false }, Act.Read(() => meters.Select(m => m.Visible).ToArray()));
                    Assert.Equal(new[] { true, false, true, false, false, false, false, false }, Leds());

                    // Hold adds the fourth meter, which reads the 90° angle from the same frame.
                    Act.Set("ControlMode", ControlModeEnum.Hold);
                    Assert.True(Act.Read(() => meters[3].Visible));
                    Live.WaitFor(() => Shows(meters, 400, 60, 2, 90));

                    Act.Set("GeneratorCtrlType", FunctionType.PLoadY1A);
                    Act.Menu(1, 5);
                    // PLoadY1A shows all six meters: voltage, frequency, P, Q, current, angle. Q
                    // reads -3200 because its raw value lies a quarter of the range below the
                    // middle, while P lies a quarter above.
                    Live.WaitFor(() => Shows(meters, 400, 60, 3200, -3200, 2, 90));
                    Assert.True(Act.Read(() => meters.All(m => m.Visible)));
                }
                finally
                {
                    // A frame of zeros puts the meters back.
                    Live.Service.Frame = new[] { 0f, 32767.5f, 0f, 32767.5f, 32767.5f, 32767.5f, 0f };
                    Act.Menu(1, 5);
                    Live.WaitFor(() => Shows(meters, 0, 0, 0, 0, 0, 0));
                    // The LED pictures are set back to their saved visibility directly, on the UI
                    // thread.
                    Live.OnUi(() => { for (int i = 0; i < ledPictures.Length; i++) ledPictures[i].Visible = ledsShown[i]; });
                    Live.Service.Frame = frame;
                    Act.Set("ControlMode", mode);
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                }
            });
        }

        [Fact]
        public void RefreshAndContinuousRefreshFromMenuAndButtonsReachTheDevice()
        {
            program.Run(() =>
            {
                int refreshes = Live.Device.RefreshCount;
                Act.Menu(1, 5);
                // Each refresh through the menu or the button should add exactly one device
                // refresh, and the refresh button must not stay checked.
                Assert.Equal(refreshes + 1, Live.Device.RefreshCount);
                Act.Click("refreshButton");
                Assert.Equal(refreshes + 2, Live.Device.RefreshCount);
                Assert.False(Act.Read(() => Act.Find<CheckBox>("refreshButton").Checked));

                Act.Menu(1, 6);
                try
                {
                    Assert.True(Act.Read(() => Act.Find<CheckBox>("contRefreshButton").Checked));
                    // Continuous refresh should pass twelve more refreshes without any further
                    // click.
                    Live.WaitFor(() => Live.Device.RefreshCount > refreshes + 12);
                    Act.Click("contRefreshButton");
                    Assert.False(Act.Read(() => Act.MenuItem(1, 6).Checked));
                    Assert.False(Act.Read(() => Act.Find<CheckBox>("contRefreshButton").Checked));
                    // The first pause lets a refresh already under way finish, and the count must
                    // then hold steady for 300 ms.
                    Thread.Sleep(100);
                    refreshes = Live.Device.RefreshCount;
                    Thread.Sleep(300);
                    Assert.Equal(refreshes, Live.Device.RefreshCount);
                }
                finally
                {
                    // Menu(1, 6) toggles, so it is clicked only if continuous refresh is still on.
                    if (Act.Read(() => Act.MenuItem(1, 6).Checked))
                    {
                        Act.Menu(1, 6);
                    }
                }
            });
        }

        [Fact]
        public void ViewSettingsHidesAndShowsThePanelWithItsCheckMark_ZoomScalesTheDiagram()
        {
            program.Run(() =>
            {
                Form panel = Live.Form.GeneratorCtrlSettingsPanel;
                // The menu is opened before each check mark is read.
                Act.Open(1);
                Assert.True(Act.Read(() => Act.MenuItem(1, 0).Checked));
                Act.Menu(1, 0);
                try
                {
                    Assert.False(Act.Read(() => panel.Visible));
                    Act.Open(1);
                    Assert.False(Act.Read(() => Act.MenuItem(1, 0).Checked));
                }
                finally
                {
                    // Runs whether or not the asserts passed, bringing the hidden panel back.
                    Act.Menu(1, 0);
                }
                Assert.True(Act.Read(() => panel.Visible));
                Act.Open(1);
                Assert.True(Act.Read(() => Act.MenuItem(1, 0).Checked));

                // Read and zoomed in one UI call, so that no layout of the re-docked panel comes between.
                Control picture = Live.Form.DiagramPanel.Controls.Find("pictureBox", true).Single();
                int[] widths = Act.Read(() =>
                {
                    int width = picture.Width;
                    Act.MenuItem(1, 2).PerformClick();
                    int zoomedIn = picture.Width;
                    Act.MenuItem(1, 3).PerformClick();
                    return new[] { width, zoomedIn, picture.Width };
                });
                // Zoom in should scale the width by 5/4 within one pixel of rounding, so a 400 px
                // picture must measure 499 to 501 px. Zoom out must bring it back within one
                // pixel.
                Assert.InRange(widths[1], widths[0] * 5 / 4 - 1, widths[0] * 5 / 4 + 1);
                Assert.InRange(widths[2], widths[0] - 1, widths[0] + 1);
            });
        }

        private static bool Shows(Meter[] meters, params double[] values)
        {
            // Compares meters in order with the values given, within 0.01; meters beyond the
            // number of values are not checked.
            return Act.Read(() => values.Select((v, i) => Math.Abs(meters[i].Value - v) < 0.01).All(ok => ok));
        }

        private static bool[] Leds()
        {
            // Only the On pictures are read, giving one flag for each of LEDs 1 to 8.
            return Act.Read(() => Enumerable.Range(1, 8).Select(i => Act.Find<PictureBox>("pictureBoxLed" + i + "On").Visible).ToArray());
        }
    }
}
