/*
 * Checks the windows reached from the diagram and SCADA panels. The picture windows follow the
 * current function type. The SCADA view reroutes the module's panels, starts metering and
 * continuous refresh, and shows the service's readings and 8960 values before returning to the
 * normal layout. Service frames and SCADA readings are saved first and put back in finally,
 * because every class of the collection shares one running program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;
using RaltaLia.Windows.GuiComponents;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    [Collection(ProgramCollection.Name)]
    public class ViewFormsJobTests
    {
        private readonly ProgramFixture program;

        public ViewFormsJobTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// The diagram's buttons open the connections, AVR and speed-governor windows with
        /// the picture of the current type; the pictures follow the type; closing only hides.
        /// </summary>
        [Fact]
        public void PictureWindowsShowTheCurrentType()
        {
            program.Run(() =>
            {
                GaldaRioModuleForm form = Live.Form;
                Form[] windows = { form.ConnectionsForm, form.AVRForm, form.SpeedGovernorForm };
                // Reads each window's current image on the UI thread: the connections form exposes
                // its picture directly, the others through their pictureBox.
                Func<Image[]> pictures = () => Live.OnUi(() => Array.ConvertAll(windows, w =>
                    w is LVConnectionsForm c ? c.Picture : Act.Find<PictureBox>("pictureBox", w).Image));

                Act.Set("GeneratorCtrlType", FunctionType.DeadBus);
                foreach (string button in new[] { "buttonShowConnections", "buttonShowAVR", "buttonShowSpeedGovernor" })
                {
                    Act.Click(button, form.DiagramPanel);
                }
                // The windows appear some time after the clicks, so the test waits until all three
                // are visible.
                Live.WaitFor(() => Live.OnUi(() => Array.TrueForAll(windows, w => w.Visible)));
                Image[] deadBus = pictures();
                Assert.All(deadBus, Assert.NotNull);
                // Each window's title must equal the text Act.Text returns for its form name.
                Assert.Equal(new[] { Act.Text("FormConnections"), Act.Text("FormAVR"), Act.Text("FormSpeedGovernor") },
                    Live.OnUi(() => Array.ConvertAll(windows, w => w.Text)));

                Act.Set("GeneratorCtrlType", FunctionType.InfiniteBusIncrement);
                Image[] infiniteBus = pictures();
                Assert.All(infiniteBus, Assert.NotNull);
                for (int i = 0; i < windows.Length; i++)
                {
                    // NotSame compares references, so each window must hold a different Image
                    // object after the type change.
                    Assert.NotSame(deadBus[i], infiniteBus[i]);
                }

                Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                Image[] controlUnit = pictures();
                // For ControlUnit the AVR and speed-governor windows show no picture; the
                // connections picture is not checked.
                Assert.Null(controlUnit[1]);
                Assert.Null(controlUnit[2]);

                Live.OnUi(() => Array.ForEach(windows, w => w.Close()));
                // Close must leave each window hidden but not disposed, so the same instances can
                // be shown again.
                Assert.All(windows, w => Assert.False(w.Visible || w.IsDisposed));
            });
        }

        /// <summary>
        /// Show USR switches to the SCADA view, the SCADA readings and
        /// the 8960 values reach the SCADA panel, the 8960 start/stop reaches its controller, the
        /// schematic opens, Show Nor switches back.
        /// </summary>
        [Fact]
        public void ScadaViewAndBack()
        {
            program.Run(() =>
            {
                GaldaRioModuleForm form = Live.Form;
                GaldaRioModule module = GaldaRio.GetApp().Module;
                float[] frame = Live.Service.Frame, frame8960 = Live.Service.Frame8960;
                // Saved in the order SetScada takes them, so the finally block can pass them
                // straight back.
                float[] scada = { Live.Service.Iac, Live.Service.Vac, Live.Service.Idc, Live.Service.Hz };
                // AC current 2 A, 120 V, no DC current and 60 Hz, which labelMetersScada is
                // expected to show below.
                Live.Service.SetScada(2, 120, 0, 60);
                // Traced through the labelMeters check below: index 1 (49151) reads as 400 V,
                // index 2 (6000) as 60.00 Hz and index 5 (49151) as 2 A.
                Live.Service.Frame = new float[] { 5, 49151, 6000, 0, 0, 49151, 2047 };
                Live.Service.Frame8960 = new float[] { 1.5f, 230 };
                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                try
                {
                    Act.Click("buttonShowScadaView", form.DiagramPanel);
                    Assert.True(form.ScadaView);
                    // In the SCADA view the module's settings panels are the form's
                    // generator-controller panels, with the main one auto-hidden on the right and
                    // the 8960 panel shown.
                    Assert.Same(form.GeneratorCtrlSettingsPanel, module.SettingsPanel);
                    Assert.Same(form.GeneratorCtrlSettings8960Panel, module.Settings8960Panel);
                    Assert.Equal(DockState.DockRightAutoHide, module.SettingsPanel.DockState);
                    Assert.False(module.Settings8960Panel.IsHidden);
                    Assert.Contains(Live.Device.SerialNumber, module.SettingsPanel.Text);
                    Assert.True(Live.OnUi(() => form.GeneratorCtrlGraphicPanel.ContRefreshButton.Checked));
                    // Eight metering cycles must pass before the inputs are read: current on
                    // channel 0, voltage on channel 1, nothing on channel 2, 2048 samples each,
                    // with a 60 Hz base.
                    Live.WaitFor(() => Live.Device.Cycles == 8);
                    Assert.Equal(new[] { Input.IAC }, Live.Device.GetMeteringInputs(0));
                    Assert.Equal(new[] { Input.VAC }, Live.Device.GetMeteringInputs(1));
                    Assert.Empty(Live.Device.GetMeteringInputs(2));
                    Assert.Equal(2048, Live.Device.SamplesPerInput);
                    Assert.Equal(60, Live.Device.GetBaseFrequency(0));

                    Func<string, string> label = name => Live.OnUi(() => Act.Find<Label>(name, form.ScadaPanel).Text);
                    Live.WaitFor(() =>
                    {
                        string text = label("labelMetersScada");
                        return text.Contains("I = 2.00 A") && text.Contains("V = 120.0 V") && text.Contains("f = 60.00 Hz");
                    });
                    Live.WaitFor(() => label("labelMeters") == "V = 400.0 V   f = 60.00 Hz   I = 2.00 A");
                    Live.WaitFor(() => label("labelMeters8960") == "8960: 1.5  230");

                    // Setting StartStop8960 on the UI thread should turn the controller power on,
                    // and Stop should turn it off.
                    Live.OnUi(() => { form.Settings8960GeneratorCtrl["StartStop8960"].Value = StartStopStatus.Start; });
                    Assert.Equal(true, Act.Told("SetGeneratorCtrlPower"));
                    Live.OnUi(() => { form.Settings8960GeneratorCtrl["StartStop8960"].Value = StartStopStatus.Stop; });
                    Assert.Equal(false, Act.Told("SetGeneratorCtrlPower"));

                    // With DeadBus both the schematic window and the SCADA panel's own picture box
                    // are expected to hold an image.
                    Act.Set("GeneratorCtrlType", FunctionType.DeadBus);
                    Act.Click("buttonShowSchematic", form.ScadaPanel);
                    Live.WaitFor(() => Live.OnUi(() => form.SchematicForm.Visible));
                    Assert.NotNull(Live.OnUi(() => Act.Find<PictureBox>("pictureBox", form.SchematicForm).Image));
                    Assert.NotNull(Live.OnUi(() => Act.Find<PictureBox>("pictureBox", form.ScadaPanel).Image));
                    Live.OnUi(() => { form.SchematicForm.Close(); });

                    // Back in the normal view the settings panel docks right without auto-hide,
                    // the 8960 panel hides and continuous refresh stops.
                    Act.Click("buttonShowNormalView", form.ScadaPanel);
                    Assert.False(form.ScadaView);
                    Assert.Equal(DockState.DockRight, module.SettingsPanel.DockState);
                    Assert.True(module.Settings8960Panel.IsHidden);
                    Assert.False(Live.OnUi(() => form.GeneratorCtrlGraphicPanel.ContRefreshButton.Checked));
                }
                finally
                {
                    // Leaves the SCADA view only if an assertion failed before the Show Normal
                    // click.
                    Live.OnUi(() => { if (form.ScadaView) form.ShowNormal(); });
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                    Live.Service.Frame = frame;
                    Live.Service.Frame8960 = frame8960;
                    Live.Service.SetScada(scada[0], scada[1], scada[2], scada[3]);
                }
            });
        }
    }
}
