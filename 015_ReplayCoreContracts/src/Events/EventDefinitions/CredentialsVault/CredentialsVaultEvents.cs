/*
 * Defines two details contracts and three Information-level events, all enabled by default, for
 * credentials vault accounts. The creation and deletion events share a details type that carries
 * one account's user name and description. The merge event carries both the source and the target
 * account.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.CredentialsVault
{
    [System.Runtime.Serialization.DataContract(Name = "credentialsVaultEventDetailsInfo", Namespace = Namespaces.API_NS_2010_05)]
    public class CredentialsVaultEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// EmitDefaultValue = false drops a null user name from the serialized output instead of
        /// writing an empty element; the other string members here follow the same rule.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "userName", EmitDefaultValue = false)]
        public string UserName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "accountDescription", EmitDefaultValue = false)]
        public string AccountDescription { get; set; }

        /// <summary>
        /// Both values are stored as given, with no check. The description parameter fills
        /// AccountDescription, which is serialized as accountDescription.
        /// </summary>
        public CredentialsVaultEventDetailsInfo(string userName, string description)
        {
            UserName = userName;
            AccountDescription = description;
        }
    }

    /// <summary>
    /// Keeps the source and target accounts in separate members, so a reader of the event can tell
    /// which account was merged into which.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "credentialsVaultAccountsMergeEventDetailsInfo", Namespace = Namespaces.API_NS_2010_05)]
    public class CredentialsVaultAccountsMergeEventDetailsInfo : EventDetailsInfo
    {
        [System.Runtime.Serialization.DataMember(Name = "sourceAccountUserName", EmitDefaultValue = false)]
        public string SourceAccountUserName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "sourceAccountDescription", EmitDefaultValue = false)]
        public string SourceAccountDescription { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "targetAccountUserName", EmitDefaultValue = false)]
        public string TargetAccountUserName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "targetAccountDescription", EmitDefaultValue = false)]
        public string TargetAccountDescription { get; set; }

        /// <summary>
        /// Maps the four arguments in order: the source pair first, then the target pair. Swapping
        /// them at the call site would reverse the reported direction of the merge.
        /// </summary>
        public CredentialsVaultAccountsMergeEventDetailsInfo(string sourceUserName, string sourceDescription, string targetUserName, string targetDescription)
        {
            SourceAccountUserName = sourceUserName;
            SourceAccountDescription = sourceDescription;
            TargetAccountUserName = targetUserName;
            TargetAccountDescription = targetDescription;
        }
    }

    /// <summary>
    /// Uses the same details type as the deletion event below; only the Windows event log id tells
    /// the two apart.
    /// </summary>
    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class AccountInCredentialsVaultCreatedEvent : EventBase<CredentialsVaultEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.AccountInCredentialsVaultCreatedEvent;
    }

    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class AccountInCredentialsVaultDeletedEvent : EventBase<CredentialsVaultEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.AccountInCredentialsVaultDeletedEvent;
    }

    /// <summary>
    /// The only event here that takes the merge details type, with its own Windows event log id.
    /// </summary>
    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class AccountsInCredentialsVaultMergedEvent : EventBase<CredentialsVaultAccountsMergeEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.AccountsInCredentialsVaultMergedEvent;
    }
}
