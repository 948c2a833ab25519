// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's device resource lookup.
using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Finds which product's resources a device uses.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// The product id and edition id whose resources (main control, top view) device
        /// <paramref name="d"/> uses. The host stand-in has no devices that borrow a parent
        /// product's resources, so these are the device's own ids.
        /// </summary>
        public static void GetDeviceDeatilsForMainControl(Device d, out uint usbPid, out uint editionId)
        {
            usbPid = d?.Product_ID ?? 0;
            editionId = d?.Edition_ID ?? 0;
        }
    }
}
