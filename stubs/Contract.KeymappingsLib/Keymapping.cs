// Stand-in for the device service (Contract.KeymappingsLib): a keymap of a device.
using System;

namespace Contract.KeymappingsLib
{
    /// <summary>
    /// A keymap (a set of key assignments of another device). Two keymaps are equal when their Id is.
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

        /// <summary>
        /// Keymaps are equal by Id.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Keymapping other && other.Id == Id;
        }

        /// <summary>
        /// Hash of Id.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
