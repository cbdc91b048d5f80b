namespace PDFShared {
    public partial class SharedGlobalStrings {
        
        public static string Start {
            get {
                return ResourceManager.GetString(StringTable.Get(-839525093), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString(StringTable.Get(-839588608), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Sekunde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550047), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Sekunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550029), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Stunde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549710), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SekundenKurz {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550908), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Stunden {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549819), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SekundenMitKlammer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550895), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Stichwörter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549919), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Speicherort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550925), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string RegexMusterNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551343), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Registriert {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551311), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string RegistrierungErfolgreich {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551137), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string RegistrierungFehlgeschlagen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551136), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Regulär {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551202), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string RelativZumAnfang {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551216), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string RelativZumEnde {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551175), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Rss14 {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551036), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Sa {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551016), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string So {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550916), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Satzzeichen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550993), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Schliessen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550979), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchluesselwortImTextNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551092), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchluesselwortInBarcodesNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551069), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchluesselwortIstLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551914), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Schlüsselwörter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551878), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchlüsselwortIstInDenBarcodesDerSeiteNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551996), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchlüsselwortZumBestimmenDesDatenbereichsIstImTextDerSeiteNichtEnthalten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551798), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SchlüsselwortZumBestimmenDesDatenbereichsIstLeer {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551845), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SehrHoch {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551676), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SehrHochBisZu360GradSehrCPULastig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551659), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SehrHochCPULastig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551731), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Seiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550377), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Seitenanzahl {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550358), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenanzahlUngültig {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550345), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenAutomatischDrehen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550436), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenAutomatischGedreht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550402), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Seitenbereiche {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550241), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550230), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenEntfernt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550220), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenGeglättet {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550305), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenGlätten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550295), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenMitOhneSchlüsselwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550283), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenMitWenigerAlsXZeichenEntfernen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550124), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitennummerAngeben {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550199), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitennummerNichtErmittelt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550161), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Seitenposition {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550002), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Seitentext {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549991), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenVonBis {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549976), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeitenzahlGeradeUngerade {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549963), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Sekundärprofil {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550058), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteAusfüllen {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551688), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteAbgekürztMitPunkt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551723), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteEnthaelt {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551549), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteEnthaeltNicht {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551505), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteMitSchlüsselwort {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551498), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteMitSchlüsselwortBarcode {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551590), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SeiteMitSchlüsselwortText {
            get {
                return ResourceManager.GetString(StringTable.Get(-839551561), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SMIMESignierungAktivieren {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550948), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SMIMEDigitaleSignatur {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550856), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TabGlobaleVerarbeitungszeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549627), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TabLaufzeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549599), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TabProfilspezVerarbeitungszeiten {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549683), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string TabWartendeDateien {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549658), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StimmtMitRegexÜberein {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549745), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StimmtNichtMitRegexÜberein {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549741), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_RenderingStyle_Highlight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549083), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_DefaultText {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550673), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Custom {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550710), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Draft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550482), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_TopLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548936), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_TopCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548970), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_TopRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549028), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_MiddleLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549384), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_MiddleCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549415), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_MiddleRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549223), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_BottomLeft {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550806), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_BottomCenter {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550837), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_BottomRight {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550645), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_TopSecret {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548993), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Sold {
            get {
                return ResourceManager.GetString(StringTable.Get(-839548977), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Departmental {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550513), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Experimental {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550476), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Expired {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550573), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Final {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550537), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_ForComment {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549347), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_ForPublicRelease {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549314), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Confidential {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550613), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_NotApproved {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549191), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_NotForPublicRelease {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549287), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_AsIs {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550748), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_Approved {
            get {
                return ResourceManager.GetString(StringTable.Get(-839550783), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_RenderingStyle_Plain {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549160), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StampSettings_RenderingStyle_Bordered {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549263), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Standard {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549887), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string Standarddrucker {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549870), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string STARTTLSverwendenFallsVerfügbar {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549828), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StundenProcessingSchedule {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549801), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string StatischeListe {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549930), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
        
        public static string SupportAspx {
            get {
                return ResourceManager.GetString(StringTable.Get(-839549769), dje_zMYVJ7YENLVADE3Z_ejd);
            }
        }
    }
}
