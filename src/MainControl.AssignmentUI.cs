/*
 * Turns a chosen function category and its saved assignment text into the editing model behind the
 * button-assignment panel. The category is upper-cased and compared, branch by branch, with
 * localized resource strings; the first match builds and fills a model, stores it in
 * GetSetObjIBaseModel, and stores a copy made after filling in oldButtonActionBaseModel as the
 * starting baseline. Several branches then attach a PropertyChanged handler to the stored model.
 * They also set CanSwitchProfiles.Tag, or show InvalidOBMFunctionMsg either outright or when
 * UtilityFunctions.IsValid rejects a Mapping built from the model. Interdevice and profile-switch
 * assignments are parsed from pipe-separated fields, and an unrecognized category falls back to a
 * blank default model.
 */
using Contract.LightingEffectsLib;
using Contract.MappingsLib;
using Ixtelin.JamieChroma.UIModels;
using Ixtelin.Synapse3.ButtonAssignment;
using Ixtelin.Synapse3.ButtonAssignmentFactory;
using Ixtelin.Synapse3.ButtonAssignmentFactory.Contracts;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.InterdeviceControl;
using Ixtelin.Synapse3.Lighting;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.TurboMode;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// cChoice must not be null because it is upper-cased in every comparison. Each resource
        /// key tested before the matching one must also resolve to a string, since the lookup
        /// result is upper-cased directly. An empty assignment means nothing was saved; most
        /// branches check this with != string.Empty, so a null assignment is treated as present.
        /// </summary>
        public void UpdateAssignmentUI(string cChoice, string assignment)
        {
            // Resets the tag on every call, so a tag set by an earlier switch-profile or lightpack
            // call does not carry over to another category. Only those two branches change it
            // again.
            CanSwitchProfiles.Tag = CanSwitchProfilesMessage.CanSwitchProfiles;
            // The message starts hidden on each call, and each branch decides on its own whether
            // to show it. Without this reset, a warning from the previous category would stay on
            // screen.
            this.InvalidOBMFunctionMsg.Visibility = Visibility.Collapsed;
            // Both sides are upper-cased, so "default" and "DEFAULT" match the same resource. The
            // branches are tried top to bottom and the first match wins.
            if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_DEFAULT")).ToUpper()))
            {
                // DefaultKey is replaced only when something was saved; otherwise the model keeps
                // its own initial key.
                DefaultModel defaultModel = new DefaultModel();
                if (assignment != string.Empty)
                    defaultModel.DefaultKey = assignment;
                // The baseline is copied only after the model has been filled, so it records the
                // loaded state rather than a blank one. Every branch below uses the same order.
                this.GetSetObjIBaseModel = defaultModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<DefaultModel>(defaultModel);
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_MOUSE_FUNCTION")).ToUpper()))
            {
                // The fallback below keeps the model's preselected entry when the lookup fails.
                // That entry must not be null, because its Id is read further down.
                MouseFunctionModel mouseFunctionModel = new MouseFunctionModel();
                // A saved value that matches no listed function keeps the model's own selection,
                // as an empty one does.
                if (assignment != string.Empty)
                    mouseFunctionModel.SelectedFunction = mouseFunctionModel.Functions.Find(a => a.Function.Equals(assignment, StringComparison.InvariantCultureIgnoreCase)) ?? mouseFunctionModel.SelectedFunction;
                // The handler is attached to the stored model, which is the same object as
                // mouseFunctionModel, and not to the baseline copy.
                this.GetSetObjIBaseModel = mouseFunctionModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<MouseFunctionModel>(mouseFunctionModel);
                ((MouseFunctionModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.MouseModel_PropertyChanged);
                // This Mapping exists only to be validated; it is built from the selected
                // function's Id and is not stored anywhere.
                Mapping mapping = new Mapping()
                {
                    MappingGroup = MappingGroup.MouseGroup
                };
                // Ids 0 to 9 map one-to-one onto mouse assignments; for example, Id 3 gives
                // MouseDoubleClick and Id 6 gives MouseScrollUp. Any other Id leaves
                // MouseAssignment at whatever the Mapping set up by default.
                if (mouseFunctionModel.SelectedFunction.Id == 0)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseLeftClick;
                else if (mouseFunctionModel.SelectedFunction.Id == 1)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseRightClick;
                else if (mouseFunctionModel.SelectedFunction.Id == 2)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseMiddleClick;
                else if (mouseFunctionModel.SelectedFunction.Id == 3)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseDoubleClick;
                else if (mouseFunctionModel.SelectedFunction.Id == 4)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseBackward;
                else if (mouseFunctionModel.SelectedFunction.Id == 5)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseForward;
                else if (mouseFunctionModel.SelectedFunction.Id == 6)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseScrollUp;
                else if (mouseFunctionModel.SelectedFunction.Id == 7)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseScrollDown;
                else if (mouseFunctionModel.SelectedFunction.Id == 8)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseScrollLeft;
                else if (mouseFunctionModel.SelectedFunction.Id == 9)
                    mapping.MouseGroup.MouseAssignment = MouseAssignment.MouseScrollRight;
                // The warning appears only when the validator rejects the mapping, so a mouse
                // assignment can load with no message at all.
                if (!UtilityFunctions.IsValid(mapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_KEYBOARD_FUNCTION")).ToUpper()))
            {
                // The saved assignment text is ignored here. The value comes from the keyboard
                // helper, keyed by the button currently being edited and by whether the selected
                // profile is in dual mode (passed as IsHyperShift).
                KeyboardFunctionModel keyboardFunctionModel = new KeyboardFunctionModel();
                // Reads ButtonAction from the application settings singleton, so that setting must
                // already point at the button being edited before this branch runs.
                keyboardFunctionModel.RebindKeyTo = this._keyboardFunctionCommon.GetKeyboardFunctionAssignmentValue(new ButtonKeyAssignment()
                {
                    ButtonKey = ApplicationSetting.GetApplicationSettingInstance().ButtonAction,
                    IsHyperShift = this.objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode
                });
                this.GetSetObjIBaseModel = keyboardFunctionModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<KeyboardFunctionModel>(keyboardFunctionModel);
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_Text")).ToUpper()))
            {
                // Saved text replaces TextValue only when it is non-empty.
                TextFunctionModel textFunctionModel = new TextFunctionModel();
                if (assignment != string.Empty)
                    textFunctionModel.TextValue = assignment;
                this.GetSetObjIBaseModel = textFunctionModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<TextFunctionModel>(textFunctionModel);
                // For text assignments the warning is shown unconditionally, with no validation
                // step.
                this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_INTERDEVICE")).ToUpper()))
            {
                // The dual-mode flag of the selected profile is passed to the model's constructor,
                // so the model is built for the profile's current mode.
                InterdeviceModel data = new InterdeviceModel(this.objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode);
                // Fills the device list before parsing, because the saved device is looked up in
                // it and may be appended to it.
                data.ConnectedDevices = InterdeviceHelper.GetConnectedDevices(false);
                // Both lightpack flags start false. Only a parsed assignment with a sixth field
                // turns one of them on.
                data.SwitchLightpacsKeymap = false;
                data.SwitchLightpacsProfile = false;
                // A saved interdevice assignment is pipe-separated: field 0 is the product id, 1
                // the edition id, 2 the option, 3 the sub-kind, and 4 onward its details. For
                // example "12|3|<option>|SWITCHPROFILE|<guid>" selects product 12, edition 3.
                if (assignment != string.Empty)
                {
                    data.ValuesToBeLoaded = true;
                    // Fields 0 to 2 are read unconditionally, so fewer than three fields throws
                    // IndexOutOfRangeException. Convert.ToUInt16 throws on non-numeric ids or
                    // values above 65535.
                    string[] assignmentValue = assignment.Split('|');
                    // A device counts as already present only when both its product id and its
                    // edition id match.
                    if (!data.ConnectedDevices.Any<ConnectedDevice>(p =>
                    {
                        if (p.Device.Product_ID == Convert.ToUInt16(assignmentValue[0]))
                            return p.Device.Edition_ID == Convert.ToUInt16(assignmentValue[1]);
                        return false;
                    }))
                    {
                        Contract.Common.Device device = new Contract.Common.Device()
                        {
                            Product_ID = (uint)Convert.ToUInt16(assignmentValue[0]),
                            Edition_ID = (uint)Convert.ToUInt16(assignmentValue[1]),
                            Name = string.Empty
                        };
                        // Device resources are added before the name lookup so that the
                        // "product_edition" key can resolve; product 12, edition 3 looks up
                        // "12_3".
                        UtilityFunctions.AddDeviceResources(device);
                        device.Name = Application.Current.TryFindResource(device.Product_ID + "_" + device.Edition_ID)?.ToString();
                        // FindResource throws when the key is missing, unlike TryFindResource, so
                        // "DeviceNotFound" must exist whenever the device name cannot be resolved.
                        if (string.IsNullOrEmpty(device.Name))
                            device.Name = Application.Current.FindResource("DeviceNotFound").ToString();
                        data.ConnectedDevices.Add(new ConnectedDevice()
                        {
                            Device = device,
                            Enabled = false
                        });
                        UtilityFunctions.Sort<ConnectedDevice>(data.ConnectedDevices, (a, b) => a.CompareTo(b));
                    }
                    data.SelectedDevice = data.ConnectedDevices.FirstOrDefault<ConnectedDevice>(p =>
                    {
                        if (p.Device.Product_ID == Convert.ToUInt16(assignmentValue[0]))
                            return p.Device.Edition_ID == Convert.ToUInt16(assignmentValue[1]);
                        return false;
                    });
                    data.IsSelectedDeviceMapped = true;
                    // Field 2 becomes the selected option; it is then compared exactly, case
                    // included, with the localized option names below.
                    data.SelectedOption = new InterdeviceOptions()
                    {
                        Option = assignmentValue[2].ToString()
                    };
                    // Calling ToString on the lookup result requires each option resource that is
                    // compared to exist; a missing key throws NullReferenceException.
                    if (data.SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                    {
                        // The sensitivity type is matched case-insensitively against field 3.
                        // SelectedType becomes null when no type matches.
                        data.ObjSensitivityModel.SelectedType = data.ObjSensitivityModel.SensitivityTypes.Find(a => a.Type.ToUpper() == assignmentValue[3].ToUpper());
                        // Only the clutch type carries extra fields: 4 is the XY-enabled flag and
                        // 5 and 6 are the X and Y values. For example "…|<clutch>|True|800|400"
                        // enables XY with X 800 and Y 400. Convert.ToBoolean accepts "True" or
                        // "False" in any case.
                        if (assignmentValue[3].ToUpper() == ((string)Application.Current.TryFindResource("Sensitivity_Clutch")).ToUpper())
                        {
                            data.ObjSensitivityModel.Stage.IsXYSensitivityEnabled = Convert.ToBoolean(assignmentValue[4]);
                            data.ObjSensitivityModel.Stage.XValue = Convert.ToInt32(assignmentValue[5]);
                            data.ObjSensitivityModel.Stage.YValue = Convert.ToInt32(assignmentValue[6]);
                        }
                    }
                    else if (data.SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                    {
                        // Field 3 is matched against literal tokens, case-sensitively. Any other
                        // token leaves SelectedProfileAction as the model set it.
                        switch (assignmentValue[3])
                        {
                            case "SWITCHKEYMAP":
                                // new Guid throws FormatException when field 4 is not a
                                // well-formed GUID.
                                Guid guid = new Guid(assignmentValue[4]);
                                // Only the Id is filled in; the keymap is identified by its GUID
                                // alone.
                                data.SelectedKeyMappingProfile = new Contract.KeymappingsLib.Keymapping()
                                {
                                    Id = guid
                                };
                                data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.KeymappingNavigation;
                                // A sixth field holds the lightpack GUID to switch along with the
                                // keymap. With exactly five fields no lightpack is set and
                                // SwitchLightpacsKeymap stays false.
                                if (assignmentValue.Length == 6)
                                {
                                    Guid lightPacId = new Guid(assignmentValue[5]);
                                    data.SelectedLightPac = new LightingEffects()
                                    {
                                        Guid = lightPacId
                                    };
                                    data.SwitchLightpacsKeymap = true;
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.KeymappingNavigation;
                                }
                                break;
                            case "KEYMAPNAVIGATION":
                                // Field 4 is compared exactly with the localized name of each
                                // navigation action. If none matches, no action is set.
                                if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.NextKeymap))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.NextKeymap;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.PrevKeymap))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.PrevKeymap;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleUpKeyMapping))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleUpKeyMapping;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleDownKeyMapping))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleDownKeyMapping;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.FirstKeymap))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.FirstKeymap;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.LastKeymap))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.LastKeymap;
                                break;
                        }
                    }
                    else if (data.SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                    {
                        // Uses the same layout as the keymap option: field 3 picks between
                        // navigation and loading a specific profile.
                        switch (assignmentValue[3])
                        {
                            case "PROFILENAVIGATION":
                                // Each comparison uses the localized display text, so a saved
                                // value only matches in the language it was written in.
                                if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.NextProfile))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.NextProfile;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.PrevProfile))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.PrevProfile;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklist))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklist;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.FirstProfile))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.FirstProfile;
                                else if (assignmentValue[4] == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.LastProfile))
                                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.LastProfile;
                                break;
                            case "SWITCHPROFILE":
                                // Field 4 must be a valid GUID or the constructor throws. The
                                // profile is represented only by that id.
                                Guid profileId = new Guid(assignmentValue[4]);
                                data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.LoadProfile;
                                data.SelectedProfile = new Contract.Common.Profile()
                                {
                                    ProfileId = profileId
                                };
                                // Six fields add a lightpack GUID, and only then does
                                // SwitchLightpacsProfile become true.
                                if (assignmentValue.Length == 6)
                                {
                                    Guid lightPacId = new Guid(assignmentValue[5]);
                                    data.SelectedLightPac = new LightingEffects()
                                    {
                                        Guid = lightPacId
                                    };
                                    data.SwitchLightpacsProfile = true;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // With nothing saved, the first connected device is preselected, or null when
                    // no device is connected. The action is cleared and the device is marked as
                    // not mapped.
                    data.SelectedDevice = data.ConnectedDevices.FirstOrDefault<ConnectedDevice>();
                    data.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.None;
                    data.IsSelectedDeviceMapped = false;
                }
                // The stored model and the baseline are each set from a Copy of the same filled
                // data. The handler is attached to the stored model only.
                this.GetSetObjIBaseModel = ObjectExtensions.Copy<InterdeviceModel>(data);
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<InterdeviceModel>(data);
                ((InterdeviceModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.InterdeviceModel_PropertyChanged);
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_MACRO")).ToUpper()))
            {
                // The macro category is handled entirely by UpdateMacroSettings, which receives
                // the raw assignment; this method sets no model of its own for it.
                this.UpdateMacroSettings(assignment);
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_SWITCH_PROFILE")).ToUpper()))
            {
                // SwitchLightpacsProfile is reset before parsing, so only a saved three-field
                // assignment turns it on.
                SwitchProfileModel switchProfileModel = new SwitchProfileModel();
                // Profiles are fetched for the handle of the current device, so CurrentDevice must
                // hold a Contract.Common.Device or the cast throws.
                switchProfileModel.AllProfiles = this.objProfileControllerClient.GetProfilesByDeviceHandle(((Contract.Common.Device)ApplicationSetting.GetApplicationSettingInstance().CurrentDevice).Handle);
                // Removes the profile being edited so it is not offered as a target. If the list
                // holds no equal entry, Remove changes nothing.
                switchProfileModel.AllProfiles.Remove(this.objCurrentSelectedProfile);
                switchProfileModel.SwitchLightpacsProfile = false;
                // When any profiles remain, they are sorted by Name and the first one is
                // preselected. For example, "Work" and "Game" become ["Game", "Work"] with "Game"
                // selected.
                if (switchProfileModel.AllProfiles.Count > 0)
                {
                    switchProfileModel.AllProfiles = Enumerable.ToList<Contract.Common.Profile>(Enumerable.OrderBy<Contract.Common.Profile, string>(switchProfileModel.AllProfiles, q => q.Name));
                    switchProfileModel.SelectedProfile = switchProfileModel.AllProfiles[0];
                }
                // Navigation actions are recognized by exact comparison with their localized
                // names. Only text that matches none of them is parsed as a specific profile.
                if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.NextProfile))
                    switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.NextProfile;
                else if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.PrevProfile))
                    switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.PrevProfile;
                else if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklist))
                    switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklist;
                else if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse))
                    switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse;
                else if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.FirstProfile))
                {
                    switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.FirstProfile;
                }
                else
                {
                    if (assignment == UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.LastProfile))
                        switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.LastProfile;
                    else if (!string.IsNullOrEmpty(assignment))
                    {
                        // The profile form is pipe-separated: field 1 is the profile GUID and an
                        // optional field 2 is a lightpack GUID. Field 0 is not read here.
                        string[] assignmentValue = assignment.Split('|');
                        // FirstOrDefault yields null when the saved profile is not in the list,
                        // for example when it is the profile removed above. A new Guid is parsed
                        // for each element tested, so a malformed field throws.
                        switchProfileModel.SelectedProfile = Enumerable.FirstOrDefault<Contract.Common.Profile>(switchProfileModel.AllProfiles, P => P.ProfileId == new Guid(assignmentValue[1]));
                        switchProfileModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.LoadProfile;
                        // A third field means a lightpack switch as well. The lightpack is looked
                        // up in the model's own LightPacs by GUID and is null if not found.
                        if (Enumerable.Count<string>(assignmentValue) > 2)
                        {
                            switchProfileModel.SwitchLightpacsProfile = true;
                            switchProfileModel.SelectedLightPac = Enumerable.FirstOrDefault<LightingEffects>(switchProfileModel.LightPacs, x => x.Guid == new Guid(assignmentValue[2]));
                        }
                    }
                }
                this.GetSetObjIBaseModel = switchProfileModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<SwitchProfileModel>(switchProfileModel);
                // The tag tells the panel whether any target profiles exist, switching to
                // NoProfilesFound when the filtered list is empty.
                this.CanSwitchProfiles.Tag = switchProfileModel.AllProfiles.Count > 0 ? CanSwitchProfilesMessage.CanSwitchProfiles : CanSwitchProfilesMessage.NoProfilesFound;
                // The handler and the warning are applied only when a profile is selected. With an
                // empty list, or a saved profile that is not found, the model stays without a
                // handler.
                if (switchProfileModel.SelectedProfile != null)
                {
                    ((SwitchProfileModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.SwitchProfileModel_PropertyChanged);
                    this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_Switch")).ToUpper()))
            {
                // Uses the control's shared lightpack list as the model's list; it is assigned
                // here, not copied.
                SwitchLightingModel switchLightingModel = new SwitchLightingModel();
                switchLightingModel.AllLightpacs = this.objLightPacks;
                // When lightpacks exist, the one currently active is preselected. A saved name
                // below replaces that choice.
                if (switchLightingModel.AllLightpacs != null && switchLightingModel.AllLightpacs.Count > 0)
                    switchLightingModel.SelectedLightpac = this.effectsClient.GetActiveLightPacSync();
                if (assignment != string.Empty)
                {
                    // Matches by exact Name. When no lightpack has that name, SelectedLightpac
                    // becomes null, replacing the active-lightpack preselection.
                    switchLightingModel.SelectedLightpac = Enumerable.FirstOrDefault<Contract.LightingEffectsLib.LightingEffects>(Enumerable.Where<Contract.LightingEffectsLib.LightingEffects>(this.objLightPacks, P => P.Name == assignment));
                }
                this.GetSetObjIBaseModel = switchLightingModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<SwitchLightingModel>(switchLightingModel);
                // An empty lightpack list switches the tag to NoLightPacksCreated.
                this.CanSwitchProfiles.Tag = switchLightingModel.AllLightpacs.Count > 0 ? CanSwitchProfilesMessage.CanSwitchProfiles : CanSwitchProfilesMessage.NoLightPacksCreated;
                // The handler and the validation run only when a lightpack is selected. The
                // warning shows when the validator rejects a Mapping that carries it.
                if (switchLightingModel.SelectedLightpac != null)
                {
                    ((SwitchLightingModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.SwitchLightingModel_PropertyChanged);
                    if (!UtilityFunctions.IsValid(new Mapping()
                    {
                        MappingGroup = MappingGroup.LightpacGroup,
                        LightpacGroup = switchLightingModel.SelectedLightpac
                    }))
                        this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_BRIGHTNESS")).ToUpper()))
            {
                // The saved text is matched exactly against each entry's Function. When nothing
                // matches, including an empty assignment, the first entry is used; the result is
                // null only if the list is empty.
                LightingBrightnessModel lightingBrightnessModel = new LightingBrightnessModel();
                LightingBrightnessFunction brightnessFunction = Enumerable.FirstOrDefault<LightingBrightnessFunction>(lightingBrightnessModel.AllLightingAssignments, x => x.Function == assignment);
                if (brightnessFunction == null)
                    brightnessFunction = Enumerable.FirstOrDefault<LightingBrightnessFunction>(lightingBrightnessModel.AllLightingAssignments);
                lightingBrightnessModel.SelectedLightingAssignment = brightnessFunction;
                this.GetSetObjIBaseModel = lightingBrightnessModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<LightingBrightnessModel>(lightingBrightnessModel);
                // With no selection, neither the handler nor the validation runs.
                if (lightingBrightnessModel.SelectedLightingAssignment != null)
                {
                    ((LightingBrightnessModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.LightingBrightnessModel_PropertyChanged);
                    // The nested initializer LightingGroup = { … } sets LightingAssignment on the
                    // LightingGroup that the new Mapping already holds, rather than creating a new
                    // one; Mapping must therefore create that object itself.
                    if (!UtilityFunctions.IsValid(new Mapping()
                    {
                        MappingGroup = MappingGroup.LightingGroup,
                        LightingGroup = {
              LightingAssignment = lightingBrightnessModel.SelectedLightingAssignment.Key
            }
                    }))
                        this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_LAUNCH_PROGRAM")).ToUpper()))
            {
                // Saved text ending in ".exe", in any case, is taken as a program path; anything
                // else non-empty is taken as a site address. For example "tool.EXE" becomes a
                // program, while "notes.txt" becomes a site address.
                LaunchProgramsModel launchProgramsModel = new LaunchProgramsModel();
                if (assignment != string.Empty)
                {
                    if (assignment.ToLower().EndsWith(".exe"))
                    {
                        launchProgramsModel.ProgramPath = assignment;
                        launchProgramsModel.SelectedProgram = true;
                        launchProgramsModel.SelectedWebsite = false;
                    }
                    else
                    {
                        launchProgramsModel.SiteAddress = assignment;
                        launchProgramsModel.SelectedProgram = false;
                        launchProgramsModel.SelectedWebsite = true;
                    }
                }
                // The stored model is a new instance that receives the four parsed values one by
                // one, so it is a different object from launchProgramsModel.
                this.GetSetObjIBaseModel = new LaunchProgramsModel();
                this.oldButtonActionBaseModel = new LaunchProgramsModel();
                ((LaunchProgramsModel)this.GetSetObjIBaseModel).ProgramPath = launchProgramsModel.ProgramPath;
                ((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedProgram = launchProgramsModel.SelectedProgram;
                ((LaunchProgramsModel)this.GetSetObjIBaseModel).SiteAddress = launchProgramsModel.SiteAddress;
                ((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedWebsite = launchProgramsModel.SelectedWebsite;
                // The baseline that remains in effect is the one set here, from the parsed model.
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<LaunchProgramsModel>(launchProgramsModel);
                // As with text, the warning is shown for every launch-program assignment, whatever
                // was parsed.
                this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_MULTIMEDIA")).ToUpper()))
            {
                // The saved function is matched case-insensitively. When nothing matches, the
                // model's own selection is kept; it must not be null because its Id is read below.
                MultimediaModel multimediaModel = new MultimediaModel();
                if (assignment != string.Empty)
                    multimediaModel.SelectedFunction = multimediaModel.MultimediaFunctions.Find(
                        a => a.Function.ToUpper() == assignment.ToUpper()) ?? multimediaModel.SelectedFunction;
                this.GetSetObjIBaseModel = multimediaModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<MultimediaModel>(multimediaModel);
                ((MultimediaModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.MultimediaModel_PropertyChanged);
                Mapping mapping = new Mapping()
                {
                    MappingGroup = MappingGroup.MultimediaGroup
                };
                // Ids 0 to 9 map onto multimedia assignments; for example, Id 2 gives
                // MultimediaPlayPause and Id 6 gives MultimediaVolumeUp. Other Ids leave the
                // Mapping's default.
                if (multimediaModel.SelectedFunction.Id == 0)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaPreviousTrack;
                else if (multimediaModel.SelectedFunction.Id == 1)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaNextTrack;
                else if (multimediaModel.SelectedFunction.Id == 2)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaPlayPause;
                else if (multimediaModel.SelectedFunction.Id == 3)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaStop;
                else if (multimediaModel.SelectedFunction.Id == 4)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaMute;
                else if (multimediaModel.SelectedFunction.Id == 5)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaVolumeDown;
                else if (multimediaModel.SelectedFunction.Id == 6)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaVolumeUp;
                else if (multimediaModel.SelectedFunction.Id == 7)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaCalculator;
                else if (multimediaModel.SelectedFunction.Id == 8)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaMyComputer;
                else if (multimediaModel.SelectedFunction.Id == 9)
                    mapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaMail;
                if (!UtilityFunctions.IsValid(mapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_WINDOWS_8_CHARMS")).ToUpper()))
            {
                // The charm is matched case-insensitively by Name, keeping the model's own
                // selection when nothing matches.
                Windows8CharmsModel windows8CharmsModel = new Windows8CharmsModel();
                if (assignment != string.Empty)
                    windows8CharmsModel.SelectedCharm = windows8CharmsModel.CharmsList.Find(
                        a => a.Name.ToUpper() == assignment.ToUpper()) ?? windows8CharmsModel.SelectedCharm;
                this.GetSetObjIBaseModel = windows8CharmsModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<Windows8CharmsModel>(windows8CharmsModel);
                ((Windows8CharmsModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.Window8CharmsModel_PropertyChanged);
                Mapping mapping = new Mapping()
                {
                    MappingGroup = MappingGroup.Win8CharmsGroup
                };
                // Ids 0 to 10, 12 and 13 have assignments; for example, Id 12 gives
                // ThreeFingerFlickUp. Id 11 and any other Id leave the Mapping's default value for
                // validation.
                if (windows8CharmsModel.SelectedCharm.Id == 0)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Search;
                else if (windows8CharmsModel.SelectedCharm.Id == 1)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Share;
                else if (windows8CharmsModel.SelectedCharm.Id == 2)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Start;
                else if (windows8CharmsModel.SelectedCharm.Id == 3)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Devices;
                else if (windows8CharmsModel.SelectedCharm.Id == 4)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Settings;
                else if (windows8CharmsModel.SelectedCharm.Id == 5)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.SnapScreenApp;
                else if (windows8CharmsModel.SelectedCharm.Id == 6)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.PlaceScreenAppLeft;
                else if (windows8CharmsModel.SelectedCharm.Id == 7)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.PlaceScreenAppRight;
                else if (windows8CharmsModel.SelectedCharm.Id == 8)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.TouchKeyboardAndHWR;
                else if (windows8CharmsModel.SelectedCharm.Id == 9)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.TouchGems;
                else if (windows8CharmsModel.SelectedCharm.Id == 10)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Help;
                else if (windows8CharmsModel.SelectedCharm.Id == 12)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.ThreeFingerFlickUp;
                else if (windows8CharmsModel.SelectedCharm.Id == 13)
                    mapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.ThreeFingerFlickDown;
                if (!UtilityFunctions.IsValid(mapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_WINDOWS_SHORTCUTS")).ToUpper()))
            {
                // The extra shortcuts are added before the lookup so that a saved value naming one
                // of them can be found.
                WindowsShortcutsModel windowsShortcutsModel = new WindowsShortcutsModel();
                this.AddMoreWindowsShortCut(windowsShortcutsModel);
                // The match is on the Shourtcut property, case-insensitively, and falls back to
                // the model's own selection.
                if (assignment != string.Empty)
                    windowsShortcutsModel.SelectedShortcut = windowsShortcutsModel.ShortcutsList.Find(
                        a => a.Shourtcut.ToUpper() == assignment.ToUpper()) ?? windowsShortcutsModel.SelectedShortcut;
                this.GetSetObjIBaseModel = windowsShortcutsModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<WindowsShortcutsModel>(windowsShortcutsModel);
                ((WindowsShortcutsModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.WindowShortcutsModel_PropertyChanged);
                Mapping mapping = new Mapping()
                {
                    MappingGroup = MappingGroup.WindowsShortcutGroup
                };
                // The Ids are tested out of numeric order, but each one is distinct, so the order
                // does not change the result. Ids 1 to 25 are covered; for example, 25 gives
                // WindowsFileExplorer and 3 gives ShowDesktop.
                if (windowsShortcutsModel.SelectedShortcut.Id == 1)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.CloseIMEWindow;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 2)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.OpenIMEWindow;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 25)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.WindowsFileExplorer;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 24)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ClickTaskManager;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 23)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Magnifier;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 22)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.MinimiseAllWindows;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 21)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.MaximiseWindows;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 20)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowAppSwitcher;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 19)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowRun;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 3)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowDesktop;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 4)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowApplication;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 5)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowCharmsBar;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 6)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.PeekAtDesktop;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 7)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowShareCharm;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 8)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowStartCharm;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 9)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowSettingsCharm;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 10)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowDevicesCharm;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 11)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ShowSearchCharm;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 12)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.StartScreenReader;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 13)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ChooseFromRecentApps;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 14)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ToggleMagnifier;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 15)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.CloseCurrentlyOpenWindow;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 16)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.CloseApplication;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 17)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.TaskSwitcher;
                else if (windowsShortcutsModel.SelectedShortcut.Id == 18)
                    mapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.WindowsPowerUser;
                // As in the other lookup-based branches, only a rejected mapping brings up the
                // warning.
                if (!UtilityFunctions.IsValid(mapping))
                {
                    this.InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                }
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_DISABLE")).ToUpper()))
            {
                // Disable carries no settings: the saved text is ignored and no handler or
                // validation is applied.
                DisableModel disableModel = new DisableModel();
                this.GetSetObjIBaseModel = disableModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<DisableModel>(disableModel);
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_IXTELIN_HYPERSHIFT")).ToUpper()))
            {
                // The saved text is ignored; the model is installed as is.
                HypershiftModel hypershiftModel = new HypershiftModel();
                this.GetSetObjIBaseModel = hypershiftModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<HypershiftModel>(hypershiftModel);
                // Makes the hypershift element visible. No branch of this method collapses it
                // again, so it remains shown after a later call with another category.
                this.razerhypershift.Visibility = Visibility.Visible;
            }
            else if (cChoice.ToUpper().Equals(((string)Application.Current.TryFindResource("Function_DIAL_MULTI_FUNCTION")).ToUpper()))
            {
                // No saved value is applied and no validation runs; only the change handler is
                // attached.
                DialMultiFunctionModel multiFunctionModel = new DialMultiFunctionModel();
                this.GetSetObjIBaseModel = multiFunctionModel;
                this.oldButtonActionBaseModel = ObjectExtensions.Copy<DialMultiFunctionModel>(multiFunctionModel);
                ((DialMultiFunctionModel)this.GetSetObjIBaseModel).PropertyChanged += new PropertyChangedEventHandler(this.DialMultiFunctionModel_PropertyChanged);
            }
            else
            {
                // An unrecognized category, or one whose resources do not match, ends with two
                // separate blank default models. The assignment is ignored and no handler is
                // attached.
                this.GetSetObjIBaseModel = new DefaultModel();
                this.oldButtonActionBaseModel = new DefaultModel();
            }
        }
    }
}
