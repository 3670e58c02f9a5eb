/*
 * Exercises the edited settings end to end: each assignment through Act is checked against what
 * the device was told, against program state such as power and read-only flags, and against the
 * grid rows and knob the window shows. Function type, control mode and low ranges each act on
 * other settings, so every test restores them in a finally block and ends on the ControlUnit type.
 * Live.WaitFor covers the places where the program reacts on its own timing, such as continuous
 * refresh and the range check.
 */
using System;
using System.Linq;
using System.Threading;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// The settings the user edits, as the device and the window see them.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class SettingsJobTests
    {
        private readonly ProgramFixture program;

        public SettingsJobTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void ChoosingAFunctionTypeStopsAndShowsOnlyItsSettings()
        {
            program.Run(() =>
            {
                // Started first, so the type change below can be seen to stop the generator and
                // power it off.
                Act.Set("StartStop", StartStopStatus.Start);
                try
                {
                    Act.Set("GeneratorCtrlType", FunctionType.SG);
                    Assert.Equal(FunctionType.SG, Live.Device.GetTold("SetGeneratorCtrlType"));
                    Assert.Equal(StartStopStatus.Stop, Act.Get("StartStop"));
                    Assert.False(Live.Device.PowerOn);
                    // SG is expected to list every setting but FiringAngle, in the order
                    // Act.SettingsBut gives.
                    Assert.Equal(Act.SettingsBut("FiringAngle"), Act.GridRows());

                    Act.Set("GeneratorCtrlType", FunctionType.PGenW1);
                    Assert.Equal(FunctionType.PGenW1, Live.Device.GetTold("SetGeneratorCtrlType"));
                    // PGenW1 is expected to leave just these two rows, in this order.
                    Assert.Equal(new[] { "GeneratorCtrlType", "StartStop" }, Act.GridRows());
                }
                finally
                {
                    Act.Set("StartStop", StartStopStatus.Stop);
                    // ControlUnit is the type each test of this collection returns to.
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                }
            });
        }

        [Fact]
        public void EditedValuesReachTheDeviceScaledForTheNetworkAndOutOfRangeOnesAreRefused()
        {
            program.Run(() =>
            {
                // The scaled values below assume the 60 Hz network.
                Assert.Equal(LVEmsGlobal.ACNetwork.Net_60Hz, Live.Settings.GetACNetwork());
                object nominal = Act.Get("NominalVoltage"), voltageDroop = Act.Get("VoltageDroop"), speedDroop = Act.Get("SpeedDroop");
                try
                {
                    Act.Set("NominalVoltage", 220f);
                    // The droop is scaled on the network's 208 V, not on the 220 V set above: 2 %
                    // gives 4.16 V, and 4.16 × 32767 / 800 ≈ 170.39 counts, compared to two
                    // decimals.
                    Act.Set("VoltageDroop", 2f);
                    Act.Set("SpeedDroop", 3f);
                    Assert.Equal(220f, Live.Device.GetTold("SetGeneratorCtrlNominalVoltage"));
                    // 2 % of 208 V in counts of 800 V full scale; 3 % of 1800 rpm.
                    Assert.Equal(2 * 2.08 * 32767 / 800, (float)Live.Device.GetTold("SetGeneratorCtrlVoltageDroop"), 2);
                    Assert.Equal(54f, Live.Device.GetTold("SetGeneratorCtrlSpeedDroop"));

                    // 12 lies outside the expected 0 to 10 range, so it is refused, the setting
                    // keeps 3 and the last value told to the device stays 54.
                    Exception refused = Act.TrySet("SpeedDroop", 12f);
                    Assert.IsType<ArgumentOutOfRangeException>(refused);
                    Assert.Matches(@"\b0\b.*\b10\b", refused.Message);
                    Assert.Equal(3f, Act.Get("SpeedDroop"));
                    Assert.Equal(54f, Live.Device.GetTold("SetGeneratorCtrlSpeedDroop"));
                }
                finally
                {
                    Act.Set("NominalVoltage", nominal);
                    Act.Set("VoltageDroop", voltageDroop);
                    Act.Set("SpeedDroop", speedDroop);
                }
            });
        }

        [Fact]
        public void StartStopPowersTheControllerLocksControlModeAndRefreshesContinuously()
        {
            program.Run(() =>
            {
                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                try
                {
                    // While running, ControlMode is expected to be read-only and both the
                    // Start/Stop button and View menu item 6 (continuous refresh) checked.
                    Act.Click("buttonStartStop");
                    Assert.True(Live.Device.PowerOn);
                    Assert.True(Live.Settings["ControlMode"].ReadOnly);
                    Assert.True(Act.Read(() => Act.Find<System.Windows.Forms.CheckBox>("buttonStartStop").Checked));
                    Assert.True(Act.Read(() => Act.MenuItem(1, 6).Checked));
                    int refreshes = Live.Device.RefreshCount;
                    // More than ten further refreshes must arrive without any request from the
                    // test, showing that refresh runs continuously while started.
                    Live.WaitFor(() => Live.Device.RefreshCount > refreshes + 10);

                    // A second click undoes all of it: power off, ControlMode editable, both check
                    // marks cleared.
                    Act.Click("buttonStartStop");
                    Assert.False(Live.Device.PowerOn);
                    Assert.False(Live.Settings["ControlMode"].ReadOnly);
                    Assert.False(Act.Read(() => Act.Find<System.Windows.Forms.CheckBox>("buttonStartStop").Checked));
                    Assert.False(Act.Read(() => Act.MenuItem(1, 6).Checked));
                }
                finally
                {
                    Act.Set("StartStop", StartStopStatus.Stop);
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                }
            });
        }

        [Fact]
        public void ManualShowsFiringAngleAndTheKnobWhichWritesIt_AutomaticShowsTheLimits()
        {
            program.Run(() =>
            {
                object mode = Act.Get("ControlMode"), angle = Act.Get("FiringAngle");
                // The knob's value and its parent's text are saved so the finally block can put
                // them back.
                RaltaLia.Windows.Forms.LVKnobBtn knob = Live.Form.GeneratorCtrlGraphicPanel.FirstKnobButton;
                float knobValue = knob.Value;
                string knobText = Act.Read(() => knob.Parent.Text);
                Act.Set("GeneratorCtrlType", FunctionType.PGenW1);
                try
                {
                    Act.Set("ControlMode", ControlModeEnum.Manual);
                    Assert.Equal(ControlModeEnum.Manual, Live.Device.GetTold("SetGeneratorCtrlControlMode"));
                    Assert.Equal(new[] { true, false, false }, Shown("FiringAngle", "MinFiringAngleLimit", "MaxFiringAngleLimit"));
                    Assert.True(Act.Read(() => knob.Visible));
                    // In Manual the knob shows the current FiringAngle, and setting the knob on
                    // the UI thread writes both the setting and the device.
                    Assert.Equal((float)angle, knob.Value);

                    Live.OnUi(() => { knob.Value = 100f; });
                    Assert.Equal(100f, Act.Get("FiringAngle"));
                    Assert.Equal(100f, Live.Device.GetTold("SetGeneratorCtrlFiringAngle"));

                    // Automatic swaps the visibility: the two limits appear while FiringAngle and
                    // the knob are hidden.
                    Act.Set("ControlMode", ControlModeEnum.Automatic);
                    Assert.Equal(new[] { false, true, true }, Shown("FiringAngle", "MinFiringAngleLimit", "MaxFiringAngleLimit"));
                    Assert.False(Act.Read(() => knob.Visible));
                }
                finally
                {
                    Act.Set("FiringAngle", angle);
                    Act.Set("ControlMode", mode);
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                    // SetValueNoEvent restores the knob without writing FiringAngle again, which
                    // the lines above have already restored.
                    Live.OnUi(() => { knob.SetValueNoEvent(knobValue); knob.Parent.Text = knobText; });
                }
            });
        }

        [Fact]
        public void LowRangesAskTheHostOnceAndStopAndLockStartStop()
        {
            program.Run(() =>
            {
                System.Windows.Forms.CheckBox button = Live.Form.GeneratorCtrlGraphicPanel.ButtonStartStop;
                // Host range requests made so far; only those after this count belong to this
                // test.
                int asked = Live.RangeSelections.Count;
                Live.Service.RangesLow = true;
                button.EnabledChanged += NoteOffUiChange;
                try
                {
                    // A new function with low ranges: the host is asked for its ranges (and sets them).
                    Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                    Live.WaitFor(() => Live.RangeSelections.Count > asked);
                    Assert.Equal(new[] { (int)LVEmsGlobal.RangeSelection.Range14 }, Live.RangeSelections.Skip(asked).ToArray());
                    // Start/Stop is clicked only once the button is enabled again.
                    Live.WaitFor(() => Act.Read(() => button.Enabled));
                    Act.Click("buttonStartStop");
                    Assert.True(Live.Device.PowerOn);

                    // Ranges low again, same function: stopped and locked, the host not asked again.
                    Live.Device.RangesLow = true;
                    Live.WaitFor(() => !Act.Read(() => button.Enabled));
                    Assert.False(Live.Device.PowerOn);
                    Assert.Equal(StartStopStatus.Stop, Act.Get("StartStop"));
                    Assert.True(Live.Settings["StartStop"].ReadOnly);
                    // The pause gives the range check time to ask the host again, so a count that
                    // stays at asked + 1 shows it asked only once.
                    Thread.Sleep(1500);
                    Assert.Equal(asked + 1, Live.RangeSelections.Count);
                    Assert.False(changedOffUi, "the range check changed the button off the UI thread");
                }
                finally
                {
                    button.EnabledChanged -= NoteOffUiChange;
                    Live.Service.RangesLow = false;
                    // Clearing RangesLow is expected to unlock the button and StartStop, and the
                    // resets below wait for both.
                    Live.WaitFor(() => Act.Read(() => button.Enabled) && !Live.Settings["StartStop"].ReadOnly);
                    Act.Set("StartStop", StartStopStatus.Stop);
                    Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
                }
            });
        }

        /// <summary>
        /// Only ever raised with |= in NoteOffUiChange, so a single change off the UI thread keeps
        /// it true.
        /// </summary>
        private static bool changedOffUi;

        private static void NoteOffUiChange(object sender, EventArgs e)
        {
            // InvokeRequired is true when the handler runs on a thread other than the one that
            // created the control.
            changedOffUi |= ((System.Windows.Forms.Control)sender).InvokeRequired;
        }

        private static bool[] Shown(params string[] settings)
        {
            // Each named setting's Visible flag, in the order given.
            return settings.Select(name => Live.Settings[name].Visible).ToArray();
        }
    }
}
