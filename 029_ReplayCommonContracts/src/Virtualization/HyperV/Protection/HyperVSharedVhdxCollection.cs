/*
 * Serializable collection of shared virtual disks, written as 'hyperVSharedVhdx' items inside
 * 'hyperVSharedVhdxCollection'.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    [CollectionDataContract(Name = "hyperVSharedVhdxCollection", ItemName = "hyperVSharedVhdx", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class HyperVSharedVhdxCollection : Collection<HyperVSharedVhdx>
    {
        #region Constructors

        public HyperVSharedVhdxCollection()
        {
        }

        /// <summary>
        /// ToList takes a snapshot, so the base wraps a fresh list and later changes to the source
        /// do not show here. A null argument makes ToList throw ArgumentNullException.
        /// </summary>
        public HyperVSharedVhdxCollection(IEnumerable<HyperVSharedVhdx> sharedVirtualDisks)
            : base(sharedVirtualDisks.ToList())
        {
        }

        #endregion
    }
}
