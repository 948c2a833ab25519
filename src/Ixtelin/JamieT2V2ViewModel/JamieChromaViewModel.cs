using Contract.MappingsLib;
using Ixtelin.Synapse3.Common;
using System.Collections.Generic;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// The device's view model: its button assignment, its lighting (matrix) devices and its
    /// hardware mappings.
    /// </summary>
    public class JamieChromaViewModel
    {
        /// <summary>
        /// Creates the view model with one matrix device, the current device, whose light packs it
        /// loads.
        /// </summary>
        public JamieChromaViewModel()
        {
            JamieChromaMatrixDevicesList = new List<JamieChromaMatrixDevice>
            {
                new JamieChromaMatrixDevice()
            };
        }

        /// <summary>
        /// The button assignment of the panel's selected profile.
        /// </summary>
        public ButtonAssignmentModel ButtonAssignmentModel
        {
            get { return ButtonAssignmentModel.Instance; }
        }

        /// <summary>
        /// The lighting devices; the first is the current device.
        /// </summary>
        public IList<JamieChromaMatrixDevice> JamieChromaMatrixDevicesList { get; private set; }

        /// <summary>
        /// The current device's mappings, read from the device service on every get.
        /// </summary>
        public List<Mapping> HardWareMapping
        {
            get
            {
                using (MappingClient client = new MappingClient())
                {
                    Mappings mappings = client.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
                    if (mappings == null || mappings.MappingList == null)
                    {
                        return new List<Mapping>();
                    }
                    return mappings.MappingList;
                }
            }
        }
    }

    /// <summary>
    /// A lighting device of the view model, with its light pack selection.
    /// </summary>
    public class JamieChromaMatrixDevice
    {
        /// <summary>
        /// The light pack selection of this device.
        /// </summary>
        public LightingViewModel lightpackViewModel { get; private set; }

        /// <summary>
        /// Creates the device entry with the device service's light packs.
        /// </summary>
        public JamieChromaMatrixDevice()
        {
            lightpackViewModel = new LightingViewModel();
        }
    }
}
