namespace SyriLio.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyriLio.Resources.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AuthenticateTitle {
            get {
                return ResourceManager.GetString("AuthenticateTitle", resourceCulture);
            }
        }

        public static string ExceptionGenericError {
            get {
                return ResourceManager.GetString("ExceptionGenericError", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string BackButton {
            get {
                return ResourceManager.GetString("BackButton", resourceCulture);
            }
        }

        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }

        public static string NoPhoneAvailable {
            get {
                return ResourceManager.GetString("NoPhoneAvailable", resourceCulture);
            }
        }

        public static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        public static string CloseButton {
            get {
                return ResourceManager.GetString("CloseButton", resourceCulture);
            }
        }

        public static string Sorry {
            get {
                return ResourceManager.GetString("Sorry", resourceCulture);
            }
        }

        public static string ContactService {
            get {
                return ResourceManager.GetString("ContactService", resourceCulture);
            }
        }

        public static string Reload {
            get {
                return ResourceManager.GetString("Reload", resourceCulture);
            }
        }

        public static string BackToLogin {
            get {
                return ResourceManager.GetString("BackToLogin", resourceCulture);
            }
        }

        public static string ServiceInfoText {
            get {
                return ResourceManager.GetString("ServiceInfoText", resourceCulture);
            }
        }

        public static string NetworkError {
            get {
                return ResourceManager.GetString("NetworkError", resourceCulture);
            }
        }

        public static string AuthenticationError {
            get {
                return ResourceManager.GetString("AuthenticationError", resourceCulture);
            }
        }

        public static string ExceptionContractsReadError {
            get {
                return ResourceManager.GetString("ExceptionContractsReadError", resourceCulture);
            }
        }

        public static string ExceptionMeterReadError {
            get {
                return ResourceManager.GetString("ExceptionMeterReadError", resourceCulture);
            }
        }

        public static string ExceptionMeterChangeError {
            get {
                return ResourceManager.GetString("ExceptionMeterChangeError", resourceCulture);
            }
        }

        public static string ExceptionCustomerChangeError {
            get {
                return ResourceManager.GetString("ExceptionCustomerChangeError", resourceCulture);
            }
        }

        public static string ExceptionBudgetBillingAmountReadError {
            get {
                return ResourceManager.GetString("ExceptionBudgetBillingAmountReadError", resourceCulture);
            }
        }

        public static string ExceptionCalculateBudgetBillingAmountReadError {
            get {
                return ResourceManager.GetString("ExceptionCalculateBudgetBillingAmountReadError", resourceCulture);
            }
        }

        public static string ExceptionBudgetBillingAmountChangeError {
            get {
                return ResourceManager.GetString("ExceptionBudgetBillingAmountChangeError", resourceCulture);
            }
        }

        public static string ExceptionCustomerReadError {
            get {
                return ResourceManager.GetString("ExceptionCustomerReadError", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string Imprint {
            get {
                return ResourceManager.GetString("Imprint", resourceCulture);
            }
        }

        public static string CounterTabEntry {
            get {
                return ResourceManager.GetString("CounterTabEntry", resourceCulture);
            }
        }

        public static string DisagioTabEntry {
            get {
                return ResourceManager.GetString("DisagioTabEntry", resourceCulture);
            }
        }

        public static string InvoicesTabEntry {
            get {
                return ResourceManager.GetString("InvoicesTabEntry", resourceCulture);
            }
        }

        public static string MoveTabEntry {
            get {
                return ResourceManager.GetString("MoveTabEntry", resourceCulture);
            }
        }

        public static string MyDataTabEntry {
            get {
                return ResourceManager.GetString("MyDataTabEntry", resourceCulture);
            }
        }

        public static string ErrorDisallowedNotifications {
            get {
                return ResourceManager.GetString("ErrorDisallowedNotifications", resourceCulture);
            }
        }

        public static string ToYoutubeChannel {
            get {
                return ResourceManager.GetString("ToYoutubeChannel", resourceCulture);
            }
        }

        public static string SubscripeYoutube {
            get {
                return ResourceManager.GetString("SubscripeYoutube", resourceCulture);
            }
        }

        public static string EnergyTipsAndTricksSubHeader {
            get {
                return ResourceManager.GetString("EnergyTipsAndTricksSubHeader", resourceCulture);
            }
        }

        public static string Skip {
            get {
                return ResourceManager.GetString("Skip", resourceCulture);
            }
        }

        public static string ShareYoutube {
            get {
                return ResourceManager.GetString("ShareYoutube", resourceCulture);
            }
        }

        public static string YoutubeChannelDescription {
            get {
                return ResourceManager.GetString("YoutubeChannelDescription", resourceCulture);
            }
        }

        public static string GarbageCalendar {
            get {
                return ResourceManager.GetString("GarbageCalendar", resourceCulture);
            }
        }

        public static string ErrorMsgGeneral {
            get {
                return ResourceManager.GetString("ErrorMsgGeneral", resourceCulture);
            }
        }

        public static string ErrorMsgNoInternetSend {
            get {
                return ResourceManager.GetString("ErrorMsgNoInternetSend", resourceCulture);
            }
        }

        public static string ErrorMsgNoInternetRecv {
            get {
                return ResourceManager.GetString("ErrorMsgNoInternetRecv", resourceCulture);
            }
        }

        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }

        public static string DoublePoint {
            get {
                return ResourceManager.GetString("DoublePoint", resourceCulture);
            }
        }

        public static string MenuWelcome {
            get {
                return ResourceManager.GetString("MenuWelcome", resourceCulture);
            }
        }

        public static string LoadingIndicator {
            get {
                return ResourceManager.GetString("LoadingIndicator", resourceCulture);
            }
        }

        public static string AppTourETKHeadline {
            get {
                return ResourceManager.GetString("AppTourETKHeadline", resourceCulture);
            }
        }

        public static string AppTourETKDescription {
            get {
                return ResourceManager.GetString("AppTourETKDescription", resourceCulture);
            }
        }

        public static string AppTourZaehlerstaendeHeadline {
            get {
                return ResourceManager.GetString("AppTourZaehlerstaendeHeadline", resourceCulture);
            }
        }

        public static string AppTourZaehlerstaendeDescription {
            get {
                return ResourceManager.GetString("AppTourZaehlerstaendeDescription", resourceCulture);
            }
        }

        public static string AppTourAbschlagHeadline {
            get {
                return ResourceManager.GetString("AppTourAbschlagHeadline", resourceCulture);
            }
        }

        public static string AppTourAbschlagDescription {
            get {
                return ResourceManager.GetString("AppTourAbschlagDescription", resourceCulture);
            }
        }

        public static string AppTourRechnungHeadline {
            get {
                return ResourceManager.GetString("AppTourRechnungHeadline", resourceCulture);
            }
        }

        public static string AppTourRechnungDescription {
            get {
                return ResourceManager.GetString("AppTourRechnungDescription", resourceCulture);
            }
        }

        public static string AppTourSkip {
            get {
                return ResourceManager.GetString("AppTourSkip", resourceCulture);
            }
        }

        public static string AppTourNext {
            get {
                return ResourceManager.GetString("AppTourNext", resourceCulture);
            }
        }

        public static string AppTourLogin {
            get {
                return ResourceManager.GetString("AppTourLogin", resourceCulture);
            }
        }

        public static string TorchOnText {
            get {
                return ResourceManager.GetString("TorchOnText", resourceCulture);
            }
        }

        public static string TorchOffText {
            get {
                return ResourceManager.GetString("TorchOffText", resourceCulture);
            }
        }

        public static string CameraPermisson {
            get {
                return ResourceManager.GetString("CameraPermisson", resourceCulture);
            }
        }

        public static string LoginWizardValueIAm {
            get {
                return ResourceManager.GetString("LoginWizardValueIAm", resourceCulture);
            }
        }

        public static string LoginWizardValueCustomer {
            get {
                return ResourceManager.GetString("LoginWizardValueCustomer", resourceCulture);
            }
        }

        public static string LoginWizardValueEnergy {
            get {
                return ResourceManager.GetString("LoginWizardValueEnergy", resourceCulture);
            }
        }

        public static string LoginWizardValueTK {
            get {
                return ResourceManager.GetString("LoginWizardValueTK", resourceCulture);
            }
        }

        public static string LoginWizardValueMofu {
            get {
                return ResourceManager.GetString("LoginWizardValueMofu", resourceCulture);
            }
        }

        public static string LoginWizardSuccessTitle {
            get {
                return ResourceManager.GetString("LoginWizardSuccessTitle", resourceCulture);
            }
        }

        public static string LoginWizardSuccessSubtitle {
            get {
                return ResourceManager.GetString("LoginWizardSuccessSubtitle", resourceCulture);
            }
        }

        public static string GoToApp {
            get {
                return ResourceManager.GetString("GoToApp", resourceCulture);
            }
        }

        public static string LoginWizardDescription {
            get {
                return ResourceManager.GetString("LoginWizardDescription", resourceCulture);
            }
        }
    }
}
