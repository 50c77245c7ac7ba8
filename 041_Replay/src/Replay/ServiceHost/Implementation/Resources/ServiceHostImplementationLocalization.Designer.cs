namespace Replay.ServiceHost.Implementation.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ServiceHostImplementationLocalization {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ServiceHostImplementationLocalization() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.ServiceHost.Implementation.Resources.ServiceHostImplementationLocaliz" +
                            "ation", typeof(ServiceHostImplementationLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenlookups, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Access denied! Identity is null! ähnelt.
        /// </summary>
        public static string AccessDeniedIdentityIsNullExceptionString {
            get {
                return ResourceManager.GetString("AccessDeniedIdentityIsNullExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die übergeordnete Registrierungsschlüsseln konnte für &quot;{0}&quot; nicht gefunden werden ähnelt.
        /// </summary>
        public static string CanFindBaseRegistryKeyForPathExceptionString {
            get {
                return ResourceManager.GetString("CanFindBaseRegistryKeyForPathExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Zugriff von der Dienst host-Kontext außerhalb des servicehost werden-Aufrufkontexts ist nicht möglich. Sie sollten nur über die aktuellen host-Prinzipal in den Aufrufkontext der Aufruf-Ereignishandler. ähnelt.
        /// </summary>
        public static string CannotAccessServicehostcontextOutsideTheContextOfServicehostCallExceptionString {
            get {
                return ResourceManager.GetString("CannotAccessServicehostcontextOutsideTheContextOfServicehostCallExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CannotDeserializeNonGenericCollection ähnelt.
        /// </summary>
        public static string CannotDeserializeNonGenericCollection {
            get {
                return ResourceManager.GetString("CannotDeserializeNonGenericCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstellungen, die mit einem anderen Objekttyp geschrieben wurden kann nicht überschrieben werden ähnelt.
        /// </summary>
        public static string CannotOverwriteSettingsThatWereWrittenWithAnotherObjectTypeExceptionString {
            get {
                return ResourceManager.GetString("CannotOverwriteSettingsThatWereWrittenWithAnotherObjectTypeExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Einstellungen, die mit einem anderen Objekttyp geschrieben wurden kann nicht vorgelesen werden ähnelt.
        /// </summary>
        public static string CannotReadSettingsThatWereWrittenWithAnotherObjectTypeExceptionString {
            get {
                return ResourceManager.GetString("CannotReadSettingsThatWereWrittenWithAnotherObjectTypeExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Child-Namespace-Name darf nicht NULL oder leer sein ähnelt.
        /// </summary>
        public static string ChildNamespaceNameMustNotBeEmptyExceptionString {
            get {
                return ResourceManager.GetString("ChildNamespaceNameMustNotBeEmptyExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Collections die nur ICollection implementieren werden nicht unterstützt ähnelt.
        /// </summary>
        public static string CollectionsThatOnlyImplementIcollectionAreNotSupported {
            get {
                return ResourceManager.GetString("CollectionsThatOnlyImplementIcollectionAreNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Typ konnte aus der Registrierung nicht abgerufen werden ähnelt.
        /// </summary>
        public static string CouldNotRetrieveTypeFromRegistry {
            get {
                return ResourceManager.GetString("CouldNotRetrieveTypeFromRegistry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jeden Dienst muss Basisadresse für mindestens einen Endpunkt vom Typ {0} angeben. Wenn Dienst enthält mehrere Endpunkten, wird Basisadresse angegeben, sie für alle verwendet. ähnelt.
        /// </summary>
        public static string EachServiceMustHaveBaseAddressExceptionString {
            get {
                return ResourceManager.GetString("EachServiceMustHaveBaseAddressExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufzählungstypen, die nicht auf int basieren sind, sind für die Serialisierung über die Registrierung nicht gültig ähnelt.
        /// </summary>
        public static string EnumsNotBasedOnIntAreNotValidForSerializationToTheRegistry {
            get {
                return ResourceManager.GetString("EnumsNotBasedOnIntAreNotValidForSerializationToTheRegistry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Versuch HTTPS-Zugriff für die Anwendung url_reservation {0} zu widerrufen ein Fehler aufgetreten. Verwenden Sie Systemadministratorrechten der Microsoft -konfocal.exe-Dienstprogramm einen Reservierungsaufruf außerordentlich zu löschen. ähnelt.
        /// </summary>
        public static string HttpdeleteserviceconfigurationSslFaileExceptionString {
            get {
                return ResourceManager.GetString("HttpdeleteserviceconfigurationSslFaileExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Überprüfung für die http.sys URL-Namespace-Reservierung {0} fehlgeschlagen ähnelt.
        /// </summary>
        public static string HttpqueryserviceconfigurationSslFailedExceptionString {
            get {
                return ResourceManager.GetString("HttpqueryserviceconfigurationSslFailedExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die  Beim Versuch HTTPS-Zugriff für die Anwendung url_reservation {0} zu ändern ein Fehler aufgetreten ähnelt.
        /// </summary>
        public static string HttpsetserviceconfigurationSslFailedExceptionString {
            get {
                return ResourceManager.GetString("HttpsetserviceconfigurationSslFailedExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültige Konfiguration ähnelt.
        /// </summary>
        public static string InvalidConfiguration {
            get {
                return ResourceManager.GetString("InvalidConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ungültige Benutzername oder Kennwort ähnelt.
        /// </summary>
        public static string InvalidUsernameOrPasswordExceptionString {
            get {
                return ResourceManager.GetString("InvalidUsernameOrPasswordExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Methode für diese Anforderung nicht gefunden ähnelt.
        /// </summary>
        public static string MethodNotFoundForThisRequestExceptionString {
            get {
                return ResourceManager.GetString("MethodNotFoundForThisRequestExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Keine von Managementdienste geladen wurde ähnelt.
        /// </summary>
        public static string NoManagementServicesHaveBeenLoadedExceptionString {
            get {
                return ResourceManager.GetString("NoManagementServicesHaveBeenLoadedExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Methode nennen, ist nicht erforderlich. ähnelt.
        /// </summary>
        public static string NoNeedToCallThisMethodExceptionString {
            get {
                return ResourceManager.GetString("NoNeedToCallThisMethodExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl der Parameter für Serviceaufruf stimmt nicht mit Parameter, die der Client übermittelt ähnelt.
        /// </summary>
        public static string ParameterCountForServiceCallDoesNotMatchParametersPassedByClientExceptionString {
            get {
                return ResourceManager.GetString("ParameterCountForServiceCallDoesNotMatchParametersPassedByClientExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Pfad für Physical kann nicht gefunden werden ähnelt.
        /// </summary>
        public static string PhysicalPathCannotBeFoundExceptionString {
            get {
                return ResourceManager.GetString("PhysicalPathCannotBeFoundExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Dienst weist nicht die erforderliche ManagementServiceAttribute-Exception. Dieses Problem kann erhalten auftreten, wenn der Dienst-Konstruktor zu {0} wobei {0} der Klassenname des Types des Dienstes ist. ähnelt.
        /// </summary>
        public static string ServiceDoesNotHaveManagementserviceAttributeExeptionString {
            get {
                return ResourceManager.GetString("ServiceDoesNotHaveManagementserviceAttributeExeptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dienst muss Dienstvertrag implementieren. Geben Sie das Attribut Dienstvertrag des Dienstes {0}. ähnelt.
        /// </summary>
        public static string ServiceMustImplementServiceContractExceptionString {
            get {
                return ResourceManager.GetString("ServiceMustImplementServiceContractExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das zur Laufzeit des Arguments Typs müssen stimmen in den Template-Argumenttypparameter überein. ähnelt.
        /// </summary>
        public static string TheRuntimeTypeOfTheArgumentMustMatchTheTemplateArgumentExceptionString {
            get {
                return ResourceManager.GetString("TheRuntimeTypeOfTheArgumentMustMatchTheTemplateArgumentExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der angegebene Dienst ist nicht bei diesen host Registriert oder der Host ist noch nicht gestartet ähnelt.
        /// </summary>
        public static string TheSpecifiedServiceIsNotRegisteredWithThisHostOrTheHostIsNotStartedYetExceptionString {
            get {
                return ResourceManager.GetString("TheSpecifiedServiceIsNotRegisteredWithThisHostOrTheHostIsNotStartedYetExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieser Dienst Host unterstützt nur ISelfauthenticationManagementService Implementierungen ähnelt.
        /// </summary>
        public static string ThisServiceHostOnlySupportsIselfauthenticationmanagementserviceImplementationsExceptionString {
            get {
                return ResourceManager.GetString("ThisServiceHostOnlySupportsIselfauthenticationmanagementserviceImplementationsExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Typen sind nicht kompatibel ähnelt.
        /// </summary>
        public static string TypesAreNotCompatibleExceptionString {
            get {
                return ResourceManager.GetString("TypesAreNotCompatibleExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unfortunately, only serializable types can be deep copied. ähnelt.
        /// </summary>
        public static string UnfortunatelyOnlySerializableTypesCanBeDeepCopiedExceptionString {
            get {
                return ResourceManager.GetString("UnfortunatelyOnlySerializableTypesCanBeDeepCopiedExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie müssen auf Cryptcontext Open zuerst aufrufen. ähnelt.
        /// </summary>
        public static string YouMustCallCryptcontextOpenFirstExceptionString {
            get {
                return ResourceManager.GetString("YouMustCallCryptcontextOpenFirstExceptionString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Computer wird gerade von LiveDVD gestartet ähnelt.
        /// </summary>
        public static string BootedFromLiveDVD {
            get {
                return ResourceManager.GetString("BootedFromLiveDVD", resourceCulture);
            }
        }
    }
}
