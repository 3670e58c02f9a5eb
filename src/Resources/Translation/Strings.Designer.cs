namespace RaltaLia.Instruments.GaldaRio.Resources.Translation {
    using System;
    
    
    /// <summary>
    ///   Classe de ressource fortement typée, destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acceleration.
        /// </summary>
        internal static string Acceleration {
            get {
                return ResourceManager.GetString("Acceleration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AVR.
        /// </summary>
        internal static string AutomaticVoltageRegulator {
            get {
                return ResourceManager.GetString("AutomaticVoltageRegulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps d&apos;exécution du disjoncteur (s).
        /// </summary>
        internal static string CBOperateTime {
            get {
                return ResourceManager.GetString("CBOperateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Control Mode.
        /// </summary>
        internal static string ControlMode {
            get {
                return ResourceManager.GetString("ControlMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dead bus voltage threshold (%).
        /// </summary>
        internal static string DeadBusVoltageThreshold {
            get {
                return ResourceManager.GetString("DeadBusVoltageThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps mort (s).
        /// </summary>
        internal static string DeadTime {
            get {
                return ResourceManager.GetString("DeadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Angle(°).
        /// </summary>
        internal static string FiringAngle {
            get {
                return ResourceManager.GetString("FiringAngle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régulateur de tension automatique.
        /// </summary>
        internal static string FormAVR {
            get {
                return ResourceManager.GetString("FormAVR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexions.
        /// </summary>
        internal static string FormConnections {
            get {
                return ResourceManager.GetString("FormConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régulateur de vitesse.
        /// </summary>
        internal static string FormSpeedGovernor {
            get {
                return ResourceManager.GetString("FormSpeedGovernor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à f=50 Hz (E3).
        /// </summary>
        internal static string Freq50 {
            get {
                return ResourceManager.GetString("Freq50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à f=60 Hz (E3).
        /// </summary>
        internal static string Freq60 {
            get {
                return ResourceManager.GetString("Freq60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frequency Difference.
        /// </summary>
        internal static string FrequencyDifference {
            get {
                return ResourceManager.GetString("FrequencyDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function selection.
        /// </summary>
        internal static string FunctionSelection {
            get {
                return ResourceManager.GetString("FunctionSelection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function settings.
        /// </summary>
        internal static string FunctionSettings {
            get {
                return ResourceManager.GetString("FunctionSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Function settings.
        /// </summary>
        internal static string FunctionSettings8960 {
            get {
                return ResourceManager.GetString("FunctionSettings8960", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Générateur Volt. Cmd.(%).
        /// </summary>
        internal static string GeneratorVoltageCommand {
            get {
                return ResourceManager.GetString("GeneratorVoltageCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Kd.
        /// </summary>
        internal static string Kd {
            get {
                return ResourceManager.GetString("Kd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gain Kp .
        /// </summary>
        internal static string Kp {
            get {
                return ResourceManager.GetString("Kp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CB.
        /// </summary>
        internal static string LedCB {
            get {
                return ResourceManager.GetString("LedCB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée temps mort.
        /// </summary>
        internal static string LedDeadTime {
            get {
                return ResourceManager.GetString("LedDeadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ediff.
        /// </summary>
        internal static string LedEDiff {
            get {
                return ResourceManager.GetString("LedEDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EMAX.
        /// </summary>
        internal static string LedEMax {
            get {
                return ResourceManager.GetString("LedEMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EMIN.
        /// </summary>
        internal static string LedEMin {
            get {
                return ResourceManager.GetString("LedEMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fdiff.
        /// </summary>
        internal static string LedFDiff {
            get {
                return ResourceManager.GetString("LedFDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Différence phase.
        /// </summary>
        internal static string LedPhaseDiff {
            get {
                return ResourceManager.GetString("LedPhaseDiff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Syncro.
        /// </summary>
        internal static string LedSync {
            get {
                return ResourceManager.GetString("LedSync", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Live bus voltage threshold (%).
        /// </summary>
        internal static string LiveBusVoltageThreshold {
            get {
                return ResourceManager.GetString("LiveBusVoltageThreshold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Gain Kp spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_101 {
            get {
                return ResourceManager.GetString("LKEY_101", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Gain Ki spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_102 {
            get {
                return ResourceManager.GetString("LKEY_102", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le temps mort spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_110 {
            get {
                return ResourceManager.GetString("LKEY_110", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le temps d&apos;exécution du disjoncteur spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_111 {
            get {
                return ResourceManager.GetString("LKEY_111", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : La tension du générateur spécifiée est hors de la plage.
        /// </summary>
        internal static string LKEY_112 {
            get {
                return ResourceManager.GetString("LKEY_112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : L&apos;angle maximum de déclenchement spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_113 {
            get {
                return ResourceManager.GetString("LKEY_113", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le seuil de tension de bus mort spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_114 {
            get {
                return ResourceManager.GetString("LKEY_114", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : L&apos;angle minimum de déclenchement spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_115 {
            get {
                return ResourceManager.GetString("LKEY_115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le seuil de tension de bus vivant spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_116 {
            get {
                return ResourceManager.GetString("LKEY_116", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le cas de chargement spécifié est en dehors de la plage.
        /// </summary>
        internal static string LKEY_117 {
            get {
                return ResourceManager.GetString("LKEY_117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le gain Kd spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_118 {
            get {
                return ResourceManager.GetString("LKEY_118", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le pourcentage de baisse de vitesse spécifié est hors de la plage.
        /// </summary>
        internal static string LKEY_119 {
            get {
                return ResourceManager.GetString("LKEY_119", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : La commande de vitesse spécifiée est hors de plage.
        /// </summary>
        internal static string LKEY_120 {
            get {
                return ResourceManager.GetString("LKEY_120", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le type de turbine spécifié est hors de la plage de valeurs valides.	Type de turbine reçu : {0} 
        /// </summary>
        internal static string LKEY_123 {
            get {
                return ResourceManager.GetString("LKEY_123", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : Le pourcentage du nominal de vitesse maximum des pales spécifié {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} 
        /// </summary>
        internal static string LKEY_126 {
            get {
                return ResourceManager.GetString("LKEY_126", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : La commande de tension spécifiée {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} 
        /// </summary>
        internal static string LKEY_127 {
            get {
                return ResourceManager.GetString("LKEY_127", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : le ratio d&apos;accélérafion spécifié {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} 
        /// </summary>
        internal static string LKEY_128 {
            get {
                return ResourceManager.GetString("LKEY_128", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : la constante de temps d&apos;inertie spécifiée {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} 
        /// </summary>
        internal static string LKEY_129 {
            get {
                return ResourceManager.GetString("LKEY_129", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : le gain d&apos;inertie spécifié {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} 
        /// </summary>
        internal static string LKEY_130 {
            get {
                return ResourceManager.GetString("LKEY_130", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : la consigne de l&apos;ouverture des pales spécifié {0} est hors de la plage de valeurs valides.	Plage valides : {1} - {2} (3)
        /// </summary>
        internal static string LKEY_131 {
            get {
                return ResourceManager.GetString("LKEY_131", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Max Firing Angle Limit (%).
        /// </summary>
        internal static string MaxFiringAngleLimit {
            get {
                return ResourceManager.GetString("MaxFiringAngleLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lire Continue.
        /// </summary>
        internal static string MenuContinuousRefresh {
            get {
                return ResourceManager.GetString("MenuContinuousRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Action.
        /// </summary>
        internal static string MenuRefresh {
            get {
                return ResourceManager.GetString("MenuRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à +.
        /// </summary>
        internal static string MenuZoomIn {
            get {
                return ResourceManager.GetString("MenuZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à -.
        /// </summary>
        internal static string MenuZoomOut {
            get {
                return ResourceManager.GetString("MenuZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur mesurée du courant.
        /// </summary>
        internal static string MeterCurrentDesc {
            get {
                return ResourceManager.GetString("MeterCurrentDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à la valeur mesurée de l&apos;angle de l&apos;allumage.
        /// </summary>
        internal static string MeterFiringAngleDesc {
            get {
                return ResourceManager.GetString("MeterFiringAngleDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à la valeur mesurée de la fréquence.
        /// </summary>
        internal static string MeterFrequencyDesc {
            get {
                return ResourceManager.GetString("MeterFrequencyDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Active power (F).
        /// </summary>
        internal static string MeterPowerPDesc {
            get {
                return ResourceManager.GetString("MeterPowerPDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reactive power (E).
        /// </summary>
        internal static string MeterPowerQDesc {
            get {
                return ResourceManager.GetString("MeterPowerQDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures.
        /// </summary>
        internal static string Meters {
            get {
                return ResourceManager.GetString("Meters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur mesurée de la tension.
        /// </summary>
        internal static string MeterVoltageDesc {
            get {
                return ResourceManager.GetString("MeterVoltageDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Min Firing Angle Limit (°).
        /// </summary>
        internal static string MinFiringAngleLimit {
            get {
                return ResourceManager.GetString("MinFiringAngleLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moteur (Q1).
        /// </summary>
        internal static string ModeQ1 {
            get {
                return ResourceManager.GetString("ModeQ1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Génératrice (Q2).
        /// </summary>
        internal static string ModeQ2 {
            get {
                return ResourceManager.GetString("ModeQ2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gen. Synchrone(Q4).
        /// </summary>
        internal static string ModeQ4 {
            get {
                return ResourceManager.GetString("ModeQ4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchro Motor (Q5).
        /// </summary>
        internal static string ModeQ5 {
            get {
                return ResourceManager.GetString("ModeQ5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Turbine (Q7).
        /// </summary>
        internal static string ModeQ7 {
            get {
                return ResourceManager.GetString("ModeQ7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tension nominale (V).
        /// </summary>
        internal static string NominalVoltage {
            get {
                return ResourceManager.GetString("NominalVoltage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phase Difference.
        /// </summary>
        internal static string PhaseDifference {
            get {
                return ResourceManager.GetString("PhaseDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisé lors d&apos;un changement de plage.
        /// </summary>
        internal static string RangeChangingOption {
            get {
                return ResourceManager.GetString("RangeChangingOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sortie relai.
        /// </summary>
        internal static string RelayOutput {
            get {
                return ResourceManager.GetString("RelayOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EMS-GENCA2-.
        /// </summary>
        internal static string SerialNumberPrefix {
            get {
                return ResourceManager.GetString("SerialNumberPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inertial Timeconstant: 1.0 - 10.0.
        /// </summary>
        internal static string SettingHtInertiaDesc {
            get {
                return ResourceManager.GetString("SettingHtInertiaDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inertial Timeconstant: 1.0 - 10.0.
        /// </summary>
        internal static string SettingHtInertiaLbDesc {
            get {
                return ResourceManager.GetString("SettingHtInertiaLbDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inertial Timeconstant.
        /// </summary>
        internal static string SettingHtInertiaLbName {
            get {
                return ResourceManager.GetString("SettingHtInertiaLbName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Inertial Time-Constant.
        /// </summary>
        internal static string SettingHtInertiaName {
            get {
                return ResourceManager.GetString("SettingHtInertiaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Select the type of turbine:
        ////0 = Nonlinear steam turbine; 
        ///1 = Linear turbine (Model 8961);
        ///2 = Nonlinear water turbine (Model 8960).
        /// </summary>
        internal static string SettingHtTurbineTypeDesc {
            get {
                return ResourceManager.GetString("SettingHtTurbineTypeDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Turbine Type.
        /// </summary>
        internal static string SettingHtTurbineTypeName {
            get {
                return ResourceManager.GetString("SettingHtTurbineTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Percentage of rated maximum vane speed:10.0 - 500.0 %.
        /// </summary>
        internal static string SettingHtVaneSpeedMaxDesc {
            get {
                return ResourceManager.GetString("SettingHtVaneSpeedMaxDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Maximum Vane Speed (%).
        /// </summary>
        internal static string SettingHtVaneSpeedMaxName {
            get {
                return ResourceManager.GetString("SettingHtVaneSpeedMaxName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Settings (8960).
        /// </summary>
        internal static string Settings8960Title {
            get {
                return ResourceManager.GetString("Settings8960Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show am.
        /// </summary>
        internal static string ShowAVR {
            get {
                return ResourceManager.GetString("ShowAVR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Conn.
        /// </summary>
        internal static string ShowConnections {
            get {
                return ResourceManager.GetString("ShowConnections", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Nor.
        /// </summary>
        internal static string ShowNormalView {
            get {
                return ResourceManager.GetString("ShowNormalView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show USR.
        /// </summary>
        internal static string ShowScadaView {
            get {
                return ResourceManager.GetString("ShowScadaView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sch.
        /// </summary>
        internal static string ShowSchematic {
            get {
                return ResourceManager.GetString("ShowSchematic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Show Spd.
        /// </summary>
        internal static string ShowSpeedGovernor {
            get {
                return ResourceManager.GetString("ShowSpeedGovernor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cmd. vitesse (Hz).
        /// </summary>
        internal static string SpeedCommand {
            get {
                return ResourceManager.GetString("SpeedCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglage (%).
        /// </summary>
        internal static string SpeedDroop {
            get {
                return ResourceManager.GetString("SpeedDroop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Régulateur de vitesse.
        /// </summary>
        internal static string SpeedGovernor {
            get {
                return ResourceManager.GetString("SpeedGovernor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarrer/Arrêter.
        /// </summary>
        internal static string StartStop {
            get {
                return ResourceManager.GetString("StartStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle de turbine.
        /// </summary>
        internal static string StartStop8960 {
            get {
                return ResourceManager.GetString("StartStop8960", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarrer/Arrêter.
        /// </summary>
        internal static string StartStop9063 {
            get {
                return ResourceManager.GetString("StartStop9063", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté.
        /// </summary>
        internal static string StateConnected {
            get {
                return ResourceManager.GetString("StateConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnecté.
        /// </summary>
        internal static string StateUnconnected {
            get {
                return ResourceManager.GetString("StateUnconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LEDs d&apos;état.
        /// </summary>
        internal static string StatusIndicators {
            get {
                return ResourceManager.GetString("StatusIndicators", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Smchro Relay.
        /// </summary>
        internal static string SynchroCheckRelay {
            get {
                return ResourceManager.GetString("SynchroCheckRelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres du bus inerte.
        /// </summary>
        internal static string TitleGeneratorCtrlHydropowerDeadBus {
            get {
                return ResourceManager.GetString("TitleGeneratorCtrlHydropowerDeadBus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de paralléliser.
        /// </summary>
        internal static string TitleGeneratorCtrlHydropowerGenParalleling {
            get {
                return ResourceManager.GetString("TitleGeneratorCtrlHydropowerGenParalleling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de bus infini.
        /// </summary>
        internal static string TitleGeneratorCtrlHydropowerInfiniteBus {
            get {
                return ResourceManager.GetString("TitleGeneratorCtrlHydropowerInfiniteBus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Balanced Load Infinite Bus Settings.
        /// </summary>
        internal static string TitleGeneratorCtrlHydropowerInfiniteBusBal {
            get {
                return ResourceManager.GetString("TitleGeneratorCtrlHydropowerInfiniteBusBal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voltage Difference.
        /// </summary>
        internal static string VoltageDifference {
            get {
                return ResourceManager.GetString("VoltageDifference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglage Voltage (%).
        /// </summary>
        internal static string VoltageDroop {
            get {
                return ResourceManager.GetString("VoltageDroop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ki.
        /// </summary>
        internal static string VoltageKi {
            get {
                return ResourceManager.GetString("VoltageKi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Kp.
        /// </summary>
        internal static string VoltageKp {
            get {
                return ResourceManager.GetString("VoltageKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les valeurs des plages spécifiées pour E1H, E2H, E3H, E4H, I1L, I3L, I4L. Assurez-vous que &apos;E1H &lt; E2H &lt; E3H &lt; E4H&apos; et &apos;I1L &gt; I3L &gt; I4L&apos;.
        /// </summary>
        internal static string WarningRangeE1HE2HE3HE4HI1LI3LI4L {
            get {
                return ResourceManager.GetString("WarningRangeE1HE2HE3HE4HI1LI3LI4L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les valeurs des plages spécifiées pour E1H, E3H, E4H, I3L, I4L. Assurez-vous que &apos;E1H &lt; E3H &lt; E4H&apos; et &apos;I3L &gt; I4L&apos;.
        /// </summary>
        internal static string WarningRangeE1HE3HE4HI3LI4L {
            get {
                return ResourceManager.GetString("WarningRangeE1HE3HE4HI3LI4L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les valeurs des plages spécifiées pour E2H, E3H, E4H, I3L, I4L. Assurez-vous que &apos;E2H &lt; E3H &lt; E4H&apos; et &apos;I3L &gt; I4L&apos;.
        /// </summary>
        internal static string WarningRangeE2HE3HE4HI3LI4L {
            get {
                return ResourceManager.GetString("WarningRangeE2HE3HE4HI3LI4L", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les valeurs des plages spécifiées pour E3H, E4H, I3L, I4L. Assurez-vous que &apos;E3H &lt; E4H&apos; et &apos;I3L &gt; I4L&apos;.
        /// </summary>
        internal static string WarningRangeE3HE4HI3LI4L {
            get {
                return ResourceManager.GetString("WarningRangeE3HE4HI3LI4L", resourceCulture);
            }
        }
    }
}
