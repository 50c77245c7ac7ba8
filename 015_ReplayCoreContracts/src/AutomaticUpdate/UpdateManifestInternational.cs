/*
 * Adds a list of culture names to the update manifest; the culture-aware getters switch to this
 * object's fields when one of those names matches.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.AutomaticUpdate
{
    [Serializable]
    [DataContract(Namespace = Namespaces.Current, Name = "updateManifestInternational")]
    public class UpdateManifestInternational: UpdateManifest
    {

        #region Properties
        [DataMember(Name = "cultures")]
        public Collection<string> Cultures { get; set; }
        #endregion
    }
}
