namespace ISIM.Properties.Strings {
    /// <summary>
    ///   Třída prostředků se specifickým typem pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována aplikací StronglyTypedResourceBuilder
    // class prostřednictvím nástroje jako je ResGen nebo Visual Studio.
    // Chcete-li přidat nebo odebrat člena, upravte soubor .ResX a potom znovu aplikujte nástroj ResGen
    // s přepínačem /str nebo aktualizujte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class cs_CZ {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal cs_CZ() {
        }
        
        /// <summary>
        ///   Vrací třídu ResourceManager uloženou v mezipaměti používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((object.ReferenceEquals(resourceMan, null))) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ISIM.Properties.Strings.cs-CZ", typeof(cs_CZ).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředků se specifickým typem.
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
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;ISIM - open source messenger&quot;.
        /// </summary>
        internal static string aboutISIM {
            get {
                return ResourceManager.GetString("aboutISIM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;ISIM - not just next instant messenger&quot;.
        /// </summary>
        internal static string aboutISIMDescription {
            get {
                return ResourceManager.GetString("aboutISIMDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Přijmout&quot;.
        /// </summary>
        internal static string accept {
            get {
                return ResourceManager.GetString("accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;byl přidán&quot;.
        /// </summary>
        internal static string addedConsumer {
            get {
                return ResourceManager.GetString("addedConsumer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;přidat do&quot;.
        /// </summary>
        internal static string addToConference {
            get {
                return ResourceManager.GetString("addToConference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;{0} již má {1} v seznamu spojů&quot;.
        /// </summary>
        internal static string alreadyInContactList {
            get {
                return ResourceManager.GetString("alreadyInContactList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;{0} chce přidat do svého seznamu spojů, přijímáte požadavek?&quot;.
        /// </summary>
        internal static string authRequest {
            get {
                return ResourceManager.GetString("authRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Request sending failed!&quot;.
        /// </summary>
        internal static string authRequestSendingFailed {
            get {
                return ResourceManager.GetString("authRequestSendingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zaslat žádost na &quot;.
        /// </summary>
        internal static string authRequestWasSent {
            get {
                return ResourceManager.GetString("authRequestWasSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;se vrátí do svého AFK/DND stavu! Neuvidíte zprávu.&quot;.
        /// </summary>
        internal static string autoRespondOnAFKorDND {
            get {
                return ResourceManager.GetString("autoRespondOnAFKorDND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Důvod&quot;.
        /// </summary>
        internal static string awayReason {
            get {
                return ResourceManager.GetString("awayReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zadejte důvod:&quot;.
        /// </summary>
        internal static string awayReasonMessage {
            get {
                return ResourceManager.GetString("awayReasonMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Dostupný&quot;.
        /// </summary>
        internal static string back {
            get {
                return ResourceManager.GetString("back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Blokovat&quot;.
        /// </summary>
        internal static string block {
            get {
                return ResourceManager.GetString("block", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Blokovat komunikaci {0} s vámi?&quot;.
        /// </summary>
        internal static string blockContact {
            get {
                return ResourceManager.GetString("blockContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zablokovaný&quot;.
        /// </summary>
        internal static string blocked {
            get {
                return ResourceManager.GetString("blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Tento projekt potřebuje vaší pomoc! Můžete posílat bug reporty autorovi když nedokážete opravit chybu v aplikaci nebo můžete udělat několik oprav v tom zdrojovém kódu které my jiste...&quot;.
        /// </summary>
        internal static string bugQuestion1 {
            get {
                return ResourceManager.GetString("bugQuestion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Prosím, pomozte nám vylepšit tuto aplikaci. Tady ji další dvě tlačitka pro vás: Hlásit chybu (tlačítko pro vytvoření hlášení o chybě a je zapotřebí SMTP server) a Navrhnout vylepšení (tlačítko pro...&quot;.
        /// </summary>
        internal static string bugQuestion2 {
            get {
                return ResourceManager.GetString("bugQuestion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Je mi líto, ale autor nemá dostatek času na vaše hlášení a v blízké budoucnosti se kvůli vašim hlášením nepořídí SMTP server. :(&quot;.
        /// </summary>
        internal static string bugQuestion3 {
            get {
                return ResourceManager.GetString("bugQuestion3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Můžete bug reporty posílat na &quot;.
        /// </summary>
        internal static string bugReportQuestion1 {
            get {
                return ResourceManager.GetString("bugReportQuestion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zavolat&quot;.
        /// </summary>
        internal static string call {
            get {
                return ResourceManager.GetString("call", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;přijat&quot;.
        /// </summary>
        internal static string callAccepted {
            get {
                return ResourceManager.GetString("callAccepted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;ukončeno&quot;.
        /// </summary>
        internal static string callEnded {
            get {
                return ResourceManager.GetString("callEnded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zrušit&quot;.
        /// </summary>
        internal static string cancel {
            get {
                return ResourceManager.GetString("cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Změnit&quot;.
        /// </summary>
        internal static string change {
            get {
                return ResourceManager.GetString("change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Změnit...&quot;.
        /// </summary>
        internal static string changeFont {
            get {
                return ResourceManager.GetString("changeFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hledat aktualizace&quot;.
        /// </summary>
        internal static string checkForUpdates {
            get {
                return ResourceManager.GetString("checkForUpdates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zkontrolujte vaše připojení k Internetu a přihlaste se k serveru ISIM nebo kontaktujte administrátor tohoto messenger serveru.&quot;.
        /// </summary>
        internal static string checkLoginAndInternetConnection {
            get {
                return ResourceManager.GetString("checkLoginAndInternetConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Klient&quot;.
        /// </summary>
        internal static string client {
            get {
                return ResourceManager.GetString("client", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zavřít&quot;.
        /// </summary>
        internal static string close {
            get {
                return ResourceManager.GetString("close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Konferenční mistnost inicializována&quot;.
        /// </summary>
        internal static string conferenceSpawned {
            get {
                return ResourceManager.GetString("conferenceSpawned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Spojení selhalo!&quot;.
        /// </summary>
        internal static string connectionFailed {
            get {
                return ResourceManager.GetString("connectionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;připojení&quot;.
        /// </summary>
        internal static string connectMe {
            get {
                return ResourceManager.GetString("connectMe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;&quot;{0}&quot; nyní dostupný!&quot;.
        /// </summary>
        internal static string contactIsAvailable {
            get {
                return ResourceManager.GetString("contactIsAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nemůžete přidat tento kontakt! Nejdříve jej zaį̈zo...&quot;.
        /// </summary>
        internal static string contactIsBlockedUnblockFirst {
            get {
                return ResourceManager.GetString("contactIsBlockedUnblockFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Adresář&quot;.
        /// </summary>
        internal static string directory {
            get {
                return ResourceManager.GetString("directory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nezobrazovat konverzační okno při příchozí zprávě&quot;.
        /// </summary>
        internal static string dontActivateChatWindow {
            get {
                return ResourceManager.GetString("dontActivateChatWindow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Do you want to add yourself to contact list. What for?&quot;.
        /// </summary>
        internal static string doYouReallyWantAddYourself {
            get {
                return ResourceManager.GetString("doYouReallyWantAddYourself", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Emotikony&quot;.
        /// </summary>
        internal static string emoticons {
            get {
                return ResourceManager.GetString("emoticons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Ukončit hovor&quot;.
        /// </summary>
        internal static string endCall {
            get {
                return ResourceManager.GetString("endCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zadejte nové jméno pro kontakt {0}:&quot;.
        /// </summary>
        internal static string enterContactNewName {
            get {
                return ResourceManager.GetString("enterContactNewName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zadejte důvod (odešle se s vaším žádostí o přičtení ke kontaktu):&quot;.
        /// </summary>
        internal static string enterReason {
            get {
                return ResourceManager.GetString("enterReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Chyba&quot;.
        /// </summary>
        internal static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Ukončit&quot;.
        /// </summary>
        internal static string exit {
            get {
                return ResourceManager.GetString("exit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Oblíbené&quot;.
        /// </summary>
        internal static string favourite {
            get {
                return ResourceManager.GetString("favourite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odesílání souborů selhalo!&quot;.
        /// </summary>
        internal static string filesSendFailed {
            get {
                return ResourceManager.GetString("filesSendFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Přenos souboru zrušen vámi nebo {0}&quot;.
        /// </summary>
        internal static string filesTransferCanceled {
            get {
                return ResourceManager.GetString("filesTransferCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hotovo&quot;.
        /// </summary>
        internal static string finish {
            get {
                return ResourceManager.GetString("finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;pro&quot;.
        /// </summary>
        internal static string forPrep {
            get {
                return ResourceManager.GetString("forPrep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;od&quot;.
        /// </summary>
        internal static string from {
            get {
                return ResourceManager.GetString("from", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Plné jméno&quot;.
        /// </summary>
        internal static string fullName {
            get {
                return ResourceManager.GetString("fullName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Dobrý den, &quot;.
        /// </summary>
        internal static string goodDay {
            get {
                return ResourceManager.GetString("goodDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Ahoj,&quot;.
        /// </summary>
        internal static string hello {
            get {
                return ResourceManager.GetString("hello", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nápověda&quot;.
        /// </summary>
        internal static string help {
            get {
                return ResourceManager.GetString("help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Historie&quot;.
        /// </summary>
        internal static string history {
            get {
                return ResourceManager.GetString("history", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Je mi líto, ale &quot;.
        /// </summary>
        internal static string iAmSorryBut {
            get {
                return ResourceManager.GetString("iAmSorryBut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Příchozí hovor od &quot;{0}&quot;.&quot;.
        /// </summary>
        internal static string incommingCall {
            get {
                return ResourceManager.GetString("incommingCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Příchozí soubory&quot;.
        /// </summary>
        internal static string incommingFiles {
            get {
                return ResourceManager.GetString("incommingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;je ve stavu Nejsem U Počítače! Váš stav bude brzy změněn.&quot;.
        /// </summary>
        internal static string isAFK {
            get {
                return ResourceManager.GetString("isAFK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;je ve stavu Nemám Čas! Váš stav bude brzy změněn.&quot;.
        /// </summary>
        internal static string isDND {
            get {
                return ResourceManager.GetString("isDND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Opustit&quot;.
        /// </summary>
        internal static string leaveConference {
            get {
                return ResourceManager.GetString("leaveConference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hlavní&quot;.
        /// </summary>
        internal static string main {
            get {
                return ResourceManager.GetString("main", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Já&quot;.
        /// </summary>
        internal static string me {
            get {
                return ResourceManager.GetString("me", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zpráva&quot;.
        /// </summary>
        internal static string message {
            get {
                return ResourceManager.GetString("message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odesílání zprávy selhalo!&quot;.
        /// </summary>
        internal static string messageSendFailed {
            get {
                return ResourceManager.GetString("messageSendFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nálada&quot;.
        /// </summary>
        internal static string mood {
            get {
                return ResourceManager.GetString("mood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Ztlumit mikrofon&quot;.
        /// </summary>
        internal static string muteMic {
            get {
                return ResourceManager.GetString("muteMic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Ztlumit zvuky&quot;.
        /// </summary>
        internal static string muteSounds {
            get {
                return ResourceManager.GetString("muteSounds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;můj Pane, &quot;.
        /// </summary>
        internal static string myLord {
            get {
                return ResourceManager.GetString("myLord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Jméno&quot;.
        /// </summary>
        internal static string name {
            get {
                return ResourceManager.GetString("name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nemáte dostupnou žádnou verzi .NET Frameworku. Instalovat poslední verzi?&quot;.
        /// </summary>
        internal static string netFrameworkIsNotAvailable {
            get {
                return ResourceManager.GetString("netFrameworkIsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nová verze je k dispozici! &quot;.
        /// </summary>
        internal static string newVersionAvailable {
            get {
                return ResourceManager.GetString("newVersionAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Další&quot;.
        /// </summary>
        internal static string next {
            get {
                return ResourceManager.GetString("next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Otevřít&quot;.
        /// </summary>
        internal static string open {
            get {
                return ResourceManager.GetString("open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Otevřít profil...&quot;.
        /// </summary>
        internal static string openProfile {
            get {
                return ResourceManager.GetString("openProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nastavení&quot;.
        /// </summary>
        internal static string preferences {
            get {
                return ResourceManager.GetString("preferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Protokol&quot;.
        /// </summary>
        internal static string protocol {
            get {
                return ResourceManager.GetString("protocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Protokoly&quot;.
        /// </summary>
        internal static string protocols {
            get {
                return ResourceManager.GetString("protocols", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Rychlé&quot;.
        /// </summary>
        internal static string quick {
            get {
                return ResourceManager.GetString("quick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Rychlé přidání&quot;.
        /// </summary>
        internal static string quickAdd {
            get {
                return ResourceManager.GetString("quickAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Jste si jistý, že chcete odstranit celou historii?&quot;.
        /// </summary>
        internal static string reallyRemoveAllHistory {
            get {
                return ResourceManager.GetString("reallyRemoveAllHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Jste si jistý, že chcete odstranit {0} ze seznamu spojů?&quot;.
        /// </summary>
        internal static string reallyRemoveContact {
            get {
                return ResourceManager.GetString("reallyRemoveContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Důvod:&quot;.
        /// </summary>
        internal static string reason {
            get {
                return ResourceManager.GetString("reason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zapamatovat si heslo&quot;.
        /// </summary>
        internal static string remember {
            get {
                return ResourceManager.GetString("remember", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Upozornit mě až bude dostupný&quot;.
        /// </summary>
        internal static string remindWhenAvailable {
            get {
                return ResourceManager.GetString("remindWhenAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odstranit&quot;.
        /// </summary>
        internal static string remove {
            get {
                return ResourceManager.GetString("remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odstranit konverzaci&quot;.
        /// </summary>
        internal static string removeConv {
            get {
                return ResourceManager.GetString("removeConv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odstraňuji kontakt&quot;.
        /// </summary>
        internal static string removingContact {
            get {
                return ResourceManager.GetString("removingContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Přejmenovat&quot;.
        /// </summary>
        internal static string rename {
            get {
                return ResourceManager.GetString("rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Přejmenovat kontakt&quot;.
        /// </summary>
        internal static string renameContact {
            get {
                return ResourceManager.GetString("renameContact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hlásit chybu&quot;.
        /// </summary>
        internal static string reportBUG {
            get {
                return ResourceManager.GetString("reportBUG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hlášení chybu bylo předáno autorovi aplikace. Děkujeme!&quot;.
        /// </summary>
        internal static string reportForwarded {
            get {
                return ResourceManager.GetString("reportForwarded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Předávání hlášení o chybě selhalo!&quot;.
        /// </summary>
        internal static string reportForwardError {
            get {
                return ResourceManager.GetString("reportForwardError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Spustit při zapnutí Windows&quot;.
        /// </summary>
        internal static string runOnStartUp {
            get {
                return ResourceManager.GetString("runOnStartUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odeslat&quot;.
        /// </summary>
        internal static string save {
            get {
                return ResourceManager.GetString("save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Hledat&quot;.
        /// </summary>
        internal static string search {
            get {
                return ResourceManager.GetString("search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Chyba při hledání. Zkontrolujte připojení.&quot;.
        /// </summary>
        internal static string searchingError {
            get {
                return ResourceManager.GetString("searchingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odesílání souborů...&quot;.
        /// </summary>
        internal static string sendingFiles {
            get {
                return ResourceManager.GetString("sendingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Zobrazit&quot;.
        /// </summary>
        internal static string show {
            get {
                return ResourceManager.GetString("show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Navrhnou vylepšení&quot;.
        /// </summary>
        internal static string suggestImprove {
            get {
                return ResourceManager.GetString("suggestImprove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Svoje návrhy můžete odeslat na &quot;.
        /// </summary>
        internal static string suggestionQuestion1 {
            get {
                return ResourceManager.GetString("suggestionQuestion1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Pomůžete tak autorovi aplikace vylepšovat.&quot;.
        /// </summary>
        internal static string suggestionQuestion2 {
            get {
                return ResourceManager.GetString("suggestionQuestion2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Vždy navrchu&quot;.
        /// </summary>
        internal static string topMost {
            get {
                return ResourceManager.GetString("topMost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Přenesení...&quot;.
        /// </summary>
        internal static string transferingFiles {
            get {
                return ResourceManager.GetString("transferingFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Odblokovat&quot;.
        /// </summary>
        internal static string unblock {
            get {
                return ResourceManager.GetString("unblock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nedokončil jste psaní odpovědi do konference/kontaktu &quot;{0}&quot;. Opravdu chcete zavřít okno konverzace?&quot;.
        /// </summary>
        internal static string unfinishedMessage {
            get {
                return ResourceManager.GetString("unfinishedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Nepřečtená zpráva&quot;.
        /// </summary>
        internal static string unreadedMessage {
            get {
                return ResourceManager.GetString("unreadedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Chcete přejít na stránku aplikace &quot;.
        /// </summary>
        internal static string wouldYouLikeGoToAppSite {
            get {
                return ResourceManager.GetString("wouldYouLikeGoToAppSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;{0} máte již přidáne ke svému seznamu spojů!&quot;.
        /// </summary>
        internal static string youAlreadyHaveThisContactAdded {
            get {
                return ResourceManager.GetString("youAlreadyHaveThisContactAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;Jste v seznamu zablokovaných! Spojte se s administrátorem vašeho serveru messengeru.
        ///               
        /// META: V tomto kontextu bych přeložil &quot;banned&quot; a &quot;blocked&quot; stejně (&quot;zablokován&quot;) již kvůli konzistenci.&quot;.
        /// </summary>
        internal static string youAreInBannedList {
            get {
                return ResourceManager.GetString("youAreInBannedList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá lokalizovaný řetězec, který je podobný pod vazbou &quot;lokalizovaný text v cs-CZ&quot;.
        /// </summary>
        internal static string youCanAddYourTextToRequest {
            get {
                return ResourceManager.GetString("youCanAddYourTextToRequest", resourceCulture);
            }
        }
    }
}
