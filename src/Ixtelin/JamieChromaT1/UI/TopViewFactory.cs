/*
 * Chooses a customize view for a device: it tries the common top-view control for the device, then
 * for a parent built from the converted device with ids from ResourceHelper, then creates a
 * JamieChromaCustomizeView.
 */
using Ixtelin.Synapse3.Common;
using Contract.Common;
using Ixtelin.Synapse3.JamieChromaCustomizeView;

namespace Ixtelin.JamieChromaT1.UI
{
    public class TopViewFactory
    {
        public static ICustomizeView GetObject(DeviceInfo objdevice)
        {
            ICustomizeView objCustomizeView = TopViewLoader.GetCommonTopViewControl(objdevice);
            if (objCustomizeView == null)
            {
                Device objConvertedDevice = UtilityFunctions.ConvertDevice(objdevice);
                DeviceInfo objParentDevice = new DeviceInfo(objConvertedDevice);
                ResourceHelper.GetDeviceDeatilsForMainControl(objConvertedDevice, out uint usbPid, out uint editionId);
                // The usbPid and editionId from ResourceHelper are assigned onto the parent before
                // the second lookup, so that lookup uses them.
                objParentDevice.Product_ID = usbPid;
                objParentDevice.Edition_ID = editionId;
                objCustomizeView = TopViewLoader.GetCommonTopViewControl(objParentDevice);
                if (objCustomizeView == null)
                {
                    objCustomizeView = new JamieChromaCustomizeView();
                }

            }

            // The returned view is never null, because the last fallback constructs one.
            return objCustomizeView;
        }
    }
}
