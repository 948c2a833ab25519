/*
 * Handles two UI events of the main control: a choice in the button-assignment function list, and
 * property changes on an inter-device assignment model. The selection handler finds the focused
 * button in the selected profile's button groups and stores it in lastSelectedButtonModel. It then
 * builds a pipe-separated value string from that button's assignment model and passes it, with a
 * function name, to DisplayUI, and marks the matching list entries as selected. The
 * property-change handler enables or disables the cancel/save buttons and, for a device collection
 * change, copies the current inter-device settings onto oldButtonActionBaseModel. It ends by
 * resetting and re-showing the on-the-fly sensitivity panel and the invalid OBM function message
 * from the sender's state.
 */
using Gma.System.MouseKeyHook;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.TurboMode;
using Ixtelin.Synapse3.ViewModel;
using Ixtelin.Synapse3.ProfileControl;
using Ixtelin.Synapse3.SaveRemappedButton;
using Ixtelin.Synapse3.Lighting;
using Contract.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Collections;

namespace Ixtelin.JamieChroma.UI {
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface ,IMacro {

        /// <summary>
        /// Produces its result through DisplayUI calls, whose first argument is a function name and
        /// whose second is the value string that DisplayUI gets for that function. A selection
        /// change that only removes items does nothing, because only added items are handled.
        /// </summary>
        private void ButtonAssignmentSubList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // Only the first added item is used, so a change that adds several items acts on
                // the first one alone.
                AssignmentFunctions selectedFunction = e.AddedItems[0] as AssignmentFunctions;
                // The panel is hidden before the checks so it stays visible only when the custom
                // sensitivity check below turns it back on.
                onthefly.Visibility = Visibility.Collapsed;
                // The left side is compared case-sensitively against the upper-cased
                // Function_DEFAULT resource. If the resource is "Default", only a FunctionName of
                // exactly "DEFAULT" takes this branch.
                if ((selectedFunction.FunctionName == (Application.Current.TryFindResource("Function_DEFAULT").ToString()).ToUpper()))
                {
                    // This branch reaches the selected profile through the DataContext cast to
                    // JamieChromaVM, while the other branch uses the objJamieChromaVM field.
                    foreach (ButtonGroup objButtonGroup in ((JamieChromaVM)this.DataContext).GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                    {
                        // Groups are scanned in order, and the first group that contains a focused
                        // button ends the loop through the break below.
                        IEnumerable<ButtonModel> objSelectedButton = objButtonGroup.ButtonList.Where(P => P.IsFocused == true) as IEnumerable<ButtonModel>;
                        if (objSelectedButton.Count() > 0)
                        {
                            ButtonModel objBtnModel = objSelectedButton.FirstOrDefault() as ButtonModel;
                            // The focused button is kept in lastSelectedButtonModel for use
                            // outside this handler.
                            this.lastSelectedButtonModel = objBtnModel;
                            // For these five keys, the default view shows the localized Disabled
                            // value rather than the button's own DefaultValue.
                            if (objBtnModel.ButtonKey == UtilityFunctions.GetStringValue(ButtonKeyType.BUTTON13) ||
                                objBtnModel.ButtonKey == UtilityFunctions.GetStringValue(ButtonKeyType.BUTTON14) ||
                                objBtnModel.ButtonKey == UtilityFunctions.GetStringValue(ButtonKeyType.BUTTON15) ||
                                objBtnModel.ButtonKey == UtilityFunctions.GetStringValue(ButtonKeyType.BUTTON16) ||
                                objBtnModel.ButtonKey == UtilityFunctions.GetStringValue(ButtonKeyType.BUTTON17))
                            {
                                DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, UtilityFunctions.GetLocalizedValue(DisableAssignmentType.Disabled));
                            }
                            else
                            {
                                DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, objBtnModel.DefaultValue);
                            }

                            // Stops after the first focused button, so one button is shown even if
                            // other groups also report focus.
                            break;
                        }
                    }
                }
                else
                {
                    // This is the non-default path. What is shown depends on whether the chosen
                    // function is the button's current assignment and on the type of its
                    // assignment model.
                    foreach (ButtonGroup objButtonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                    {
                        IEnumerable<ButtonModel> objSelectedButton = objButtonGroup.ButtonList.Where(P => P.IsFocused == true) as IEnumerable<ButtonModel>;
                        if (objSelectedButton.Count() > 0)
                        {
                            this.lastSelectedButtonModel = objSelectedButton.FirstOrDefault() as ButtonModel;
                            // Case-insensitive comparison. When the chosen function differs from
                            // the button's current assignment, the else branch shows the function
                            // with an empty value, so the editor opens blank instead of with the
                            // old settings.
                            if ((selectedFunction.FunctionName.ToLower() == (objSelectedButton.FirstOrDefault() as ButtonModel).Assignment.ToLower()))
                            {
                                // A button with no assignment model shows its AssignmentValue
                                // unchanged (the else at the end of this block).
                                if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel != null)
                                {
                                    // A custom sensitivity value makes the panel visible but does
                                    // not break. Unless it also matches the on-the-fly check, it
                                    // falls through the type chain to the final else and is shown
                                    // as its plain AssignmentValue.
                                    if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel.GetType() == typeof(SensitivityModel) &&
                                         objSelectedButton.FirstOrDefault().AssignmentValue == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.Custome))
                                    {
                                        onthefly.Visibility = Visibility.Visible;
                                    }

                                    // On-the-fly sensitivity is encoded as value|XY-enabled|X|Y.
                                    // For example, XY enabled with X 800 and Y 1600 gives
                                    // "<value>|True|800|1600", because bool.ToString yields True
                                    // or False.
                                    if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel.GetType() == typeof(SensitivityModel) &&
                                         objSelectedButton.FirstOrDefault().AssignmentValue.ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.OnTheFly).ToUpper())
                                    {
                                        string strSensitivity = objSelectedButton.FirstOrDefault().AssignmentValue;
                                        strSensitivity += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as SensitivityModel).Stage.IsXYSensitivityEnabled.ToString();
                                        strSensitivity += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as SensitivityModel).Stage.XValue.ToString();
                                        strSensitivity += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as SensitivityModel).Stage.YValue.ToString();
                                        DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, strSensitivity);
                                        break;
                                    }
                                    else if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel.GetType() == typeof(SwitchProfileModel))
                                    {
                                        // The profile string shown for a switch-profile assignment
                                        // comes entirely from SwitchProfileHelper.
                                        string strSelectedProfileId = Ixtelin.Synapse3.SwitchProfile.SwitchProfileHelper.GetAssignmentFromSwitchProfileButtonModel(objSelectedButton.FirstOrDefault());
                                        DisplayUI(objSelectedButton.FirstOrDefault().Assignment, strSelectedProfileId);
                                        break;
                                    }
                                    else if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel.GetType() == typeof(MacrosConfigrationModel))
                                    {
                                        // A macro is encoded as value|playback option Id|playback
                                        // option text|repeat count. For example, a repeat count of
                                        // 3 gives "<value>|<id>|<option>|3".
                                        string strSelectedMacro = objSelectedButton.FirstOrDefault().AssignmentValue;
                                        strSelectedMacro += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as MacrosConfigrationModel).SelectedPlybackOption.Id;
                                        strSelectedMacro += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as MacrosConfigrationModel).SelectedPlybackOption.Option;
                                        strSelectedMacro += "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as MacrosConfigrationModel).RepeatCount.ToString();
                                        DisplayUI(objSelectedButton.FirstOrDefault().Assignment, strSelectedMacro);
                                        break;
                                    }
                                    else if (objSelectedButton.FirstOrDefault().ButtonAssignmentModel.GetType() == typeof(InterdeviceModel))
                                    {
                                        // Every inter-device string starts with the target
                                        // device's Product_ID|Edition_ID|option text. An
                                        // option-specific tail is appended after it.
                                        string strOptions = (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedDevice.Device.Product_ID.ToString();
                                        strOptions = strOptions + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedDevice.Device.Edition_ID.ToString();
                                        strOptions = strOptions + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedOption.Option;

                                        // For the sensitivity option, the tail is the
                                        // AssignmentValue. When that value is on-the-fly, the XY
                                        // flag and the X and Y values follow, in the same order as
                                        // the plain sensitivity encoding above.
                                        if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                                        {
                                            strOptions = strOptions + "|" + objSelectedButton.FirstOrDefault().AssignmentValue;
                                            if (objSelectedButton.FirstOrDefault().AssignmentValue.ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.OnTheFly).ToUpper())
                                            {
                                                strOptions = strOptions + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).ObjSensitivityModel.Stage.IsXYSensitivityEnabled.ToString();
                                                strOptions = strOptions + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).ObjSensitivityModel.Stage.XValue.ToString();
                                                strOptions = strOptions + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).ObjSensitivityModel.Stage.YValue.ToString();
                                            }
                                        }
                                        else
                                        {
                                            // For the switch-keymap option, the actions from
                                            // PrevKeymap through ModularKeymap are matched as an
                                            // enum range, so the result depends on the declaration
                                            // order of InterDevice_ProfileNavigationAssignment.
                                            // Any other action adds no tail.
                                            if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                                            {
                                                if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction >= InterDevice_ProfileNavigationAssignment.PrevKeymap &&
                                                     (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction <= InterDevice_ProfileNavigationAssignment.ModularKeymap)
                                                {
                                                    strOptions = strOptions + "|KEYMAPNAVIGATION|" + objSelectedButton.FirstOrDefault().AssignmentValue;
                                                }
                                                else if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction == InterDevice_ProfileNavigationAssignment.SwitchLightpacs)
                                                {
                                                    // The lightpac Guid is appended only when a lightpac
                                                    // is selected and its Guid is non-empty. Otherwise
                                                    // the string ends at the keymap profile Id.
                                                    if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac != null && (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac.Guid != Guid.Empty)
                                                    {
                                                        strOptions = strOptions + "|SWITCHKEYMAP|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedKeyMappingProfile.Id + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac.Guid;
                                                    }
                                                    else
                                                    {
                                                        strOptions = strOptions + "|SWITCHKEYMAP|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedKeyMappingProfile.Id;
                                                    }
                                                }
                                            }
                                            else if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                                            {
                                                // For the switch-profile option, actions strictly
                                                // after None up to NextProfile become
                                                // PROFILENAVIGATION with the AssignmentValue.
                                                // SwitchLightpacsProfile becomes SWITCHPROFILE with
                                                // the profile id, for example
                                                // "<pid>|<eid>|<option>|SWITCHPROFILE|<profileId>|<guid>".
                                                if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction > InterDevice_ProfileNavigationAssignment.None &&
                                                     (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction <= InterDevice_ProfileNavigationAssignment.NextProfile)
                                                {
                                                    strOptions = strOptions + "|PROFILENAVIGATION|" + objSelectedButton.FirstOrDefault().AssignmentValue;
                                                }
                                                else if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfileAction == InterDevice_ProfileNavigationAssignment.SwitchLightpacsProfile)
                                                {
                                                    if ((objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac != null && (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac.Guid != Guid.Empty)
                                                    {
                                                        strOptions = strOptions + "|SWITCHPROFILE|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfile.ProfileId + "|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedLightPac.Guid;
                                                    }
                                                    else
                                                    {
                                                        strOptions = strOptions + "|SWITCHPROFILE|" + (objSelectedButton.FirstOrDefault().ButtonAssignmentModel as InterdeviceModel).SelectedProfile.ProfileId;
                                                    }
                                                }
                                            }
                                        }
                                        // Uses the button's stored Assignment as the function name
                                        // together with the assembled option string.
                                        DisplayUI(objSelectedButton.FirstOrDefault().Assignment, strOptions);
                                        break;
                                    }
                                    else
                                    {
                                        // Any other assignment model type is shown with its plain
                                        // AssignmentValue.
                                        DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, objSelectedButton.FirstOrDefault().AssignmentValue);
                                        break;
                                    }
                                }
                                else
                                {
                                    DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, objSelectedButton.FirstOrDefault().AssignmentValue);
                                    break;
                                }
                            }
                            else
                            {
                                // Choosing a function other than the button's current one opens it
                                // with no prior value.
                                DisplayUI((selectedFunction as AssignmentFunctions).FunctionName, string.Empty);
                                break;
                            }
                        }
                    }
                }
                // Runs after either branch, even when no focused button was found. Entries are
                // matched by exact, case-sensitive FunctionName, so every entry sharing the chosen
                // name is marked selected and all others are cleared.
                foreach (AssignmentFunctions listedFunction in (sender as ListBox).Items)
                {
                    if (listedFunction.FunctionName == (selectedFunction as AssignmentFunctions).FunctionName)
                    {
                        listedFunction.IsSelected = true;
                    }
                    else
                    {
                        listedFunction.IsSelected = false;
                    }
                }
            }
        }
        /// <summary>
        /// Handles property changes raised by an InterdeviceModel. The sender is cast to
        /// InterdeviceModel in every branch, and the cancel/save buttons reflect whether the change
        /// counts as an edit.
        /// </summary>
        private void InterdeviceModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any of these properties always counts as an edit and enables
            // cancel/save.
            if (e.PropertyName == "IsSensitivityChanged" ||
                e.PropertyName == "SelectedProfile" ||
                e.PropertyName == "SelectedKeyMappingProfile" ||
                e.PropertyName == "SwitchLightpacsProfile" ||
                e.PropertyName == "SwitchLightpacsKeymap")
            {
                EnableCancelSaveButton();
            }
            else if (e.PropertyName == "SelectedLightPac")
            {
                // A lightpac change counts as an edit only when IsCallBackFromEdit is false.
                // Changes raised with that flag set leave the buttons as they are.
                if (!(sender as InterdeviceModel).IsCallBackFromEdit)
                {
                    EnableCancelSaveButton();
                }
            }
            else if (e.PropertyName == "SelectedOption" ||
                e.PropertyName == "SelectedProfileAction")
            {
                // Changing the option or the action enables cancel/save only while an action other
                // than None is chosen. Going back to None disables them again.
                if ((sender as InterdeviceModel).SelectedProfileAction != InterDevice_ProfileNavigationAssignment.None)
                {
                    EnableCancelSaveButton();
                }
                else
                {
                    DisableCancelSaveButton();
                }
            }
            else if (e.PropertyName == "SelectedDevice")
            {
                // Choosing a disabled device disables cancel/save. Choosing an enabled device, or
                // clearing the device, leaves the buttons unchanged.
                if ((sender as InterdeviceModel).SelectedDevice != null && !(sender as InterdeviceModel).SelectedDevice.Enabled)
                {
                    DisableCancelSaveButton();
                }
            }

            else if (e.PropertyName == "IsDevicesCollectionChanged")
            {
                (oldButtonActionBaseModel as InterdeviceModel).ConnectedDevices = (GetSetObjIBaseModel as InterdeviceModel).ConnectedDevices;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedDevice = (GetSetObjIBaseModel as InterdeviceModel).SelectedDevice;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedProfile = (GetSetObjIBaseModel as InterdeviceModel).SelectedProfile;
                (oldButtonActionBaseModel as InterdeviceModel).DeviceProfiles = (GetSetObjIBaseModel as InterdeviceModel).DeviceProfiles;
                (oldButtonActionBaseModel as InterdeviceModel).KeyMappingProfiles = (GetSetObjIBaseModel as InterdeviceModel).KeyMappingProfiles;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedKeyMappingProfile = (GetSetObjIBaseModel as InterdeviceModel).SelectedKeyMappingProfile;
                (oldButtonActionBaseModel as InterdeviceModel).ObjSensitivityModel = (GetSetObjIBaseModel as InterdeviceModel).ObjSensitivityModel;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedOption = (GetSetObjIBaseModel as InterdeviceModel).SelectedOption;
                (oldButtonActionBaseModel as InterdeviceModel).ValuesToBeLoaded = (GetSetObjIBaseModel as InterdeviceModel).ValuesToBeLoaded;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedProfileAction = (GetSetObjIBaseModel as InterdeviceModel).SelectedProfileAction;
                (oldButtonActionBaseModel as InterdeviceModel).SelectedLightPac = (GetSetObjIBaseModel as InterdeviceModel).SelectedLightPac;
                (oldButtonActionBaseModel as InterdeviceModel).ShowKeymaps = (GetSetObjIBaseModel as InterdeviceModel).ShowKeymaps;
                (oldButtonActionBaseModel as InterdeviceModel).SwitchLightpacsProfile = (GetSetObjIBaseModel as InterdeviceModel).SwitchLightpacsProfile;
                (oldButtonActionBaseModel as InterdeviceModel).SwitchLightpacsKeymap = (GetSetObjIBaseModel as InterdeviceModel).SwitchLightpacsKeymap;
                (oldButtonActionBaseModel as InterdeviceModel).Options = (GetSetObjIBaseModel as InterdeviceModel).Options;
            }
            // Runs for every property name, including names that none of the branches above match.
            // Both indicators are hidden first and then re-shown only if the sender's current
            // state calls for them.
            onthefly.Visibility = Visibility.Collapsed;
            InvalidOBMFunctionMsg.Visibility = Visibility.Collapsed;
            // With no selected option, both indicators stay hidden.
            if ((sender as InterdeviceModel).SelectedOption != null)
            {
                if ((sender as InterdeviceModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                {
                    // The null-conditional chain leaves the panel hidden when the sensitivity
                    // model, its selected type or its Type text is missing. Otherwise the Type is
                    // compared with the On_The_Fly_Sensitivity resource, ignoring case.
                    if ((sender as InterdeviceModel).ObjSensitivityModel?.SelectedType?.Type?.ToUpper() == Application.Current.TryFindResource("On_The_Fly_Sensitivity").ToString().ToUpper())
                    {
                        onthefly.Visibility = Visibility.Visible;
                    }
                }
                // The OBM message depends only on the current device reporting IsOBMSupported. It
                // is shown for any selected option, not just sensitivity.
                if (DeviceHelper.GetDeviceInstance(Ixtelin.Synapse3.Common.ApplicationSetting.GetApplicationSettingInstance().CurrentDevice).IsOBMSupported)
                {
                    InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
        }
    }

}
