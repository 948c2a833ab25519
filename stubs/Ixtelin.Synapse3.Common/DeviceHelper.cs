// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): what the host knows of each device model.
using System.Collections.Generic;
using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// What the host knows of a device model.
    /// </summary>
    public class DeviceInstance
    {
        /// <summary>
        /// Whether the device has on-board memory for profiles.
        /// </summary>
        public bool IsOBMSupported { get; internal set; }
    }

    /// <summary>
    /// The host's catalogue of device models.
    /// </summary>
    public static class DeviceHelper
    {
        /// <summary>
        /// Product ids of the device models with on-board memory.
        /// </summary>
        private static readonly HashSet<uint> onBoardMemoryProducts = new HashSet<uint> { 620 };

        /// <summary>
        /// What the host knows of the model of <paramref name="d"/>.
        /// </summary>
        public static DeviceInstance GetDeviceInstance(Device d)
        {
            return new DeviceInstance
            {
                IsOBMSupported = d != null && onBoardMemoryProducts.Contains(d.Product_ID)
            };
        }
    }
}
