// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's record of a device.
using Contract.Common;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The host's record of a device: the device service's Device with its values.
    /// </summary>
    public class DeviceInfo : Device
    {
        /// <summary>
        /// A record holding the values of <paramref name="d"/>.
        /// </summary>
        public DeviceInfo(Device d)
        {
            if (d != null)
            {
                Product_ID = d.Product_ID;
                Edition_ID = d.Edition_ID;
                Name = d.Name;
                Layout = d.Layout;
                Handle = d.Handle;
            }
        }
    }
}
