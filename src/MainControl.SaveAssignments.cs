/*
 * Saves the assignment chosen in the button-assignment panel for the focused button of the
 * selected profile. It does this by building one Mapping and sending it through objMappingClient.
 * SaveNewAssignments finds the focused ButtonModel, validates the change, shows the busy
 * indicator, and looks up the device's current mapping for that key by wheel or dial input text or
 * by HID id and page. It then branches on the exact runtime type of GetSetObjIBaseModel to update
 * the button's displayed assignment and fill the matching group of the new mapping, sends it, and
 * rereads objKeyMappingList by device handle. For the three dial keys under a
 * DialMultiFunctionModel, it first saves each sibling dial key by refocusing it and calling itself
 * with isForAllDailKey set. In single mode, further passes move a hypershift mapping for the same
 * key into or out of the HyperShift group and resend the whole list, and the method ends by
 * refreshing key status and the button's binding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Contract.MappingsLib;
using Ixtelin.Synapse3.ButtonAssignmentFactory;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Saves the new assignments.
        /// </summary>
        public async Task SaveNewAssignments(bool isForAllDailKey = false)
        {
            // The save and cancel buttons are disabled before the focused button is even known, so
            // this happens ahead of every early return below. Each exit path therefore leaves them
            // in the state this call sets, and no step in this method turns them back on.
            DisableCancelSaveButton();
            // Stays null when no button in any group has IsFocused set. In that case it is handed
            // as null to the validation call that follows.
            ButtonModel objButtonModel = null;

            foreach (ButtonGroup group in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
            {
                // The focused button is the first ButtonModel with IsFocused set, scanning the
                // groups of the selected profile in their stored order.
                objButtonModel = group.ButtonList.Where(obj => obj.IsFocused).FirstOrDefault();
                if (objButtonModel != null)
                {
                    // Leaves the group loop at the first group that holds a focused button. Later
                    // groups are not searched, so if several buttons were focused, the earliest in
                    // group order is the one saved.
                    break;
                }
            }

            // Validation checks the focused button against the panel's current model. On failure
            // the method returns before the busy indicator is shown and before the profile is
            // marked as processing, so nothing has to be undone on this path.
            if (!Ixtelin.Synapse3.ButtonAssignmentFunctionHelper.ButtonAssignmentFunctionHelper.ValidateChangeInAssignment(
                    objButtonModel, GetSetObjIBaseModel))
            {
                return;
            }

            if (customizeTabBusyAnimation != null)
            {
                // The busy indicator and the processing mark go together: the profile id is added
                // to OBMProcessingProfilesIds only when the indicator exists. The early exits
                // below collapse the indicator and remove the id again.
                customizeTabBusyAnimation.Visibility = Visibility.Visible;
                UtilityFunctions.OBMProcessingProfilesIds.Add(objJamieChromaVM.SelectedProfile.DeviceProfile.ProfileId);
            }


            // The three keys treated as one dial: clickButtonMMR, wheelright and clickButtonMR.
            // When a dial multi-function model is saved on any one of them, the other two are
            // saved as well.
            List<string> dialKeyDetails = new List<string>
                { ButtonKeyType.clickButtonMMR.GetStringValue(), ButtonKeyType.wheelright.GetStringValue(), ButtonKeyType.clickButtonMR.GetStringValue() };
            // Calls with isForAllDailKey false fan out; the recursive calls pass true, so they
            // save only their own key and never recurse again. Example: with clickButtonMR
            // focused, dialModels holds the wheelright and clickButtonMMR buttons. Each is
            // focused, saved by an awaited recursive call, and unfocused in turn, and then the
            // rest of this call saves clickButtonMR itself.
            if (!isForAllDailKey && dialKeyDetails.Contains(objButtonModel.ButtonKey) && this.GetSetObjIBaseModel.GetType() == typeof(DialMultiFunctionModel))
            {
                // Clearing focus on the current button keeps the recursive call's focus scan,
                // which takes the first focused button in group order, from picking this button
                // instead of the sibling.
                objButtonModel.IsFocused = false;
                // Siblings are taken from all groups and exclude the current key, so each of the
                // other dial keys present in the profile is saved once.
                var dialModels = objJamieChromaVM.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList)
                    .Where(key => dialKeyDetails.Contains(key.ButtonKey) && key.ButtonKey != objButtonModel.ButtonKey)
                    .ToList();

                foreach (var dialModel in dialModels)
                {
                    // Each step looks the button up again by ButtonKey across all groups.
                    // FirstOrDefault must find a match here; that holds because dialModels was
                    // built from those same groups.
                    objJamieChromaVM.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList).FirstOrDefault(x => x.ButtonKey == dialModel.ButtonKey).IsFocused = true;
                    // The sibling saves are awaited one at a time. Each one sends its mapping and
                    // rereads objKeyMappingList before the next starts, so a later save sees the
                    // state left by the earlier one.
                    await SaveNewAssignments(true);
                    objJamieChromaVM.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList).FirstOrDefault(x => x.ButtonKey == dialModel.ButtonKey).IsFocused = false;
                    // After each sibling, focus is also cleared on the button held in
                    // lastSelectedButtonModel, so only the next sibling is focused when the next
                    // recursive scan runs.
                    objJamieChromaVM.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList).FirstOrDefault(x => x.ButtonKey == lastSelectedButtonModel.ButtonKey).IsFocused = false;
                }
                // The current button is marked focused again before its own save continues with
                // the remaining steps of this call.
                objButtonModel.IsFocused = true;
            }

            // A button without both HID and PageID cannot be matched to a mapping, so nothing is
            // saved. No device reply will clear the busy state shown above, so it is cleared here.
            if (string.IsNullOrEmpty(objButtonModel.HID) || string.IsNullOrEmpty(objButtonModel.PageID))
            {
                if (customizeTabBusyAnimation != null)
                {
                    customizeTabBusyAnimation.Visibility = Visibility.Collapsed;
                }
                UtilityFunctions.OBMProcessingProfilesIds.Remove(objJamieChromaVM.SelectedProfile.DeviceProfile.ProfileId);
                return;
            }

            // The device mapping for this key is taken from objKeyMappingList. Wheel keys match on
            // DKMInput text. The two dial click keys match a fixed hardware key value on either
            // MouseInput or DKMInput. Every other key matches HID_Id and HID_Page parsed from the
            // button's strings.
            IEnumerable<Mapping> objMappingTemp = new List<Mapping>();
            if (objButtonModel.ButtonKey == ButtonKeyType.wheelup.GetStringValue())
            {
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_UP.GetStringValue());
            }
            else if (objButtonModel.ButtonKey == ButtonKeyType.wheeldown.GetStringValue())
            {
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_DOWN.GetStringValue());
            }
            else if (objButtonModel.ButtonKey == ButtonKeyType.wheelleft.GetStringValue())
            {
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_LEFT.GetStringValue());
            }
            else if (objButtonModel.ButtonKey == ButtonKeyType.wheelright.GetStringValue())
            {
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_RIGHT.GetStringValue());
            }
            else if (objButtonModel.ButtonKey == ButtonKeyType.clickButtonMR.GetStringValue())
            {
                string strHID3 = HardwareKeyType.DKM_DIAL_3.GetStringValue();
                // A mapping matches when either its MouseInput text or its DKMInput text equals
                // the DKM_DIAL_3 value.
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.MouseInput.ToString().Equals(strHID3) || p.DKMInput.ToString().Equals(strHID3));
            }
            else if (objButtonModel.ButtonKey == ButtonKeyType.clickButtonMMR.GetStringValue())
            {
                string strHID4 = HardwareKeyType.MouseMiddle.GetStringValue();
                // Same either-field rule as the clickButtonMR case, using the MouseMiddle value.
                objMappingTemp = objKeyMappingList.MappingList.Where(p => p.MouseInput.ToString().Equals(strHID4) || p.DKMInput.ToString().Equals(strHID4));
            }
            else
            {
                // Convert.ToUInt16 parses decimal text. It throws FormatException on a non-numeric
                // HID or PageID and OverflowException above 65535; empty values were ruled out
                // above. Example: HID "30" with PageID "7" matches a mapping whose HID_Id is 30
                // and HID_Page is 7.
                objMappingTemp = objKeyMappingList.MappingList.Where(p =>
                    p.KeyInput.HID_Id == Convert.ToUInt16(objButtonModel.HID) &&
                    p.KeyInput.HID_Page == Convert.ToUInt16(objButtonModel.PageID));
            }

            // The Where queries above are lazy; FirstOrDefault runs the query and yields null when
            // the key has no mapping in objKeyMappingList.
            Mapping objMapping = objMappingTemp.FirstOrDefault();

            // In dual mode, a matching mapping that has IsHyperShift set replaces the first match.
            // If none of the matches has that flag, the first match is kept.
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
            {
                if (objMappingTemp.Where(p => p.IsHyperShift).Count() > 0)
                {
                    objMapping = objMappingTemp.Where(p => p.IsHyperShift).FirstOrDefault();
                }
            }

            // objMappingsLocal is tagged with the current device and the selected profile and will
            // carry NewMapping alone. The first Set call therefore sends a single entry, not the
            // whole mapping list.
            Mappings objMappingsLocal = new Mappings();
            objMappingsLocal.Device =
                UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
            objMappingsLocal.Profile = objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile;
            // NewMapping is built from the key's existing mapping and marked non-default. The
            // branches below write only the groups their assignment type uses.
            Mapping NewMapping = new Mapping(objMapping);
            NewMapping.IsDefault = false;
            // Every branch tests the exact runtime type with GetType() ==. A subclass of one of
            // these models therefore matches none of them, and only the shared steps after the
            // chain run for it.
            if (this.GetSetObjIBaseModel.GetType() == typeof(DefaultModel))
            {
                // The button is relabelled with the DefaultModel's DefaultKey and marked unmapped
                // before the default mapping is looked up, so the label changes even when no
                // default exists for the key.
                objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Default);
                objButtonModel.IsMapped = false;
                objButtonModel.AssignmentValue = ((DefaultModel)this.GetSetObjIBaseModel).DefaultKey;
                UpdateAssignmentBinding(objButtonModel);
                // Stays -1 when _defaultMappings has no entry for the key, which keeps the mapping
                // constructed above.
                int index = -1;
                if (objButtonModel.ButtonKey == ButtonKeyType.wheelup.GetStringValue())
                {
                    // The default mapping is looked up in _defaultMappings with the same key rules
                    // used for the device mappings above.
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_UP.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.wheeldown.GetStringValue())
                {
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_DOWN.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.wheelleft.GetStringValue())
                {
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_LEFT.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.wheelright.GetStringValue())
                {
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_RIGHT.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.clickButtonMR.GetStringValue())
                {
                    string strHID3 = HardwareKeyType.DKM_DIAL_3.GetStringValue();
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == strHID3 || x.MouseInput.ToString() == strHID3);
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.clickButtonMMR.GetStringValue())
                {
                    string strHID4 = HardwareKeyType.MouseMiddle.GetStringValue();
                    index = _defaultMappings.MappingList.FindIndex(x => x.DKMInput.ToString() == strHID4 || x.MouseInput.ToString() == strHID4);
                }
                else
                {
                    // The HID case here compares decimal strings instead of numbers:
                    // Convert.ToString of HID_Id and HID_Page must equal HID and PageID exactly.
                    // Text such as "07" finds no entry here, although it parses to 7 in the lookup
                    // above.
                    index = _defaultMappings.MappingList.FindIndex(x => Convert.ToString(x.KeyInput.HID_Id) == objButtonModel.HID && Convert.ToString(x.KeyInput.HID_Page) == objButtonModel.PageID);
                }
                if (index >= 0)
                {
                    // NewMapping becomes that list entry itself, not a new object, because Mapping
                    // is a reference type. Later writes such as IsHyperShift therefore land on the
                    // entry in _defaultMappings. The IsDefault = false set earlier applied to the
                    // discarded object, so this entry keeps its own IsDefault.
                    NewMapping = _defaultMappings.MappingList[index];
                }
            }
            else
            {
                if (this.GetSetObjIBaseModel.GetType() == typeof(SwitchProfileModel))
                {
                    // This branch sets no label of its own. The UpdateAssignmentBinding call at
                    // the end of the method refreshes the button after the save.
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.SwitchProfile);
                    objButtonModel.IsMapped = true;

                    // ILAssignment is the starting group. It stays in place for the four
                    // navigation actions, which only fill ProfileNavigationGroup; the game-profile
                    // case below replaces it.
                    NewMapping.MappingGroup = MappingGroup.ILAssignment;
                    // A lightpac left from the copied mapping would read back as switched along;
                    // only the SwitchGameProfile case below names one.
                    NewMapping.LightpacGroup = new Contract.LightingEffectsLib.LightingEffects();

                    NewMapping.IsDefault = false;
                    switch (((SwitchProfileModel)this.GetSetObjIBaseModel).SelectedProfileAction)
                    {
                        case InterDevice_ProfileNavigationAssignment.SwitchGameProfile:
                            // A game-profile switch stores the target profile in ProfileGroup
                            // under ProfileNavigationAssignment. With SwitchLightpacsProfile
                            // ticked, it is stored under LightpacAssignment instead, carrying the
                            // selected lightpac.
                            NewMapping.MappingGroup = MappingGroup.ProfileNavigationAssignment;
                            NewMapping.ProfileNavigationGroup = new ProfileNavigationGroup();
                            NewMapping.ProfileGroup = ((SwitchProfileModel)this.GetSetObjIBaseModel).SelectedProfile;
                            if (((SwitchProfileModel)this.GetSetObjIBaseModel).SwitchLightpacsProfile)
                            {
                                NewMapping.MappingGroup = MappingGroup.LightpacAssignment;
                                NewMapping.LightpacGroup = ((SwitchProfileModel)this.GetSetObjIBaseModel).SelectedLightPac;
                            }
                            break;

                        case InterDevice_ProfileNavigationAssignment.ProfileNext:
                            {
                                // Next, previous and the two checklist actions differ only in the
                                // ProfileNavigationAssignment written to a fresh
                                // ProfileNavigationGroup. An action that matches no case keeps
                                // ILAssignment and whatever ProfileNavigationGroup the constructed
                                // mapping holds.
                                NewMapping.ProfileNavigationGroup = new ProfileNavigationGroup();
                                NewMapping.ProfileNavigationGroup.ProfileNavigationAssignment = ProfileNavigationAssignment.ProfileNext;
                            }
                            break;

                        case InterDevice_ProfileNavigationAssignment.ProfilePrevious:
                            {
                                NewMapping.ProfileNavigationGroup = new ProfileNavigationGroup();
                                NewMapping.ProfileNavigationGroup.ProfileNavigationAssignment =
                                    ProfileNavigationAssignment.ProfilePrevious;
                            }
                            break;

                        case InterDevice_ProfileNavigationAssignment.ProfileChecklist:
                            {
                                NewMapping.ProfileNavigationGroup = new ProfileNavigationGroup();
                                NewMapping.ProfileNavigationGroup.ProfileNavigationAssignment =
                                    ProfileNavigationAssignment.ProfileChecklist;
                            }
                            break;

                        case InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse:
                            NewMapping.ProfileNavigationGroup = new ProfileNavigationGroup();
                            NewMapping.ProfileNavigationGroup.ProfileNavigationAssignment =
                            ProfileNavigationAssignment.ProfileChecklistReverse;
                            break;
                    }
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(SwitchLightingModel))
                {
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.SwitchLighting);
                    objButtonModel.IsMapped = true;

                    // The button label is the lightpac's Name, while the mapping stores the
                    // selected lightpac object itself in LightpacGroup.
                    objButtonModel.AssignmentValue = ((SwitchLightingModel)this.GetSetObjIBaseModel).SelectedLightpac.Name;
                    UpdateAssignmentBinding(objButtonModel);

                    NewMapping.MappingGroup = MappingGroup.LightpacIndicator;
                    NewMapping.IsDefault = false;
                    NewMapping.LightpacGroup = ((SwitchLightingModel)this.GetSetObjIBaseModel).SelectedLightpac;
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(LightingBrightnessModel))
                {
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.LightingBrightness);
                    objButtonModel.IsMapped = true;

                    // The label is the Function text of the selected lighting item, while the
                    // mapping stores that item's Key.
                    objButtonModel.AssignmentValue =
                            ((LightingBrightnessModel)this.GetSetObjIBaseModel).SelectedLightingAssignment.Function.ToString();

                    UpdateAssignmentBinding(objButtonModel);

                    NewMapping.MappingGroup = MappingGroup.LightingManager;
                    NewMapping.IsDefault = false;
                    // Only LightingAssignment is written, into the LightingGroup NewMapping
                    // already has. The group object is not replaced, so its other fields keep
                    // their values.
                    NewMapping.LightingGroup.LightingAssignment = ((LightingBrightnessModel)this.GetSetObjIBaseModel).SelectedLightingAssignment.Key;
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(TextFunctionModel))
                {
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Text);
                    objButtonModel.IsMapped = true;
                    objButtonModel.AssignmentValue =
                        ((TextFunctionModel)this.GetSetObjIBaseModel).TextValue;
                    UpdateAssignmentBinding(objButtonModel);
                    NewMapping.MappingGroup = MappingGroup.Text;
                    // The text shown on the button is also the text stored in the mapping's
                    // TextBlockGroup.
                    NewMapping.TextBlockGroup.Text = objButtonModel.AssignmentValue;
                    // Each save gives the text block a new Guid, so saving the same text twice
                    // yields two different ids.
                    NewMapping.TextBlockGroup.Id = Guid.NewGuid();
                    NewMapping.IsDefault = false;
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(KeyboardFunctionModel))
                {
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Keyboard);
                    objButtonModel.IsMapped = true;
                    UpdateAssignmentBinding(objButtonModel);
                    NewMapping.MappingGroup = MappingGroup.KeyboardFunction;
                    NewMapping.IsDefault = false;
                    // scanCode, virtualKey, extendedKey and modifier are fields shared with the
                    // key capture code. All four at zero or None means nothing new was captured,
                    // so the key already in the existing KeyGroup is reused. They must be read
                    // before KeyGroup is replaced just below. Example: saving only a turbo change
                    // keeps the old scancode and modifier.
                    if (scanCode == 0 && virtualKey == 0 && extendedKey == ExtendedKey.None && modifier == Modifier.None)
                    {
                        scanCode = NewMapping.KeyGroup.KeyAssignment.Scancode;
                        virtualKey = NewMapping.KeyGroup.KeyAssignment.VirtualKey;
                        extendedKey = NewMapping.KeyGroup.KeyAssignment.ExtendedKey;
                        modifier = NewMapping.KeyGroup.KeyAssignment.Modifier;
                    }
                    // The fresh KeyGroup holds only the four key values;
                    // UpdateKeyboardFunctionMapping then works on the mapping built this way.
                    NewMapping.KeyGroup = new KeyGroup();
                    NewMapping.KeyGroup.KeyAssignment = new KeyAssignment();
                    NewMapping.KeyGroup.KeyAssignment.Scancode = scanCode;
                    NewMapping.KeyGroup.KeyAssignment.ExtendedKey = extendedKey;
                    NewMapping.KeyGroup.KeyAssignment.Modifier = modifier;
                    NewMapping.KeyGroup.KeyAssignment.VirtualKey = virtualKey;

                    _keyboardFunctionCommon.UpdateKeyboardFunctionMapping(NewMapping);
                    // Turbo state is read from TurboModeControl's DataContext. That DataContext
                    // must be a TurboModeModel, or the cast throws InvalidCastException.
                    NewMapping.KeyGroup.TurboMode.IsTurbo = ((TurboModeModel)TurboModeControl.DataContext).IsEnabled;
                    NewMapping.KeyGroup.TurboMode.KeysPerSecond = ((TurboModeModel)TurboModeControl.DataContext).TurboSpeed;
                    ((KeyboardFunctionModel)oldButtonActionBaseModel).RebindKeyTo = ((KeyboardFunctionModel)this.GetSetObjIBaseModel).RebindKeyTo;
                    // Turbo values pass through objLocalKeyboardModel into a new TurboModeModel on
                    // the current model. The current model therefore never holds the control's
                    // DataContext object itself.
                    objLocalKeyboardModel.TurboSpeed = ((TurboModeModel)TurboModeControl.DataContext).TurboSpeed;
                    objLocalKeyboardModel.IsEnabled = ((TurboModeModel)TurboModeControl.DataContext).IsEnabled;
                    ((KeyboardFunctionModel)this.GetSetObjIBaseModel).TurboMode = new TurboModeModel();
                    ((KeyboardFunctionModel)this.GetSetObjIBaseModel).TurboMode.IsEnabled = objLocalKeyboardModel.IsEnabled;
                    ((KeyboardFunctionModel)this.GetSetObjIBaseModel).TurboMode.TurboSpeed = objLocalKeyboardModel.TurboSpeed;
                    // The shared key fields are reset after use. The next keyboard save that
                    // captures nothing then falls back to the stored key instead of reusing these
                    // values.
                    scanCode = 0;
                    extendedKey = ExtendedKey.None;
                    modifier = Modifier.None;
                    virtualKey = 0;
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(MouseFunctionModel))
                {
                    // The button label is the selected function's name. Mouse models are also left
                    // out of the snapshot after the chain, so only this name is copied onto the
                    // old model.
                    objButtonModel.AssignmentValue =
                        ((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function;
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Mouse);
                    objButtonModel.IsMapped = true;
                    UpdateAssignmentBinding(objButtonModel);
                    NewMapping.IsDefault = false;
                    // A new MouseGroup replaces the one from the existing mapping before turbo is
                    // set on it. The MouseAssignment therefore comes only from the name
                    // comparisons below.
                    NewMapping.MouseGroup = new MouseGroup();
                    NewMapping.MappingGroup = MappingGroup.MouseFunction;
                    NewMapping.MouseGroup.TurboMode.IsTurbo = ((TurboModeModel)TurboModeControl.DataContext).IsEnabled;
                    NewMapping.MouseGroup.TurboMode.KeysPerSecond = ((TurboModeModel)TurboModeControl.DataContext).TurboSpeed;
                    ((MouseFunctionModel)oldButtonActionBaseModel).SelectedFunction.Function =
                        ((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function;
                    objLocalMouseModel.TurboSpeed = ((TurboModeModel)TurboModeControl.DataContext).TurboSpeed;
                    objLocalMouseModel.IsEnabled = ((TurboModeModel)TurboModeControl.DataContext).IsEnabled;
                    ((MouseFunctionModel)this.GetSetObjIBaseModel).TurboMode = new TurboModeModel();
                    ((MouseFunctionModel)this.GetSetObjIBaseModel).TurboMode.IsEnabled = objLocalMouseModel.IsEnabled;
                    ((MouseFunctionModel)this.GetSetObjIBaseModel).TurboMode.TurboSpeed = objLocalMouseModel.TurboSpeed;
                    // Both sides are upper-cased but neither is trimmed, and the first match in
                    // the chain wins. A name matching no entry leaves MouseAssignment as a new
                    // MouseGroup holds it.
                    if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Left).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseLeft;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Middle).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseMiddle;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.WheelDown).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelDown;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.WheelUp).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelUp;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Right).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseRight;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Side1).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseSide1;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Side2).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseSide2;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.DoubleClick).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseDoubleClick;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.WheelLeft).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelLeft;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.WheelRight).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelRight;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.LeftClick).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelUp;
                    }
                    else if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Function.ToUpper() == UtilityFunctions.GetLocalizedValue(MouseAssignmentType.RightClick).ToUpper())
                    {
                        NewMapping.MouseGroup.MouseAssignment = MouseAssignment.MouseWheelDown;
                    }
                }
                else if (this.GetSetObjIBaseModel.GetType() == typeof(SensitivityModel))
                {
                    objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Sensitivity);
                    objButtonModel.IsMapped = true;
                    objButtonModel.AssignmentValue =
                        ((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type;
                    UpdateAssignmentBinding(objButtonModel);
                    NewMapping.IsDefault = false;
                    NewMapping.MappingGroup = MappingGroup.Sensitivity;
                    // A new SensitivityGroup replaces any sensitivity settings from the existing
                    // mapping.
                    NewMapping.SensitivityGroup = new SensitivityGroup();
                    // The selection is trimmed and upper-cased, and the localized side is only
                    // upper-cased. A value matching none of the six entries leaves
                    // SensitivityAssignment as a new SensitivityGroup holds it.
                    if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.IncreaseSensitivity).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.SensitivityIncrease;
                    }
                    else if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.DecreaseSensitivity).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.SensitivityDecrease;
                    }
                    else if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.NextSensitivityLevel).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.NextSensitivity;
                    }
                    else if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.PreviousSensitivityLevel).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.PreviousSensitivity;
                    }
                    else if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.ChecklistSensitivityLevel).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.ChecklistSensitivity;
                    }
                    else if (((SensitivityModel)this.GetSetObjIBaseModel).SelectedType.Type.Trim().ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.ChecklistSensitivityLevelReverse).ToUpper())
                    {
                        NewMapping.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.ChecklistReverseSensitivity;
                    }
                }
                else
                {
                    if (this.GetSetObjIBaseModel.GetType() == typeof(InterdeviceModel))
                    {
                        // This branch sets no label through UpdateAssignmentBinding; the final
                        // call at the end of the method covers it. The option text picks
                        // sensitivity, keymap or profile by comparison with application resource
                        // strings.
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Interdevice);
                        objButtonModel.IsMapped = true;
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.InterDeviceGroup;
                        // The PID and EID of the chosen device are written into the
                        // InterDeviceGroup NewMapping already has, whatever option follows.
                        NewMapping.InterDeviceGroup.PID = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedDevice.Device.Product_ID;
                        NewMapping.InterDeviceGroup.EID = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedDevice.Device.Edition_ID;
                        ((InterdeviceModel)this.GetSetObjIBaseModel).IsSelectedDeviceMapped = true;
                        if (((InterdeviceModel)this.GetSetObjIBaseModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                        {
                            objButtonModel.AssignmentValue =
                                ((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type;
                            // The interdevice sensitivity chain uses the same trimmed, upper-cased
                            // comparison as the plain sensitivity branch, on a new
                            // SensitivityGroup.
                            NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Sensitivity;
                            NewMapping.InterDeviceGroup.SensitivityGroup = new SensitivityGroup();
                            if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.IncreaseSensitivity).ToUpper())
                            {
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.SensitivityIncrease;
                                // Only the increase action copies DPI settings: the independent-XY
                                // flag plus X and Y, converted with Convert.ToUInt32. They come
                                // from the InterDevice control, which must be the current
                                // ButtonAssignmentContent.Content or the cast throws
                                // InvalidCastException.
                                NewMapping.InterDeviceGroup.SensitivityGroup.Independent = ((Ixtelin.Synapse3.ButtonAssignment.InterDevice)this.ButtonAssignmentContent.Content).GetMouseDPIModel.IsXYSensitivity;
                                NewMapping.InterDeviceGroup.SensitivityGroup.X = Convert.ToUInt32(((Ixtelin.Synapse3.ButtonAssignment.InterDevice)this.ButtonAssignmentContent.Content).GetMouseDPIModel.X);
                                NewMapping.InterDeviceGroup.SensitivityGroup.Y = Convert.ToUInt32(((Ixtelin.Synapse3.ButtonAssignment.InterDevice)this.ButtonAssignmentContent.Content).GetMouseDPIModel.Y);

                            }
                            else if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.DecreaseSensitivity).ToUpper())
                            {
                                // Decrease, next, previous and the two checklist actions store
                                // only the action, with no X, Y or independent flag.
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.SensitivityDecrease;
                            }
                            else if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.NextSensitivityLevel).ToUpper())
                            {
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.NextSensitivity;
                            }
                            else if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.PreviousSensitivityLevel).ToUpper())
                            {
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.PreviousSensitivity;
                            }
                            else if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.ChecklistSensitivityLevel).ToUpper())
                            {
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.ChecklistSensitivity;
                            }
                            else if (((InterdeviceModel)this.GetSetObjIBaseModel).ObjSensitivityModel.SelectedType.Type.Trim().ToUpper() ==
                            UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.ChecklistSensitivityLevelReverse).ToUpper())
                            {
                                NewMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment = SensitivityAssignment.ChecklistReverseSensitivity;
                            }
                        }
                        else if (((InterdeviceModel)this.GetSetObjIBaseModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                        {
                            NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.KeyMapping;
                            NewMapping.InterDeviceGroup.KeymapGroup = new KeymapGroup();
                            // The active profile of the target device is fetched through
                            // objProfileControllerClient by the device's handle.
                            Contract.Common.Profile profile = objProfileControllerClient.GetActiveProfileByDeviceHandle(((InterdeviceModel)this.GetSetObjIBaseModel).SelectedDevice.Device.Handle);
                            if (profile != null)
                            {
                                // The active profile's id becomes Guid. If no profile comes back,
                                // Guid keeps the value from the constructed mapping.
                                NewMapping.InterDeviceGroup.Guid = profile.ProfileId;
                            }

                            switch (((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfileAction)
                            {
                                case InterDevice_ProfileNavigationAssignment.KeyMapWindows:
                                    // A direct keymap switch stores the keymap's Id and Name. With
                                    // SwitchLightpacsKeymap ticked, it becomes
                                    // SwitchKeymapOnLightpac and carries the lightpac's Guid.
                                    NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.SwitchKeymap;
                                    NewMapping.InterDeviceGroup.KeymapGroup.Id = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedKeyMappingProfile.Id;
                                    NewMapping.InterDeviceGroup.KeymapGroup.Name = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedKeyMappingProfile.Name;
                                    if (((InterdeviceModel)this.GetSetObjIBaseModel).SwitchLightpacsKeymap)
                                    {
                                        NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.SwitchKeymapOnLightpac;
                                        NewMapping.InterDeviceGroup.KeymapGroup.LightpackGuid = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedLightPac.Guid;
                                    }

                                    // Only this keymap case sets a label; the navigation cases
                                    // below leave the button's previous AssignmentValue.
                                    objButtonModel.AssignmentValue = "Switch Keymap " + ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedKeyMappingProfile.Name;
                                    break;

                                case InterDevice_ProfileNavigationAssignment.NextKeyMapWindows:
                                    {
                                        // The navigation actions replace the KeymapGroup created
                                        // above with another fresh one that holds only the
                                        // assignment type, so no Id or Name is stored for them.
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.KeyMapping;
                                        NewMapping.InterDeviceGroup.KeymapGroup = new KeymapGroup();
                                        NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.NextKeymap;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.PreviousKeyMapWindows:
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.KeyMapping;
                                        NewMapping.InterDeviceGroup.KeymapGroup = new KeymapGroup();
                                        NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.PreviousKeymap;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.KeyMapChecklist:
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.KeyMapping;
                                        NewMapping.InterDeviceGroup.KeymapGroup = new KeymapGroup();
                                        NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.Checklist;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.KeyMapChecklistReverse:
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.KeyMapping;
                                        NewMapping.InterDeviceGroup.KeymapGroup = new KeymapGroup();
                                        NewMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType = KeymapAssignmentType.ChecklistReverse;
                                    }
                                    break;
                            }
                        }
                        else if (((InterdeviceModel)this.GetSetObjIBaseModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                        {
                            NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Profile;
                            // Guid and ProfileGroup are set before the switch, so the navigation
                            // cases below also keep the selected profile.
                            NewMapping.InterDeviceGroup.Guid = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfile.ProfileId;
                            NewMapping.InterDeviceGroup.ProfileGroup = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfile;
                            // A lightpac left from the copied mapping would read back as switched
                            // along; only a ticked SwitchGameProfile below names one.
                            NewMapping.InterDeviceGroup.LightpackGuid = Guid.Empty;
                            switch (((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfileAction)
                            {
                                case InterDevice_ProfileNavigationAssignment.SwitchGameProfile:
                                    // The game-profile case writes Profile, Guid and ProfileGroup
                                    // again. With SwitchLightpacsProfile ticked, it becomes
                                    // ProfileOnLightpac with the lightpac's Guid.
                                    NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Profile;
                                    NewMapping.InterDeviceGroup.Guid = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfile.ProfileId;
                                    NewMapping.InterDeviceGroup.ProfileGroup = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfile;
                                    if (((InterdeviceModel)this.GetSetObjIBaseModel).SwitchLightpacsProfile)
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.ProfileOnLightpac;
                                        NewMapping.InterDeviceGroup.LightpackGuid = ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedLightPac.Guid;
                                    }
                                    // The label names the target profile; the navigation cases
                                    // below set no label.
                                    objButtonModel.AssignmentValue = "Switch Profile " + ((InterdeviceModel)this.GetSetObjIBaseModel).SelectedProfile.Name;
                                    break;

                                case InterDevice_ProfileNavigationAssignment.ProfileNext:
                                    {
                                        // All four navigation actions use
                                        // InterDeviceType.Il_NextProfile and differ only in the
                                        // ProfileNavigationAssignment on a fresh
                                        // ProfileNavigationGroup.
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Il_NextProfile;

                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup = new ProfileNavigationGroup();
                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup.ProfileNavigationAssignment = ProfileNavigationAssignment.ProfileNext;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.ProfilePrevious:
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Il_NextProfile;
                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup = new ProfileNavigationGroup();
                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup.ProfileNavigationAssignment = ProfileNavigationAssignment.ProfilePrevious;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.ProfileChecklist:
                                    {
                                        NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Il_NextProfile;
                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup = new ProfileNavigationGroup();
                                        NewMapping.InterDeviceGroup.ProfileNavigationGroup.ProfileNavigationAssignment = ProfileNavigationAssignment.ProfileChecklist;
                                    }
                                    break;

                                case InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse:
                                    NewMapping.InterDeviceGroup.InterDeviceType = InterDeviceType.Il_NextProfile;
                                    NewMapping.InterDeviceGroup.ProfileNavigationGroup = new ProfileNavigationGroup();
                                    NewMapping.InterDeviceGroup.ProfileNavigationGroup.ProfileNavigationAssignment = ProfileNavigationAssignment.ProfileChecklistReverse;
                                    break;
                            }
                        }
                    }

                    else if (this.GetSetObjIBaseModel.GetType() == typeof(MacrosConfigrationModel))
                    {
                        // The `as` cast cannot yield null here, because the exact type was checked
                        // just above. This branch leaves the button's Assignment, IsMapped and
                        // label unchanged.
                        MacrosConfigrationModel objMacroConfigModel = this.GetSetObjIBaseModel as MacrosConfigrationModel;
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.macros;
                        NewMapping.MacroGroup = new MacroGroup();
                        // The macro is referenced by its Guid. RepeatCount is stored whatever
                        // playback option is picked.
                        NewMapping.MacroGroup.Id = objMacroConfigModel.SelectedMacro.Guid;
                        NewMapping.MacroGroup.RepeatCount = objMacroConfigModel.RepeatCount;
                        // Option text is compared exactly, with no trimming or case folding. An
                        // unmatched option leaves MacroPlaybackOption as a new MacroGroup holds
                        // it.
                        if (objMacroConfigModel.SelectedPlybackOption.Option == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.RepeatCount))
                        {
                            NewMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.RepeatCount;
                        }
                        else if (objMacroConfigModel.SelectedPlybackOption.Option == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.RepeatWhileHeldDown))
                        {
                            NewMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.RepeatWhileHeldDown;
                        }
                        else if (objMacroConfigModel.SelectedPlybackOption.Option == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.RepeatWhileHeldDownInverse))
                        {
                            NewMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.RepeatWhileHeldDownInvert;
                        }
                        else if (objMacroConfigModel.SelectedPlybackOption.Option == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.ToggleOn))
                        {
                            NewMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.ToggleOn;
                        }
                        else if (objMacroConfigModel.SelectedPlybackOption.Option == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.ToggleOff))
                        {
                            NewMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.ToggleOff;
                        }
                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(LaunchProgramsModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.LaunchProgram);
                        objButtonModel.IsMapped = true;

                        // The label becomes the program path or the site address, whichever is
                        // selected and non-empty. Otherwise the button keeps its previous label.
                        if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedProgram)
                        {
                            if (((LaunchProgramsModel)this.GetSetObjIBaseModel).ProgramPath != "")
                            {
                                objButtonModel.AssignmentValue = ((LaunchProgramsModel)this.GetSetObjIBaseModel).ProgramPath;
                            }
                        }
                        else if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedWebsite)
                        {
                            if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SiteAddress != "")
                            {
                                objButtonModel.AssignmentValue = ((LaunchProgramsModel)this.GetSetObjIBaseModel).SiteAddress;
                            }
                        }

                        UpdateAssignmentBinding(objButtonModel);
                        // An empty or null FileName falls back to the Path in the existing
                        // mapping's LaunchGroup. This must run before LaunchGroup is replaced a
                        // few steps below, or that path would no longer be reachable.
                        if (((LaunchProgramsModel)this.GetSetObjIBaseModel).FileName == null || ((LaunchProgramsModel)this.GetSetObjIBaseModel).FileName == "")
                        {
                            ((LaunchProgramsModel)this.GetSetObjIBaseModel).FileName = NewMapping.LaunchGroup.Path;
                        }
                        DisableCancelSaveButton();
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.LaunchProgram;
                        // Each save builds a new LaunchGroup with a new Id. With neither program
                        // nor website selected, Path and Url stay as the new group holds them.
                        NewMapping.LaunchGroup = new LaunchGroup();
                        NewMapping.LaunchGroup.Id = Guid.NewGuid();

                        if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedProgram)
                        {
                            if (((LaunchProgramsModel)this.GetSetObjIBaseModel).ProgramPath != "")
                            {
                                // Path takes FileName, not ProgramPath, and only once ProgramPath
                                // is non-empty. Url is then cleared, so a program mapping never
                                // carries a URL.
                                NewMapping.LaunchGroup.Path = ((LaunchProgramsModel)this.GetSetObjIBaseModel).FileName;
                            }
                            NewMapping.LaunchGroup.Url = string.Empty;
                        }
                        else if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SelectedWebsite)
                        {
                            if (((LaunchProgramsModel)this.GetSetObjIBaseModel).SiteAddress != "")
                            {
                                // For a website, Url takes SiteAddress when it is non-empty, and
                                // Path is cleared.
                                NewMapping.LaunchGroup.Url = ((LaunchProgramsModel)this.GetSetObjIBaseModel).SiteAddress;
                            }
                            NewMapping.LaunchGroup.Path = string.Empty;
                        }
                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(DialMultiFunctionModel))
                    {
                        var dialMultiFunctionModel = (DialMultiFunctionModel)this.GetSetObjIBaseModel;
                        // The actions of the selected dial function are found by its Id, then
                        // narrowed to the one whose DialFunctionKey equals this button's key.
                        // Example: a function with Id 2 and the wheelright button picks the
                        // wheelright entry from that function's list.
                        var buttonAction = dialMultiFunctionModel.DialMultiFunctionsDetails[dialMultiFunctionModel.SelectedFunction.Id].Where(x => x.DialFunctionKey == objButtonModel.ButtonKey).FirstOrDefault();
                        // A dial key with no action for the chosen function is skipped without
                        // saving, and its busy state is cleared. The recursive sibling save for that
                        // key ends here.
                        if (buttonAction != null)
                        {
                            // Assignment, label and MappingGroup all come from the action. The
                            // concrete action type then decides which group is filled, each one
                            // built by that action's GetGroupType.
                            objButtonModel.Assignment = UtilityFunctions.GetStringValue(buttonAction.AssignmentType);
                            objButtonModel.IsMapped = true;
                            objButtonModel.AssignmentValue = buttonAction.DialFunctionName;
                            UpdateAssignmentBinding(objButtonModel);
                            NewMapping.IsDefault = false;
                            NewMapping.MappingGroup = buttonAction.MappingGroup;

                            if (buttonAction is MultiMediaFunctionMappingDetails)
                            {
                                var multimediaAction = buttonAction as MultiMediaFunctionMappingDetails;
                                // Volume down, mute/unmute and next track are stored with
                                // IsDefault = true. Every other multimedia dial action stays
                                // non-default.
                                switch (multimediaAction.DialAssignment)
                                {
                                    case MultimediaAssignment.MultimediaVolumeDown:
                                    case MultimediaAssignment.MuteUnmute:
                                    case MultimediaAssignment.MultimediaNext:
                                        {
                                            NewMapping.IsDefault = true;
                                        }
                                        break;
                                }
                                NewMapping.MultimediaGroup = multimediaAction.GetGroupType();
                                NewMapping.MultimediaGroup.MultimediaAssignment = multimediaAction.DialAssignment;
                            }
                            else if (buttonAction is MouseFunctionMappingDetails)
                            {
                                var mouseAction = buttonAction as MouseFunctionMappingDetails;
                                NewMapping.MouseGroup = mouseAction.GetGroupType();
                                NewMapping.MouseGroup.MouseAssignment = mouseAction.DialAssignment;
                            }
                            else if (buttonAction is WindowsShortcutFunctionMappingDetails)
                            {
                                var shortcutAction = buttonAction as WindowsShortcutFunctionMappingDetails;
                                NewMapping.WindowsShortcutGroup = shortcutAction.GetGroupType();
                                NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = shortcutAction.DialAssignment;
                            }
                            else if (buttonAction is BrightnessFunctionMappingDetails)
                            {
                                var brightnessAction = buttonAction as BrightnessFunctionMappingDetails;
                                NewMapping.LightingGroup = brightnessAction.GetGroupType();
                                NewMapping.LightingGroup.LightingAssignment = brightnessAction.DialAssignment;
                            }
                        }
                        else
                        {
                            if (customizeTabBusyAnimation != null)
                            {
                                customizeTabBusyAnimation.Visibility = Visibility.Collapsed;
                            }
                            UtilityFunctions.OBMProcessingProfilesIds.Remove(objJamieChromaVM.SelectedProfile.DeviceProfile.ProfileId);
                            return;
                        }
                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(MultimediaModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Multimedia);
                        objButtonModel.IsMapped = true;
                        objButtonModel.AssignmentValue =
                            ((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function;
                        UpdateAssignmentBinding(objButtonModel);
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.Multimedia;
                        // A new MultimediaGroup replaces the one from the existing mapping. Each
                        // comparison trims the selection and matches it case-insensitively in the
                        // invariant culture; an unmatched name keeps the new group's initial
                        // assignment.
                        NewMapping.MultimediaGroup = new MultimediaGroup();
                        if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Mute), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MuteUnmute;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.VolumeDecrease), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaVolumeDown;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.VolumeIncrease), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaVolumeUp;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Pause), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaPause;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.StartStop), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaPlay;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.PreviousTrack), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaPrevious;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.NextTrack), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaNext;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.StopTrack), StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Stop track toggles between MultimediaStop and MultimediaMute based
                            // on the assignment the group holds at this point. The group was
                            // created just above, so the result follows from a new
                            // MultimediaGroup's initial MultimediaAssignment.
                            if (NewMapping.MultimediaGroup != null)
                            {
                                if (NewMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.MultimediaStop)
                                {
                                    NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaMute;
                                }
                                else
                                {
                                    NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaStop;
                                }
                            }
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Launch_Reserved1), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaReserved1;
                        }
                        else if (((MultimediaModel)this.GetSetObjIBaseModel).SelectedFunction.Function.Trim().Equals(UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Launch_Reserved2), StringComparison.InvariantCultureIgnoreCase))
                        {
                            NewMapping.MultimediaGroup.MultimediaAssignment = MultimediaAssignment.MultimediaReserved2;
                        }
                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(Windows8CharmsModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Windows8Charms);
                        objButtonModel.IsMapped = true;
                        objButtonModel.AssignmentValue = ((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name;
                        UpdateAssignmentBinding(objButtonModel);
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.Windows8Charms;
                        // Each charm is tested with its own if rather than an else-if chain, so
                        // every name is checked and the last match wins. The selection is trimmed
                        // but compared case-sensitively; with no match, the new group's initial
                        // value stays.
                        NewMapping.Windows8CharmsGroup = new Windows8CharmsGroup();
                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Share))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Share;
                        }
                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Start))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Start;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.DevicesSearch))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.DevicesSearch;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Settings))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Settings;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Search))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Search;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.ChooseDistributed))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.ChooseDistributed;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved1))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved1;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved2))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved2;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved3))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved3;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved4))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved4;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved5))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved5;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved6))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved6;
                        }

                        if (((Windows8CharmsModel)this.GetSetObjIBaseModel).SelectedCharm.Name.Trim() == UtilityFunctions.GetLocalizedValue(Windows8CharmsAssignmentType.Launch_Reserved7))
                        {
                            NewMapping.Windows8CharmsGroup.Windows8CharmsAssignment = Windows8CharmsAssignment.Reserved7;
                        }


                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(WindowsShortcutsModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.WindowsShortcuts);
                        objButtonModel.IsMapped = true;
                        objButtonModel.AssignmentValue = ((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut;
                        UpdateAssignmentBinding(objButtonModel);
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.WindowsShortcut;
                        // Shortcut names are trimmed and upper-cased and compared with the
                        // upper-cased localized names. The first match in the chain wins, and
                        // unmatched names keep the new group's initial value.
                        NewMapping.WindowsShortcutGroup = new WindowsShortcutGroup();
                        if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper().ToUpper() ==
                           UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Cut).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Cut;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Copy).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Copy;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Paste).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Paste;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Previous).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Previous;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Next).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Next;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Undo).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Undo;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Source).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Source;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Target).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Target;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved1).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved1;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved2).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved2;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved3).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved3;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved4).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved4;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved5).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved5;
                        }

                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved15).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved15;
                        }

                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved14).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved14;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved13).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved13;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                        UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved12).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Reserved12;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchHMC).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_HMC;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchMail).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Mail;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik3).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Pik3;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik2).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Pik2;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik1).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Pik1;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchCalculator).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_Calculator;
                        }

                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchWebBrowser).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_WebBrowser;
                        }

                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchLockWorkStation).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.Launch_LockWorkStation;
                        }
                        // The panel's own zoom shortcuts (AddMoreWindowsShortCut) go by their
                        // resource text.
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   ((string)Application.Current.TryFindResource("Windows_Zoom_In")).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ZoomIn;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   ((string)Application.Current.TryFindResource("Windows_Zoom_Out")).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.ZoomOut;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   ((string)Application.Current.TryFindResource("Office_Zoom_In")).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.OfficeZoomIn;
                        }
                        else if (((WindowsShortcutsModel)this.GetSetObjIBaseModel).SelectedShortcut.Shourtcut.Trim().ToUpper() ==
                                   ((string)Application.Current.TryFindResource("Office_Zoom_Out")).ToUpper())
                        {
                            NewMapping.WindowsShortcutGroup.WindowsShortcutAssignment = WindowsShortcutAssignment.OfficeZoomOut;
                        }

                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(DisableModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Disable);
                        objButtonModel.IsMapped = true;
                        // Disable marks the button itself as disabled as well as mapped. The
                        // mapping needs nothing beyond MappingGroup.Disable.
                        objButtonModel.IsDisabled = true;
                        objButtonModel.AssignmentValue =
                        UtilityFunctions.GetLocalizedValue(DisableAssignmentType.Disable);
                        UpdateAssignmentBinding(objButtonModel);
                        NewMapping.IsDefault = false;
                        NewMapping.MappingGroup = MappingGroup.Disable;
                    }
                    else if (this.GetSetObjIBaseModel.GetType() == typeof(HypershiftModel))
                    {
                        objButtonModel.Assignment = UtilityFunctions.GetStringValue(AssignmentType.Hypershift);
                        objButtonModel.IsMapped = true;
                        objButtonModel.AssignmentValue =
                        UtilityFunctions.GetStringValue(HyperShiftAssignmentType.Hypershift);
                        UpdateAssignmentBinding(objButtonModel);
                        NewMapping.IsDefault = false;
                        // Only the group is set here. The single-mode pass after the save decides
                        // which IsHyperShift mapping for this key carries the HyperShift group.
                        NewMapping.MappingGroup = MappingGroup.HyperShift;
                    }
                }
            }

            if (popButtonAssignmentDirtyChanges != null)
            {
                // The dirty-changes popup is closed once the new mapping is built, before anything
                // is sent.
                popButtonAssignmentDirtyChanges.IsOpen = false;
            }
            // Every other model is snapshotted into oldButtonActionBaseModel as a copy, so the
            // stored old model matches what was just saved. Keyboard and mouse models are excluded
            // because their branches above update that old model field by field.
            if (this.GetSetObjIBaseModel.GetType() != typeof(KeyboardFunctionModel) && this.GetSetObjIBaseModel.GetType() != typeof(MouseFunctionModel))
            {
                oldButtonActionBaseModel = this.GetSetObjIBaseModel.Copy<IBaseModel>();
            }
            // The IsHyperShift flag follows the profile mode. This matches the lookup at the top,
            // which preferred an IsHyperShift mapping in dual mode.
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
            {
                NewMapping.IsHyperShift = true;
            }
            else
            {
                NewMapping.IsHyperShift = false;
            }
            // Adding NewMapping here makes objMappingsLocal a one-entry list. The second pass
            // below can resend this same list.
            objMappingsLocal.MappingList.Add(NewMapping);
            // An invalid mapping, or one whose DKMInput or MouseInput text appears in dkmkeys,
            // clears the busy indicator and processing mark right away. The Set call that follows
            // still runs for it.
            if (!UtilityFunctions.IsValid(NewMapping) || (dkmkeys.Contains(NewMapping.DKMInput.ToString()) || dkmkeys.Contains(NewMapping.MouseInput.ToString())))
            {
                if (customizeTabBusyAnimation != null)
                {
                    customizeTabBusyAnimation.Visibility = Visibility.Collapsed;
                }
                UtilityFunctions.OBMProcessingProfilesIds.Remove(objJamieChromaVM.SelectedProfile.DeviceProfile.ProfileId);
            }
            // Only the one-entry list is sent. The full list is then reread by device handle, so
            // objKeyMappingList reflects the saved state for the passes below and for the next
            // save.
            objMappingClient.Set(objMappingsLocal);
            objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance()
                            .CurrentDevice.Handle);
            #region If Profile mode is single and Button is HyperShift
            // Runs only in single mode, when the model stored on the button is a HypershiftModel.
            // The IsHyperShift mapping for the same key is reset: KeyboardPro12 to KeyboardPro16
            // go to Disable, wheel up, down and left go to Multimedia, and any other key goes to
            // KeyboardFunction.
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode == false)
            {
                if (objButtonModel.ButtonAssignmentModel != null)
                {
                    if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(HypershiftModel))
                    {
                        IEnumerable<Contract.MappingsLib.Mapping> objMappinglocal = new List<Mapping>();
                        if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro12.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_1.GetStringValue() && p.IsHyperShift == true);
                            // The code expects such a mapping to exist, since writing a property
                            // on a null FirstOrDefault result would throw. Each FirstOrDefault
                            // reruns the lazy query but returns the same object, because the
                            // filter reads only input fields and IsHyperShift, which these writes
                            // leave true.
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Disable;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro13.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_2.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Disable;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro14.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_3.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Disable;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro15.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_4.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Disable;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro16.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_5.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Disable;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.wheelup.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_UP.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Multimedia;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.wheeldown.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_DOWN.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Multimedia;
                        }
                        else if (objButtonModel.ButtonKey == ButtonKeyType.wheelleft.GetStringValue())
                        {
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_LEFT.GetStringValue() && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.Multimedia;

                        }
                        else
                        {
                            // Other keys are matched by parsed HID id and page, together with
                            // IsHyperShift, following the same rules as the lookup at the top of
                            // the method.
                            objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.KeyInput.HID_Id == Convert.ToUInt16(objButtonModel.HID) &&
                                 p.KeyInput.HID_Page == Convert.ToUInt16(objButtonModel.PageID) && p.IsHyperShift == true);
                            objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.KeyboardFunction;
                        }
                        // The KeyGroup comes from the default mapping for the same key, found with
                        // IsSameKey. When no default matches, resultMapping is null and KeyGroup
                        // becomes null.
                        var resultMapping = _defaultMappings.MappingList.FirstOrDefault(p => p.IsSameKey(objMappinglocal.FirstOrDefault()));

                        objMappinglocal.FirstOrDefault().KeyGroup = resultMapping?.KeyGroup;
                        // The reset entry is marked default and kept flagged IsHyperShift, so the
                        // query above still finds it.
                        objMappinglocal.FirstOrDefault().IsDefault = true;
                        objMappinglocal.FirstOrDefault().IsHyperShift = true;
                        // Unlike the first Set, this sends every mapping in objKeyMappingList. The
                        // list is then reread so the next pass works on fresh data.
                        objMappingClient.Set(objKeyMappingList);
                        objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.
                            GetApplicationSettingInstance().CurrentDevice.Handle);
                    }
                }
            }
            #endregion

            #region If Profile is Single and assigned Button is hypershift
            // When a HyperShift assignment was just saved in single mode, the IsHyperShift mapping
            // for the same key is looked up with the same key rules as the reset pass above.
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode == false)
            {
                if (NewMapping.MappingGroup == MappingGroup.HyperShift)
                {
                    IEnumerable<Contract.MappingsLib.Mapping> objMappinglocal = new List<Mapping>();
                    if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro12.GetStringValue())
                    {
                        objMappinglocal =
                       objKeyMappingList.MappingList.Where(
                           p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_1.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro13.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_2.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro14.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_3.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro15.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_4.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.KeyboardPro16.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_PROFILE_5.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.wheelup.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_UP.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.wheeldown.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_DOWN.GetStringValue() && p.IsHyperShift == true);
                    }
                    else if (objButtonModel.ButtonKey == ButtonKeyType.wheelleft.GetStringValue())
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.DKMInput.ToString() == HardwareKeyType.DKM_WHEEL_LEFT.GetStringValue() && p.IsHyperShift == true);
                    }
                    else
                    {
                        objMappinglocal =
                        objKeyMappingList.MappingList.Where(
                            p => p.KeyInput.HID_Id == Convert.ToUInt16(objButtonModel.HID) &&
                                 p.KeyInput.HID_Page == Convert.ToUInt16(objButtonModel.PageID) && p.IsHyperShift == true);
                    }
                    // With no such mapping, NewMapping itself is flagged IsHyperShift and the
                    // one-entry list is sent again; it went out unflagged in the first Set.
                    // Otherwise the existing entry becomes a non-default HyperShift mapping and
                    // the full list is sent. Either way the list is reread.
                    if (objMappinglocal.Count() == 0)
                    {
                        NewMapping.IsHyperShift = true;
                        objMappingClient.Set(objMappingsLocal);
                        objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting
                                        .GetApplicationSettingInstance().CurrentDevice.Handle);
                    }

                    else
                    {
                        // Count() above has already confirmed a match, so FirstOrDefault returns
                        // an existing entry here.
                        objMappinglocal.FirstOrDefault().IsDefault = false;
                        objMappinglocal.FirstOrDefault().MappingGroup = MappingGroup.HyperShift;
                        objMappingClient.Set(objKeyMappingList);
                        objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting
                                        .GetApplicationSettingInstance().CurrentDevice.Handle);
                    }
                }
            }
            #endregion

            #region Control LoadKeys
            // LoadKeysStatus receives the current mode flag: true in dual mode, false in single
            // mode.
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode == true)
            {
                LoadKeysStatus(true);
            }
            else
            {
                LoadKeysStatus(false);
            }
            // The final refresh covers the branches that set no label themselves, such as switch
            // profile, interdevice and macros, as well as the entries changed by the hypershift
            // passes.
            UpdateAssignmentBinding(objButtonModel);
            #endregion
        }

    }
}
