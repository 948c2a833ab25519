// Stand-in for the configurator host's framework (Ixtelin.Synapse3.InterdeviceControl): another plugged device a button can act on.
using System;
using Contract.Common;

namespace Ixtelin.Synapse3.InterdeviceControl
{
    /// <summary>
    /// A device an inter-device assignment can target, and whether it can be chosen now.
    /// </summary>
    [Serializable]
    public class ConnectedDevice : IComparable
    {
        /// <summary>
        /// The target device.
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Whether the device is plugged in and can be chosen.
        /// </summary>
        public bool Enabled { get; set; }

        /// <summary>
        /// Orders devices by name (ignoring case), then by product and edition id.
        /// </summary>
        public int CompareTo(object other)
        {
            if (!(other is ConnectedDevice device))
            {
                return 1;
            }
            int result = string.Compare(Device?.Name, device.Device?.Name, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
            {
                result = (Device?.Product_ID ?? 0).CompareTo(device.Device?.Product_ID ?? 0);
            }
            if (result == 0)
            {
                result = (Device?.Edition_ID ?? 0).CompareTo(device.Device?.Edition_ID ?? 0);
            }
            return result;
        }
    }
}
