namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string Start {
            get {
                return ResourceManager.GetString(StringTable.Get(-839525093), resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString(StringTable.Get(-839588608), resourceCulture);
            }
        }
        
        public static string Sekunde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550047), resourceCulture);
            }
        }
        
        public static string Sekunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550029), resourceCulture);
            }
        }
        
        public static string Stunde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549710), resourceCulture);
            }
        }
        
        public static string SekundenKurz {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550908), resourceCulture);
            }
        }
        
        public static string Stunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549819), resourceCulture);
            }
        }
        
        public static string SekundenMitKlammer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550895), resourceCulture);
            }
        }
        
        public static string Stichwörter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549919), resourceCulture);
            }
        }
        
        public static string Speicherort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550925), resourceCulture);
            }
        }
        
        public static string RegexMusterNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551343), resourceCulture);
            }
        }
        
        public static string Registriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551311), resourceCulture);
            }
        }
        
        public static string RegistrierungErfolgreich {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551137), resourceCulture);
            }
        }
        
        public static string RegistrierungFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551136), resourceCulture);
            }
        }
        
        public static string Regulär {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551202), resourceCulture);
            }
        }
        
        public static string RelativZumAnfang {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551216), resourceCulture);
            }
        }
        
        public static string RelativZumEnde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551175), resourceCulture);
            }
        }
        
        public static string Rss14 {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551036), resourceCulture);
            }
        }
        
        public static string Sa {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551016), resourceCulture);
            }
        }
        
        public static string So {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550916), resourceCulture);
            }
        }
        
        public static string Satzzeichen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550993), resourceCulture);
            }
        }
        
        public static string Schliessen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550979), resourceCulture);
            }
        }
        
        public static string SchluesselwortImTextNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551092), resourceCulture);
            }
        }
        
        public static string SchluesselwortInBarcodesNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551069), resourceCulture);
            }
        }
        
        public static string SchluesselwortIstLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551914), resourceCulture);
            }
        }
        
        public static string Schlüsselwörter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551878), resourceCulture);
            }
        }
        
        public static string SchlüsselwortIstInDenBarcodesDerSeiteNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551996), resourceCulture);
            }
        }
        
        public static string SchlüsselwortZumBestimmenDesDatenbereichsIstImTextDerSeiteNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551798), resourceCulture);
            }
        }
        
        public static string SchlüsselwortZumBestimmenDesDatenbereichsIstLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551845), resourceCulture);
            }
        }
        
        public static string SehrHoch {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551676), resourceCulture);
            }
        }
        
        public static string SehrHochBisZu360GradSehrCPULastig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551659), resourceCulture);
            }
        }
        
        public static string SehrHochCPULastig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551731), resourceCulture);
            }
        }
        
        public static string Seiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550377), resourceCulture);
            }
        }
        
        public static string Seitenanzahl {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550358), resourceCulture);
            }
        }
        
        public static string SeitenanzahlUngültig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550345), resourceCulture);
            }
        }
        
        public static string SeitenAutomatischDrehen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550436), resourceCulture);
            }
        }
        
        public static string SeitenAutomatischGedreht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550402), resourceCulture);
            }
        }
        
        public static string Seitenbereiche {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550241), resourceCulture);
            }
        }
        
        public static string SeitenEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550230), resourceCulture);
            }
        }
        
        public static string SeitenEntfernt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550220), resourceCulture);
            }
        }
        
        public static string SeitenGeglättet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550305), resourceCulture);
            }
        }
        
        public static string SeitenGlätten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550295), resourceCulture);
            }
        }
        
        public static string SeitenMitOhneSchlüsselwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550283), resourceCulture);
            }
        }
        
        public static string SeitenMitWenigerAlsXZeichenEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550124), resourceCulture);
            }
        }
        
        public static string SeitennummerAngeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550199), resourceCulture);
            }
        }
        
        public static string SeitennummerNichtErmittelt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550161), resourceCulture);
            }
        }
        
        public static string Seitenposition {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550002), resourceCulture);
            }
        }
        
        public static string Seitentext {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549991), resourceCulture);
            }
        }
        
        public static string SeitenVonBis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549976), resourceCulture);
            }
        }
        
        public static string SeitenzahlGeradeUngerade {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549963), resourceCulture);
            }
        }
        
        public static string Sekundärprofil {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550058), resourceCulture);
            }
        }
        
        public static string SeiteAusfüllen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551688), resourceCulture);
            }
        }
        
        public static string SeiteAbgekürztMitPunkt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551723), resourceCulture);
            }
        }
        
        public static string SeiteEnthaelt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551549), resourceCulture);
            }
        }
        
        public static string SeiteEnthaeltNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551505), resourceCulture);
            }
        }
        
        public static string SeiteMitSchlüsselwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551498), resourceCulture);
            }
        }
        
        public static string SeiteMitSchlüsselwortBarcode {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551590), resourceCulture);
            }
        }
        
        public static string SeiteMitSchlüsselwortText {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551561), resourceCulture);
            }
        }
        
        public static string SMIMESignierungAktivieren {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550948), resourceCulture);
            }
        }
        
        public static string SMIMEDigitaleSignatur {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550856), resourceCulture);
            }
        }
        
        public static string TabGlobaleVerarbeitungszeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549627), resourceCulture);
            }
        }
        
        public static string TabLaufzeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549599), resourceCulture);
            }
        }
        
        public static string TabProfilspezVerarbeitungszeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549683), resourceCulture);
            }
        }
        
        public static string TabWartendeDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549658), resourceCulture);
            }
        }
        
        public static string StimmtMitRegexÜberein {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549745), resourceCulture);
            }
        }
        
        public static string StimmtNichtMitRegexÜberein {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549741), resourceCulture);
            }
        }
        
        public static string StampSettings_RenderingStyle_Highlight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549083), resourceCulture);
            }
        }
        
        public static string StampSettings_DefaultText {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550673), resourceCulture);
            }
        }
        
        public static string StampSettings_Custom {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550710), resourceCulture);
            }
        }
        
        public static string StampSettings_Draft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550482), resourceCulture);
            }
        }
        
        public static string StampSettings_TopLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548936), resourceCulture);
            }
        }
        
        public static string StampSettings_TopCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548970), resourceCulture);
            }
        }
        
        public static string StampSettings_TopRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549028), resourceCulture);
            }
        }
        
        public static string StampSettings_MiddleLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549384), resourceCulture);
            }
        }
        
        public static string StampSettings_MiddleCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549415), resourceCulture);
            }
        }
        
        public static string StampSettings_MiddleRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549223), resourceCulture);
            }
        }
        
        public static string StampSettings_BottomLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550806), resourceCulture);
            }
        }
        
        public static string StampSettings_BottomCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550837), resourceCulture);
            }
        }
        
        public static string StampSettings_BottomRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550645), resourceCulture);
            }
        }
        
        public static string StampSettings_TopSecret {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548993), resourceCulture);
            }
        }
        
        public static string StampSettings_Sold {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548977), resourceCulture);
            }
        }
        
        public static string StampSettings_Departmental {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550513), resourceCulture);
            }
        }
        
        public static string StampSettings_Experimental {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550476), resourceCulture);
            }
        }
        
        public static string StampSettings_Expired {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550573), resourceCulture);
            }
        }
        
        public static string StampSettings_Final {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550537), resourceCulture);
            }
        }
        
        public static string StampSettings_ForComment {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549347), resourceCulture);
            }
        }
        
        public static string StampSettings_ForPublicRelease {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549314), resourceCulture);
            }
        }
        
        public static string StampSettings_Confidential {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550613), resourceCulture);
            }
        }
        
        public static string StampSettings_NotApproved {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549191), resourceCulture);
            }
        }
        
        public static string StampSettings_NotForPublicRelease {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549287), resourceCulture);
            }
        }
        
        public static string StampSettings_AsIs {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550748), resourceCulture);
            }
        }
        
        public static string StampSettings_Approved {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550783), resourceCulture);
            }
        }
        
        public static string StampSettings_RenderingStyle_Plain {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549160), resourceCulture);
            }
        }
        
        public static string StampSettings_RenderingStyle_Bordered {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549263), resourceCulture);
            }
        }
        
        public static string Standard {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549887), resourceCulture);
            }
        }
        
        public static string Standarddrucker {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549870), resourceCulture);
            }
        }
        
        public static string STARTTLSverwendenFallsVerfügbar {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549828), resourceCulture);
            }
        }
        
        public static string StundenProcessingSchedule {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549801), resourceCulture);
            }
        }
        
        public static string StatischeListe {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549930), resourceCulture);
            }
        }
        
        public static string SupportAspx {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549769), resourceCulture);
            }
        }
    }
}
