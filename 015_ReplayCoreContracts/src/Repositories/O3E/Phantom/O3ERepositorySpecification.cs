/*
 * Describes a repository to create on an O3E Phantom server. Its contract name,
 * "createRepositoryJobRequestPhantom", differs from the class name, and the contract name is what
 * clients see.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom;


namespace Replay.Core.Contracts.Repositories.O3E.Phantom
{
    [DataContract(Name = "createRepositoryJobRequestPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class O3ERepositorySpecification
    {
        [DataMember(Name =  "id")]
        public Guid Id { get; set; }
        
        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "pathOnServer")]
        public O3ERepositoryPath PathOnServer { get; set; }

        /// <summary>
        /// The MultilineText data type is a display hint for editors and does not change
        /// serialization.
        /// </summary>
        [DataMember(Name = "comment")]
        [DataType(DataType.MultilineText)]
        public string Comment { get; set; }

        /// <summary>
        /// Copies the ID, display name, server path and comment into a new configuration. Any other
        /// configuration members keep their defaults.
        /// </summary>
        public O3ERepositoryConfiguration ToConfiguration()
        {
            return new O3ERepositoryConfiguration
            {
                Id = Id,
                DisplayName = DisplayName,
                PathOnServer = PathOnServer,
                Comment = Comment,
            };
        }
    }
}
