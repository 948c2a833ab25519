// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): one entry of the user navigation history.
using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A place the user visited: menu entry, tab and device.
    /// </summary>
    public class UserNavigationModel
    {
        /// <summary>
        /// The menu entry (plug-in type).
        /// </summary>
        public string MenuItem { get; set; }

        /// <summary>
        /// The header of the tab.
        /// </summary>
        public string SubMenuItem { get; set; }

        /// <summary>
        /// The index of the tab.
        /// </summary>
        public int SubMenuItemIndex { get; set; }

        /// <summary>
        /// Whether this is the place shown now.
        /// </summary>
        public bool IsCurrent { get; set; }

        /// <summary>
        /// The shown name of the device.
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// The device.
        /// </summary>
        public Device DeviceInfo { get; set; }
    }
}
