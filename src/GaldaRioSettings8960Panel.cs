namespace RaltaLia.Instruments.GaldaRio
{
    /// <summary>
    /// Docked property grid on the 8960 settings (GaldaRioSettings8960), shown in the SCADA view.
    /// Its title is set by the module form.
    /// </summary>
    public class GaldaRioSettings8960Panel : GaldaRioSettingsPanel
    {
    }
}
