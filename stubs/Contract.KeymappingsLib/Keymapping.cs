// Stand-in for the device service (Contract.KeymappingsLib): a keymap of a device.
using System;

namespace Contract.KeymappingsLib
{
    /// <summary>
    /// A keymap (a set of key assignments of another device).
    /// </summary>
    public class Keymapping
    {
        /// <summary>
        /// Id of the keymap.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Name of the keymap.
        /// </summary>
        public string Name { get; internal set; }
    }
}
