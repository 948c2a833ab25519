// Stand-in for the configurator host's framework (Ixtelin.Synapse3.InterdeviceControl): finds the devices an inter-device assignment can target.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Contract.Common;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.InterdeviceControl
{
    /// <summary>
    /// Lists the plugged devices for inter-device assignments.
    /// </summary>
    public static class InterdeviceHelper
    {
        /// <summary>
        /// The plugged devices, sorted by name, each enabled. The device being configured is left
        /// out unless <paramref name="includeCurrentDevice"/> is true.
        /// </summary>
        public static ObservableCollection<ConnectedDevice> GetConnectedDevices(bool includeCurrentDevice)
        {
            ApplicationSetting setting = ApplicationSetting.GetApplicationSettingInstance();
            Device current = setting.CurrentDevice;
            List<ConnectedDevice> devices = new List<ConnectedDevice>();
            if (setting.PlugedDevices == null)
            {
                return new ObservableCollection<ConnectedDevice>();
            }
            foreach (Device device in setting.PlugedDevices)
            {
                bool isCurrent = current != null && device.Product_ID == current.Product_ID && device.Edition_ID == current.Edition_ID;
                if (includeCurrentDevice || !isCurrent)
                {
                    devices.Add(new ConnectedDevice { Device = device, Enabled = true });
                }
            }
            devices.Sort((a, b) => a.CompareTo(b));
            return new ObservableCollection<ConnectedDevice>(devices);
        }
    }
}
