/*
 * Event data that carries the identifier of one volume image.
 */
namespace Cloud.DRaaS.Common.Contracts.Mount
{
    using System;
    using Cloud.Common.Contracts.Storage;

    public class MountEventArgs : EventArgs
    {
        public VolumeImageId VolumeImageId { get; set; }
    }
}
