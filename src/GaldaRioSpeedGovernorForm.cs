using System.Drawing;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Window with the speed governor picture: one for the infinite-bus function types, one for
    /// dead bus and paralleling.
    /// </summary>
    public class GaldaRioSpeedGovernorForm : GaldaRioAVRForm
    {
        #region Protected Methods
        protected override string TitleKey
        {
            get { return "FormSpeedGovernor"; }
        }

        protected override Bitmap SelectImage()
        {
            return GaldaRioViewHelper.ForGeneratorCtrlType(
                () => Images.HydroGen_Speed_Governor,
                () => Images.HydroGen_Speed_Governor_InfiniteBus,
                () => Images.HydroGen_Speed_Governor_InfiniteBus,
                () => Images.HydroGen_Speed_Governor);
        }
        #endregion
    }
}
