// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the inter-device editor and its X/Y sensitivity values.
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for an action on another connected device (InterdeviceModel: device, option, sensitivity,
    /// profile or key map, light pack switch).
    /// </summary>
    public class InterDevice : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public InterDevice()
        {
            // The actions follow the chosen option: those the panel's save has a case for.
            ComboBox actions = EditorParts.Choice("SelectedOption", "SelectedProfileAction", null, new OptionActionsConverter());
            EditorParts.ShowLocalized(actions);
            Content = EditorParts.Stack(
                EditorParts.Caption("Device:"),
                EditorParts.Choice("ConnectedDevices", "SelectedDevice", "Device.Name"),
                EditorParts.Caption("Action:"),
                EditorParts.Choice("Options", "SelectedOption", "Option"),
                EditorParts.Caption("Sensitivity:"),
                EditorParts.Choice("ObjSensitivityModel.SensitivityTypes", "ObjSensitivityModel.SelectedType", "Type"),
                EditorParts.Check("Separate X and Y sensitivity", "ObjSensitivityModel.Stage.IsXYSensitivityEnabled"),
                EditorParts.Caption("X:"),
                EditorParts.Input("ObjSensitivityModel.Stage.XValue"),
                EditorParts.Caption("Y:"),
                EditorParts.Input("ObjSensitivityModel.Stage.YValue"),
                EditorParts.Caption("Profile or key map action:"),
                actions,
                EditorParts.Caption("Profile:"),
                EditorParts.Choice("DeviceProfiles", "SelectedProfile", "Name"),
                EditorParts.Check("Also switch the light pack", "SwitchLightpacsProfile"),
                EditorParts.Caption("Key map:"),
                EditorParts.Choice("KeyMappingProfiles", "SelectedKeyMappingProfile", "Name"),
                EditorParts.Check("Also switch the light pack", "SwitchLightpacsKeymap"),
                EditorParts.Caption("Light pack:"),
                EditorParts.Choice("LightPacs", "SelectedLightPac", "Name"));
        }

        /// <summary>
        /// The X/Y sensitivity entered in the editor (from its model's sensitivity stage).
        /// </summary>
        public MouseDPIModel GetMouseDPIModel
        {
            get
            {
                var stage = (DataContext as InterdeviceModel)?.ObjSensitivityModel?.Stage;
                if (stage == null)
                {
                    return new MouseDPIModel();
                }
                return new MouseDPIModel
                {
                    IsXYSensitivity = stage.IsXYSensitivityEnabled,
                    X = stage.XValue,
                    Y = stage.YValue
                };
            }
        }

        /// <summary>
        /// The keymap or profile actions offered under an option (an <see cref="InterdeviceOptions"/>);
        /// none under the others.
        /// </summary>
        private sealed class OptionActionsConverter : IValueConverter
        {
            private static readonly Enum[] KeymapActions =
            {
                InterDevice_ProfileNavigationAssignment.KeyMapWindows, InterDevice_ProfileNavigationAssignment.NextKeyMapWindows,
                InterDevice_ProfileNavigationAssignment.PreviousKeyMapWindows, InterDevice_ProfileNavigationAssignment.KeyMapChecklist,
                InterDevice_ProfileNavigationAssignment.KeyMapChecklistReverse
            };

            private static readonly Enum[] ProfileActions =
            {
                InterDevice_ProfileNavigationAssignment.SwitchGameProfile, InterDevice_ProfileNavigationAssignment.ProfileNext,
                InterDevice_ProfileNavigationAssignment.ProfilePrevious, InterDevice_ProfileNavigationAssignment.ProfileChecklist,
                InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse
            };

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                string option = (value as InterdeviceOptions)?.Option;
                if (option == null)
                {
                    return new Enum[0];
                }
                if (option == HostResource.Find("INTERDEVICE_OPTION_SWITCHKEYMAP")?.ToString())
                {
                    return KeymapActions;
                }
                return option == HostResource.Find("INTERDEVICE_OPTION_SWITCHPROFILE")?.ToString() ? ProfileActions : new Enum[0];
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Mouse sensitivity values: separate X/Y or not, and the X and Y values.
    /// </summary>
    public class MouseDPIModel
    {
        /// <summary>
        /// True when X and Y are set separately.
        /// </summary>
        public bool IsXYSensitivity { get; set; }

        /// <summary>
        /// X sensitivity.
        /// </summary>
        public int X { get; set; }

        /// <summary>
        /// Y sensitivity.
        /// </summary>
        public int Y { get; set; }
    }
}
