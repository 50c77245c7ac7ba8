/*
 * Adds nothing to OpenStackCredentials except a distinct data-contract name, so Rackspace
 * credentials serialize under their own type.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "rackspaceCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class RackspaceCredentials : OpenStackCredentials
    {
    }
}
