// Stand-in for the device service (Contract.MappingsLib): the client for the mappings of a device's profiles.
using System;
using Contract.Common;

namespace Contract.MappingsLib
{
    /// <summary>
    /// Reads and sets the mappings the device service holds.
    /// </summary>
    public class MappingClient : IDisposable
    {
        /// <summary>
        /// The mappings of the device's active profile.
        /// </summary>
        public Mappings GetByDeviceHandle(long handle)
        {
            return DeviceStore.GetMappings(handle);
        }

        /// <summary>
        /// Stores the mappings in their profile, each replacing the mapping of the same key and
        /// layer; raises OnEventSetMappingsChanged and OnMappingsChanged.
        /// </summary>
        public void Set(Mappings mappings)
        {
            DeviceStore.SetMappings(mappings);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
