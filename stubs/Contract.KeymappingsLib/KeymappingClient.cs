// Stand-in for the device service (Contract.KeymappingsLib): the client of the keymaps each device holds in the store.
using System;
using System.Collections.Generic;
using Contract.Common;

namespace Contract.KeymappingsLib
{
    /// <summary>
    /// Reads and adds the keymaps of a device.
    /// </summary>
    public class KeymappingClient : IDisposable
    {
        /// <summary>
        /// The keymaps of the device, in the order they were added.
        /// </summary>
        public List<Keymapping> GetKeymappingsByDeviceHandle(long handle)
        {
            return DeviceStore.GetKeymappings(handle);
        }

        /// <summary>
        /// Adds a keymap with this name to the device (as the device's own module does once one is
        /// made) and returns it with the id the device service gave it; null for a device the
        /// service does not know.
        /// </summary>
        public Keymapping CreateKeymapping(long handle, string name)
        {
            return DeviceStore.AddKeymapping(handle, name);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
