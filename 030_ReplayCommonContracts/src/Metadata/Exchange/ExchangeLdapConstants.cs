/*
 * Directory attribute names, LDAP path parts and error codes shared by code that reads Exchange
 * objects from the directory. The attribute strings are looked up by name, so each must match the
 * directory's attribute name exactly.
 */
namespace Replay.Common.Contracts.Metadata.Exchange
{
    public static class ExchangeLdapConstants
    {
        public const string DatabaseAvailabilityGroupLink = "msExchMDBAvailabilityGroupLink";
        public const string DatabaseAvailabilityGroupName = "msExchMDBAvailabilityGroupName";
        public const string DatabaseAvailabilityGroupBL = "msExchMDBAvailabilityGroupBL";
        public const string DatabaseAvailabilityGroup = "msExchMDBAvailabilityGroup";
        public const string FileShareWitnessDirectory = "msExchFileShareWitnessDirectory";
        public const string FileShareWitness = "msExchFileShareWitness";
        public const string MasterServerOrDatabaseAvailabilityGroup = "msExchMasterServerOrAvailabilityGroup";
        public const string ClusterStorageType = "msExchClusterStorageType";
        public const string CommonName = "cn";
        public const string DataPath = "msExchDataPath";
        public const string DisplayName = "adminDisplayName";
        public const string DistinguishedName = "distinguishedName";
        public const string ExchangeDatabasePath = "msExchEDBFile";
        public const string InstallPath = "msExchInstallPath";
        public const string IsRestore = "msExchRestore";
        public const string LogFilePath = "msExchESEParamLogFilePath";
        public const string LogPrefix = "msExchESEParamBaseName";
        public const string Name = "name";
        public const string ObjectClass = "objectClass";
        public const string ObjectGuid = "objectGUID";
        public const string OwningServer = "msExchOwningServer";
        public const string SerialNumber = "serialNumber";
        public const string StreamFile = "msExchSLVFile";
        public const string SystemPath = "msExchESEParamSystemPath";


        public const string Ldap = "LDAP://";
        public const string Root = "rootDSE";
        public const string DefaultNamingContext = "defaultNamingContext";

        public const int DirectoryObjectNotFoundErrorCode = 8333;
        /// <summary>
        /// unchecked lets a hex constant above int.MaxValue, such as 0x8007052E, compile as the
        /// negative int that an HRESULT takes in an int exception code. Without it these constants
        /// would not compile.
        /// </summary>
        public const int CannotConnectToDomainErrorCode = unchecked((int) 0x8007052E);
        public const int TheServerIsNotOperationalErrorCode = unchecked ((int) 0x8007203A);
        /// <summary>
        /// Same unchecked conversion as the two codes above, so all three compare as negative ints.
        /// </summary>
        public const int InvalidDomainName = unchecked ((int) 0x80005000);
    }
}
