using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Transfer.TransferSchedule.Templates
{
    /// <summary>
    /// Exception for signaling <see cref="TransferScheduleTemplate"/> was not found
    /// </summary>
    [Serializable]
    public class ScheduleTemplateNotFoundException : ReplayObjectNotFoundException
    {
        /// <summary>
        /// Carries no message; callers can use the message overloads below for a readable text.
        /// </summary>
        public ScheduleTemplateNotFoundException() { }

        public ScheduleTemplateNotFoundException(string message) : base(message) { }
        public ScheduleTemplateNotFoundException(string message, Exception innerException) : base(message, innerException) { }

        protected ScheduleTemplateNotFoundException(SerializationInfo info,
                                                   StreamingContext context)
            : base(info, context)
        {
        }
    }
    /// <summary>
    /// Describes transfer schedule template.
    /// </summary>
    [Serializable]
    [DataContract(Name = "transferScheduleTemplate", Namespace = ServiceContractConstants.Core.ManagementNamespace)]
    public class TransferScheduleTemplate
    {
        /// <summary>
        /// Initializes a new instance of TransferScheduleTemplate class
        /// </summary>
        public TransferScheduleTemplate()
        {
            // Each new template gets a fresh Id; equality and hashing rely only on this value.
            Id = Guid.NewGuid();
            Name = string.Empty;
            // A new template starts with the hourly default schedule on every day.
            TemplateConfiguration = TransferScheduleConfigurationFactory.Create(true);
        }

        /// <summary>
        /// Schedule Template identifier.
        /// </summary>
        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Schedule Template name.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Schedule Template configuration.
        /// </summary>
        [DataMember(Name = "templateConfiguration")]
        public TransferScheduleConfiguration TemplateConfiguration { get; set; }

        
        /// <summary>
        /// <see cref="Object.Equals(object)"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only Id is compared; two templates with different names or schedules but the same Id
            // count as equal.
            var other = obj as TransferScheduleTemplate;
            if(other != null)
            {
                return Id.Equals(other.Id);
            }
            return false;
        }
        /// <summary>
        /// <see cref="Object.GetHashCode"/>
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Must stay consistent with Equals: both use only Id, so changing Id while the
            // template sits in a hash set will lose it.
            return Id.GetHashCode();
        }
    }

    /// <summary>
    /// Collection for <see cref="TransferScheduleTemplate" />
    /// </summary>
    [Serializable]
    [CollectionDataContract
        (
            Name = "transferScheduleTemplatesCollection",
            ItemName = "transferScheduleTemplate",
            Namespace = ServiceContractConstants.Core.ManagementNamespace
        )]
    public class TransferScheduleTemplatesCollection : Collection<TransferScheduleTemplate>
    {
    }
    /// <summary>
    /// Defines a storage configuration for <see cref="ModelDataItem.TransferScheduleTemplateData"/> <para/>
    /// </summary>
    [Serializable]
    [DataContract(Name = "transferScheduleTemplatesStorageConfiguration", Namespace = ServiceContractConstants.Core.ManagementNamespace)]
    public class TransferScheduleTemplatesStorageConfiguration
    {
        /// <summary>
        /// Initializes a new instance of TransferScheduleTemplatesStorageConfiguration class
        /// </summary>
        public TransferScheduleTemplatesStorageConfiguration()
        {
            // Starts empty rather than null, so callers can add templates without a null check.
            TemplatesCollection = new TransferScheduleTemplatesCollection();
        }

        /// <summary>
        /// Templates collection.
        /// </summary>
        [DataMember(Name = "templatesCollection")]
        public TransferScheduleTemplatesCollection TemplatesCollection
        {
            get; set;
        }
    }
}
