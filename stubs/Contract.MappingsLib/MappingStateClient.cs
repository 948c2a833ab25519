// Stand-in for the device service (Contract.MappingsLib): the client that turns the device's mappings on or off.
using System;
using Contract.Common;
using Contract.MappingStateLib;

namespace Contract.MappingsLib
{
    /// <summary>
    /// Sets whether the device service applies the mappings.
    /// </summary>
    public class MappingStateClient : IDisposable
    {
        /// <summary>
        /// Records the mapping state (1 on, 0 off).
        /// </summary>
        public void Set(MappingState state)
        {
            DeviceStore.SetMappingState(state);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
