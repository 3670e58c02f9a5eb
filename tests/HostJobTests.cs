using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGlobal;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// The host's calls through GaldaRioFactory.rem.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class HostJobTests
    {
        private readonly ProgramFixture program;

        public HostJobTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Each column of GetTableSetting has its value at the same place in GetTableData.
        /// </summary>
        [Fact]
        public void DataTableColumnsAndValuesLineUp()
        {
            program.Run(() =>
            {
                // AVRSM is selected before GetTable because the test relies on the
                // FrequencyDifference column being in the table. If that column were absent,
                // FindIndex would return -1 and the indexing below would throw.
                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                string instrument, name;
                LVRecordSetting[] columns;
                LVRecordData[] values;
                Live.Host.GetTable(out instrument, out name, out columns, out values);
                // Columns are matched by display name, not by setting key, so the name is read
                // while AVRSM is still set.
                string frequencyDifference = Live.Settings["FrequencyDifference"].DisplayName;
                // ControlUnit is restored before any assertion, so a failure cannot leave AVRSM
                // set for later tests.
                Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);

                Assert.Equal("GaldaRio", instrument);
                Assert.Equal(Act.Text("LKEY_120"), name);
                // The column names are compared in order, so one index reaches the same setting in
                // both arrays.
                Assert.Equal(columns.Select(c => c.ColumnName), values.Select(v => v.ColumnName));
                int at = Array.FindIndex(columns, c => c.ColumnName == frequencyDifference);
                Assert.Equal("Hz", columns[at].Unit);
                Assert.Equal(0.2f, values[at].Value);
            });
        }

        /// <summary>
        /// The settings saved by the host (GetSettings) come back with SetSettings, with
        /// the window position.
        /// </summary>
        [Fact]
        public void SavedSettingsAreRestored()
        {
            program.Run(() =>
            {
                string[] names = { "GeneratorCtrlType", "NominalVoltage", "VoltageDroop", "ControlMode", "FiringAngle", "Kd" };
                // The values are captured in the order of names, so before[5] is Kd.
                object[] before = names.Select(Act.Get).ToArray();
                Point location = Live.OnUi(() => Live.Form.Location);
                // Save writes to a temporary file, which is deleted once Load has read it.
                string file = Path.GetTempFileName();
                Live.Host.Save(file);

                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                Act.Set("NominalVoltage", 220f);
                Act.Set("VoltageDroop", 7.5f);
                Act.Set("ControlMode", ControlModeEnum.Manual);
                Act.Set("FiringAngle", 90f);
                Act.Set("Kd", 33f);
                // The form is moved by 20 and 10 pixels, so getting the old location back shows
                // that Load restores the window position.
                Live.OnUi(() => { Live.Form.Location = new Point(location.X + 20, location.Y + 10); });

                Live.Host.Load(file);
                File.Delete(file);
                // The six values are polled rather than asserted at once, which allows them to
                // arrive after Load returns. They are compared in order against the captured
                // values.
                Live.WaitFor(() => before.SequenceEqual(names.Select(Act.Get)));
                Assert.Equal(location, Live.OnUi(() => Live.Form.Location));
                Assert.Equal((float)before[5], Act.Told("SetGeneratorCtrlKd"));
                // StartStop comes back as NONE rather than a saved state, so it is set to Stop to
                // leave the module in a known state.
                Assert.Equal(StartStopStatus.NONE, Act.Get("StartStop"));
                Act.Set("StartStop", StartStopStatus.Stop);
            });
        }

        /// <summary>
        /// Without the generator-control package no function type is offered; with it
        /// every type is, and AVRSM is chosen.
        /// </summary>
        [Fact]
        public void AvailablePackagesLimitTheFunctionTypes()
        {
            program.Run(() =>
            {
                // Neither package code here is the generator-control one, so no function type is
                // allowed and the type stays ControlUnit.
                Live.Host.AvailablePackages(1, 2);
                Assert.Empty(Live.Settings["GeneratorCtrlType"].AllowedEnumValues);
                Assert.Equal(FunctionType.ControlUnit, Act.Get("GeneratorCtrlType"));

                Live.Host.AvailablePackages(1, Module9063Packages.GeneratorCtrlPackageCode);
                // With the package, every FunctionType value is allowed in declaration order, and
                // AVRSM is both selected and told to the device.
                Assert.Equal(Enum.GetValues(typeof(FunctionType)).Cast<object>(), Live.Settings["GeneratorCtrlType"].AllowedEnumValues);
                Assert.Equal(FunctionType.AVRSM, Act.Get("GeneratorCtrlType"));
                Assert.Equal(FunctionType.AVRSM, Act.Told("SetGeneratorCtrlType"));

                // Setting the allowed values to null resets the list, and then ControlUnit is
                // restored.
                Live.OnUi(() => { Live.Settings["GeneratorCtrlType"].AllowedEnumValues = null; });
                Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
            });
        }

        /// <summary>
        /// The AC network sets the voltage and speed limits and defaults and resends both
        /// droops scaled for it.
        /// </summary>
        [Fact]
        public void AcNetworkSetsLimitsAndResendsDroops()
        {
            program.Run(() =>
            {
                string[] items = { "NominalVoltage", "GeneratorVoltageCommand", "SpeedCommand" };
                // Each item's Bottom, Up and Value are read together on the UI thread as a triple,
                // so they can be compared and later restored.
                Func<string, object[]> range = i => Live.OnUi(() => new[] { Live.Settings[i].Bottom, Live.Settings[i].Up, Live.Settings[i].Value });
                object[][] before = items.Select(range).ToArray();
                float voltageDroop = (float)Act.Get("VoltageDroop"), speedDroop = (float)Act.Get("SpeedDroop");

                Live.Host.SetACNetwork(ACNetwork.Net_50Hz);
                Assert.Equal(new object[] { 330f, 440f, 380f }, range("NominalVoltage"));
                Assert.Equal(1500f, Act.Get("SpeedCommand"));
                Assert.Equal(380f, Act.Told("SetGeneratorCtrlNominalVoltage"));
                // The voltage droop percentage of the nominal voltage is scaled by 32767/800. For
                // example, a droop of 5 gives 5 × 380 / 100 = 19 V, and 19 × 32767 / 800 ≈ 778.22.
                // The check is to 2 decimal places.
                Assert.Equal(voltageDroop * 380 / 100 * 32767 / 800, (float)Act.Told("SetGeneratorCtrlVoltageDroop"), 2);
                // The speed droop is a percentage of the speed command. For example, a droop of 4
                // at 1500 gives 60.
                Assert.Equal(speedDroop * 1500 / 100, (float)Act.Told("SetGeneratorCtrlSpeedDroop"), 3);

                // Net_50HzB sets the voltage command to 415, and the voltage droop is resent
                // scaled on 415 instead of 380.
                Live.Host.SetACNetwork(ACNetwork.Net_50HzB);
                Assert.Equal(415f, Act.Get("GeneratorVoltageCommand"));
                Assert.Equal(voltageDroop * 415 / 100 * 32767 / 800, (float)Act.Told("SetGeneratorCtrlVoltageDroop"), 2);

                // At Net_60Hz the voltage droop is scaled on 208 and the speed droop on 1800.
                Live.Host.SetACNetwork(ACNetwork.Net_60Hz);
                Assert.Equal(voltageDroop * 208 / 100 * 32767 / 800, (float)Act.Told("SetGeneratorCtrlVoltageDroop"), 2);
                Assert.Equal(speedDroop * 1800 / 100, (float)Act.Told("SetGeneratorCtrlSpeedDroop"), 3);
                // The captured limits and value of each of the three items are written back, so
                // later tests see the original ranges and defaults.
                Live.OnUi(() =>
                {
                    for (int i = 0; i < items.Length; i++)
                    {
                        Live.Settings[items[i]].Bottom = before[i][0];
                        Live.Settings[items[i]].Up = before[i][1];
                        Live.Settings[items[i]].Value = before[i][2];
                    }
                });
            });
        }

        /// <summary>
        /// The host's stop stops the generator control; reconnect stops it too and counts
        /// as a function change, so the range check asks the host for ranges again.
        /// </summary>
        [Fact]
        public void HostStopsAndReconnects()
        {
            program.Run(() =>
            {
                // locked reads whether StartStop is read-only; the range check sets this while it
                // is pending.
                Func<bool> locked = () => Live.OnUi(() => Live.Settings["StartStop"].ReadOnly);
                int asked = Live.RangeSelections.Count;
                // With RangesLow set, selecting AVRSM must raise exactly one RangeUpdateNeeded
                // (counted in Live.RangeSelections), and StartStop must then become editable
                // again.
                Live.Device.RangesLow = true;
                Act.Set("GeneratorCtrlType", FunctionType.AVRSM);
                Live.WaitFor(() => Live.RangeSelections.Count == asked + 1);
                Live.WaitFor(() => !locked());

                Act.Set("StartStop", StartStopStatus.Start);
                Assert.True(Live.Device.PowerOn);
                Live.Host.Stop();
                Assert.Equal(StartStopStatus.Stop, Act.Get("StartStop"));
                Assert.False(Live.Device.PowerOn);

                // Setting RangesLow again locks StartStop, but asks the host for nothing more
                // until Reconnect, which counts as a function change and raises the second
                // request.
                Live.Device.RangesLow = true;
                Live.WaitFor(locked);
                Assert.Equal(asked + 1, Live.RangeSelections.Count);
                Live.Host.Reconnect();
                Live.WaitFor(() => Live.RangeSelections.Count == asked + 2);
                Assert.Equal(StartStopStatus.Stop, Act.Get("StartStop"));
                Live.WaitFor(() => !locked());
                Act.Set("GeneratorCtrlType", FunctionType.ControlUnit);
            });
        }

        /// <summary>
        /// 8960 available or not (the switch to the SCADA view), DAI opened/closed,
        /// connection state set and read, language, AskData.
        /// </summary>
        [Fact]
        public void HostSetsTheModuleState()
        {
            program.Run(() =>
            {
                GaldaRioModuleForm form = Live.Form;
                Button showScada = Act.Find<Button>("buttonShowScadaView", form.DiagramPanel);
                // With 8960 unavailable the button is disabled, so clicking it must leave the form
                // out of the SCADA view.
                Live.Host.Set8960(false);
                Live.WaitFor(() => !Live.OnUi(() => showScada.Enabled));
                Act.Click("buttonShowScadaView", form.DiagramPanel);
                Assert.False(form.ScadaView);
                Live.Host.Set8960(true);
                Live.WaitFor(() => Live.OnUi(() => showScada.Enabled));

                // The private daiOpened field is read through reflection. The checks show that
                // SetDAIOpened(1) leaves it false, SetDAIOpened(0) sets it, and SetDAIClosed
                // clears it.
                Func<bool> daiOpened = () => (bool)typeof(GaldaRioSettings).GetField("daiOpened",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(Live.Settings);
                Live.Host.SetDAIOpened(1);
                Assert.False(daiOpened());
                Live.Host.SetDAIOpened(0);
                Assert.True(daiOpened());
                Live.Host.SetDAIClosed();
                Assert.False(daiOpened());

                // The status strip's second item carries the connection text.
                ToolStripItem state = ((StatusStrip)form.Controls.Find("statusStrip", false)[0]).Items[1];
                // A serial number other than the device's is ignored, so the text stays Connected.
                Live.Host.SetConnectionState("another", ConnectionState.Disconnected);
                Assert.Equal(Act.Text("StateConnected"), Live.OnUi(() => state.Text));
                Live.Host.SetConnectionState(Live.Device.SerialNumber, ConnectionState.Disconnected);
                Assert.Equal(ConnectionState.Disconnected, Live.Host.GetConnectionState());
                Assert.Equal(new object[] { Act.Text("StateUnconnected"), Color.Red },
                    Live.OnUi(() => new object[] { state.Text, state.ForeColor }));
                Live.Host.SetConnectionState(Live.Device.SerialNumber, ConnectionState.Connected);
                Assert.Equal(ConnectionState.Connected, Live.Host.GetConnectionState());
                Assert.Equal(Act.Text("StateConnected"), Live.OnUi(() => state.Text));

                object language = GaldaRio.GetApp().Settings[0].Value;
                string culture = Live.OnUi(() => CultureInfo.CurrentUICulture.Name), title = Live.OnUi(() => form.Text);
                // The title is cleared, so getting the old title back shows SetLanguage rewrote
                // it.
                Live.OnUi(() => { form.Text = ""; });
                Live.Host.SetLanguage("fr");
                Assert.Equal("fr", GaldaRio.GetApp().Settings[0].Value);
                Assert.Equal("fr", Live.OnUi(() => CultureInfo.CurrentUICulture.Name));
                Assert.Equal(title, Live.OnUi(() => form.Text));
                Live.Host.SetLanguage(culture);
                // The app's first setting is the language, as the "fr" check shows.
                // SetLanguage(culture) would leave the culture name in it, so the saved object is
                // written back afterwards.
                GaldaRio.GetApp().Settings[0].Value = language;

                int asked = 0;
                // The handler counts AskingData events from a single AskData call. It is removed
                // before the assertion so that it cannot count calls made by later tests.
                Action<LVInstrumentEventArgs> count = e => asked++;
                Live.Host.Events.AskingData += count;
                Live.Host.AskData();
                Live.Host.Events.AskingData -= count;
                Assert.Equal(1, asked);
            });
        }
    }
}
