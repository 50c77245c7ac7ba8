/*
 * Tree of device property bags: each node is a string-to-object dictionary that also has a name
 * and a collection of child nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.WmiApi.Environment
{
    [Serializable]
    public class DeviceInformationDictionary : Dictionary<string, object>
    {
        public DeviceInformationDictionary()
        {
            Devices = new Collection<DeviceInformationDictionary>();
        }

        /// <summary>
        /// Renames every given child to childName, which changes the caller's objects, and then
        /// adds each one. A null children sequence throws inside the loop.
        /// </summary>
        public DeviceInformationDictionary(String name, String childName, IEnumerable<DeviceInformationDictionary> children)
        {
            Name = name;
            Devices = new Collection<DeviceInformationDictionary>();

            foreach (DeviceInformationDictionary device in children)
            {
                device.Name = childName;
                Devices.Add(device);
            }
        }

        /// <summary>
        /// Binary serialization restores only the dictionary entries. GetObjectData writes neither
        /// Name nor Devices, so a round-trip yields an unnamed node with no children.
        /// </summary>
        protected DeviceInformationDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            Devices = new Collection<DeviceInformationDictionary>();
        }

        public String Name { get; set; }

        public Collection<DeviceInformationDictionary> Devices { get; set; }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
