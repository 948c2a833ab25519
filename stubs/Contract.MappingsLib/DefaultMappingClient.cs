// Stand-in for the device service (Contract.MappingsLib): the client for the factory mappings of a device.
using System;
using System.Threading.Tasks;
using Contract.Common;
using Contract.DefaultMappingsLib;

namespace Contract.MappingsLib
{
    /// <summary>
    /// Reads the factory mappings the device service holds.
    /// </summary>
    public class DefaultMappingClient : IDisposable
    {
        /// <summary>
        /// The factory mappings of the device.
        /// </summary>
        public Task<DefaultMappings> GetByDeviceHandle(long handle)
        {
            return Task.FromResult(DeviceStore.GetDefaultMappings(handle));
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
