/*
 * Reuses the AVR picture window for the schematic: it keeps the base's hiding on user close and
 * its following of the function type, and only changes the picture set and drops the translated
 * title.
 */
using System.Drawing;
using RaltaLia.Instruments.GaldaRio.Resources.Translation;

namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Window with the SCADA schematic of the current function type. It has no translated title.
    /// </summary>
    public class GaldaRioSchematicForm : GaldaRioAVRForm
    {
        #region Constructor
        public GaldaRioSchematicForm()
        {
            this.Name = "GaldaRioSchematicForm";
            this.Text = "Schematic";
        }
        #endregion

        #region Protected Methods
        protected override string TitleKey
        {
            // With a null key OnTranslate skips the title, so the text set in the constructor
            // stays in every language.
            get { return null; }
        }

        protected override Bitmap SelectImage()
        {
            // The pictures are given in the same function-type order as in the AVR form and the
            // SCADA panel.
            return GaldaRioViewHelper.ForGeneratorCtrlType(
                () => Images.HydroGen_Scada_DeadBus_Schematic,
                () => Images.HydroGen_Scada_InfiniteBusBal_Schematic,
                () => Images.HydroGen_Scada_InfiniteBus_Schematic,
                () => Images.HydroGen_Scada_GenParalleling_Schematic);
        }
        #endregion
    }
}
