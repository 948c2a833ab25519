// Stand-in for the device service (Contract.Common): the data contract of a plugged-in device.
namespace Contract.Common
{
    /// <summary>
    /// A device known to the device service.
    /// </summary>
    public class Device
    {
        #region Properties

        /// <summary>
        /// USB product id of the device.
        /// </summary>
        public uint Product_ID { get; set; }

        /// <summary>
        /// Edition id of the device.
        /// </summary>
        public uint Edition_ID { get; set; }

        /// <summary>
        /// Display name of the device.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Handle the device service gave the device when it was added; 0 until then.
        /// </summary>
        public long Handle { get; internal set; }

        /// <summary>
        /// Keyboard layout the device reports, e.g. "US".
        /// </summary>
        public string Layout { get; set; }

        #endregion
    }
}
