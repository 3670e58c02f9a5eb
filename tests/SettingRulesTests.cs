/*
 * Checks rules of the setting items through the running program: each firing-angle limit is
 * bounded by the other, assigning an unchanged StartStop value still reaches the device, and the
 * grid's function-type list follows AllowedEnumValues. Each test runs its body through the
 * fixture's Run and puts back in a finally block what it changed, because the xUnit collection
 * gives these classes one shared program whose state carries from test to test.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using RaltaLia.LVDacEms.LVEmsCommon;
using RaltaLia.LVDacEms.LVEmsCommon.LVEmsGeneratorCtrl;
using Xunit;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// The setting items' rules the jobs rest on: limits that follow other settings, the change
    /// event on every assignment, the enum values the grid offers.
    /// </summary>
    [Collection(ProgramCollection.Name)]
    public class SettingRulesTests
    {
        private readonly ProgramFixture program;

        public SettingRulesTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void TheFiringAngleLimitsBoundEachOther()
        {
            program.Run(() =>
            {
                object min = Act.Get("MinFiringAngleLimit"), max = Act.Get("MaxFiringAngleLimit");
                try
                {
                    // With the minimum at 60, the maximum's range is expected to be 60 to 120, so
                    // 50 is refused and the message names both bounds.
                    Act.Set("MinFiringAngleLimit", 60f);
                    Exception refused = Act.TrySet("MaxFiringAngleLimit", 50f);
                    Assert.IsType<ArgumentOutOfRangeException>(refused);
                    Assert.Matches(@"\b60\b.*\b120\b", refused.Message);

                    // With the maximum at 100, the minimum's range is expected to be 40 to 100,
                    // and the refused 110 must leave the limits at 60 and 100.
                    Act.Set("MaxFiringAngleLimit", 100f);
                    refused = Act.TrySet("MinFiringAngleLimit", 110f);
                    Assert.IsType<ArgumentOutOfRangeException>(refused);
                    Assert.Matches(@"\b40\b.*\b100\b", refused.Message);
                    Assert.Equal(new object[] { 60f, 100f }, new[] { Act.Get("MinFiringAngleLimit"), Act.Get("MaxFiringAngleLimit") });
                }
                finally
                {
                    // The maximum is restored first, so the old minimum is then checked against
                    // the old maximum rather than against 100.
                    Act.Set("MaxFiringAngleLimit", max);
                    Act.Set("MinFiringAngleLimit", min);
                }
            });
        }

        [Fact]
        public void AssigningTheSameValueIsSentAgain()
        {
            program.Run(() =>
            {
                // The program must already be stopped here, so the assignment below leaves the
                // value unchanged.
                Assert.Equal(StartStopStatus.Stop, Act.Get("StartStop"));
                int refreshes = Live.Device.RefreshCount;
                // Stop is written as power off and two refreshes, even when already stopped.
                Act.Set("StartStop", StartStopStatus.Stop);
                Assert.Equal(refreshes + 2, Live.Device.RefreshCount);
            });
        }

        [Fact]
        public void TheGridOffersOnlyTheAllowedFunctionTypes()
        {
            program.Run(() =>
            {
                object[] allowed = Live.Settings["GeneratorCtrlType"].AllowedEnumValues;
                try
                {
                    Live.Settings["GeneratorCtrlType"].AllowedEnumValues = new object[] { FunctionType.SG, FunctionType.OTF };
                    Assert.Equal(new object[] { FunctionType.SG, FunctionType.OTF }, Offered());

                    // Null lifts the restriction, so every FunctionType value is expected, in enum
                    // order.
                    Live.Settings["GeneratorCtrlType"].AllowedEnumValues = null;
                    Assert.Equal(Enum.GetValues(typeof(FunctionType)).Cast<object>(), Offered());
                }
                finally
                {
                    Live.Settings["GeneratorCtrlType"].AllowedEnumValues = allowed;
                }
            });
        }

        /// <summary>The function types the grid's list offers.</summary>
        private static object[] Offered()
        {
            // The grid row and its converter are read on the UI thread, and the row itself is
            // passed to GetStandardValues as the ITypeDescriptorContext.
            return Live.OnUi(() =>
            {
                GridItem row = Act.GridRow("GeneratorCtrlType");
                return row.PropertyDescriptor.Converter.GetStandardValues((ITypeDescriptorContext)row).Cast<object>().ToArray();
            });
        }
    }
}
