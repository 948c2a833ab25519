// Stand-in for the device service (Contract.MappingsLib): the HID identity of a device key.
namespace Contract.MappingsLib
{
    /// <summary>
    /// HID usage id and page of a device key.
    /// </summary>
    public class KeyInput
    {
        /// <summary>
        /// HID usage id of the key.
        /// </summary>
        public ushort HID_Id { get; internal set; }

        /// <summary>
        /// HID usage page of the key.
        /// </summary>
        public ushort HID_Page { get; internal set; }

        internal KeyInput Copy()
        {
            return (KeyInput)MemberwiseClone();
        }
    }
}
