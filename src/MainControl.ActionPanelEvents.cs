/*
 * Handles the button-remapping action panel of this control. It reacts to a macro being created or
 * selected, closes or cancels the panel, answers the unsaved-changes popup, switches the dual-mode
 * (HyperShift) layer, filters the button list, records plugin navigation and reads a button's
 * default key text. Most handlers first find the focused button by scanning the selected profile's
 * button groups for the first ButtonModel with IsFocused set. They share state through fields of
 * the partial class: getSetObjIBaseModel holds the assignment being edited,
 * oldButtonActionBaseModel the snapshot it is compared with, and objKeyMappingList the device's
 * mappings. Closing with no changes clears these fields and the hooks; closing with changes opens
 * a popup whose buttons keep editing, restore the snapshot or call SaveNewAssignments.
 */
using Contract.MappingsLib;
using Gma.System.MouseKeyHook;
using Ixtelin.Synapse3.ButtonAssignment;
using Ixtelin.Synapse3.ButtonAssignmentFunctionHelper;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ProfileControl;
using Ixtelin.Synapse3.SwitchProfile;
using Ixtelin.Synapse3.TurboMode;
using Ixtelin.Synapse3.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Contract.MacroLib;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Sender is cast to MacrosConfigrationModel in both branches, so this handler must only be
        /// attached to that model. "NewMacro" binds the new macro to the focused button's mapping
        /// and writes the whole mapping list back. "SelectedMacro" only refreshes the playback
        /// settings and picks a default playback option.
        /// </summary>
        private void NewOrSelectedMacro_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "NewMacro")
            {

                // GET BUTTON LISTING
                var deviceInfo = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
                // Refreshes the shared objKeyMappingList field for the current device's handle;
                // getDefaultKey later reads this same field.
                objKeyMappingList = objMappingClient.GetByDeviceHandle(deviceInfo.Handle);

                ButtonModel objButtonModel;
                // The loop below replaces this instance with each FirstOrDefault result. It ends
                // as the first focused button found, or null if groups exist but none is focused.
                // It stays this empty instance only when the profile has no groups.
                objButtonModel = new ButtonModel();

                foreach (ButtonGroup buttonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                {
                    objButtonModel = buttonGroup.ButtonList.Where(obj => obj.IsFocused).FirstOrDefault();
                    if (objButtonModel != null) break;
                }

                IEnumerable<Mapping> curMapping = new List<Mapping>();

                // Dial up/down, tilt left/right and the horizontal DPI-left button are matched by
                // comparing DKMInput's string form with a hardware key type. Every other button is
                // matched by its HID usage id and page.
                if (objButtonModel.ButtonKey == ButtonKeyType.DOWN.GetStringValue())
                {
                    curMapping = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DIALDOWN.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.UP.GetStringValue())
                {
                    curMapping = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DIALUP.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.TILT_LEFT.GetStringValue())
                {
                    curMapping = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.TILTLEFT.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.TILT_RIGHT.GetStringValue())
                {
                    curMapping = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.TILTRIGHT.GetStringValue());
                }
                else if (objButtonModel.ButtonKey == ButtonKeyType.DPI_HORIZONTAL_LEFT.GetStringValue())
                {
                    curMapping = objKeyMappingList.MappingList.Where(p => p.DKMInput.ToString() == HardwareKeyType.DPILEFT.GetStringValue());
                }
                else
                {
                    // HID and PageID are strings parsed with Convert.ToUInt16, so text that is not
                    // numeric or is above 65535 throws here. For example, HID "4" and PageID "7"
                    // select mappings whose KeyInput has HID_Id 4 and HID_Page 7.
                    curMapping = objKeyMappingList.MappingList.Where(p => p.KeyInput.HID_Id == Convert.ToUInt16(objButtonModel.HID) && p.KeyInput.HID_Page == Convert.ToUInt16(objButtonModel.PageID));
                }

                // Defaults to the first matching mapping. That mapping may be either the normal or
                // the HyperShift entry, depending on list order.
                var targetMapping = curMapping.FirstOrDefault();

                // In dual mode a HyperShift mapping is preferred when one exists. If the key has a
                // normal entry followed by a HyperShift entry, the second one is chosen; with no
                // HyperShift entry the first match is kept.
                if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
                {
                    if (curMapping.Where(p => p.IsHyperShift).Count() > 0)
                        targetMapping = curMapping.Where(p => p.IsHyperShift).FirstOrDefault();
                }
                // With no matching mapping nothing is edited, but Set below is still called with
                // the unchanged list.
                if (targetMapping != null)
                {

                    // Turns the mapping into a macro assignment: no longer default, grouped as
                    // Macro, pointing at the new macro's Guid, with Normal playback.
                    targetMapping.IsDefault = false;
                    targetMapping.MappingGroup = MappingGroup.Macro;
                    targetMapping.MacroGroup = new MacroGroup();
                    targetMapping.MacroGroup.Id = ((MacrosConfigrationModel)sender).NewMacro.Guid;
                    targetMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.Normal;

                    // IsChecked is a nullable bool; Convert.ToBoolean turns a null (indeterminate)
                    // state into false. The HyperShift flag is only ever set here, never cleared.
                    if (Convert.ToBoolean(btnDualModeToggle.IsChecked))
                    {
                        targetMapping.IsHyperShift = true;
                    }

                }
                // Writes the full mapping list back for the device, not just the edited entry.
                objMappingClient.Set(objKeyMappingList);
            }
            else if (e.PropertyName == "SelectedMacro")
            {
                // Rebuilds the playback choices for the newly selected macro before one of them is
                // picked below.
                UpdateMacroPaybackSettings(((MacrosConfigrationModel)sender).SelectedMacro, ((MacrosConfigrationModel)sender).PlaybackOptions);

                // Continuous macros default to the playback option whose Id is 4, or null if the
                // list has none. Every other type defaults to the first option, which requires
                // PlaybackOptions to be non-empty.
                if (((MacrosConfigrationModel)sender).SelectedMacro.Type == MacroType.Continuous)
                    ((MacrosConfigrationModel)sender).SelectedPlybackOption = ((MacrosConfigrationModel)sender).PlaybackOptions.Where(p => p.Id == 4).FirstOrDefault();
                else ((MacrosConfigrationModel)sender).SelectedPlybackOption = ((MacrosConfigrationModel)sender).PlaybackOptions[0];
            }

        }

        #region Event Handlers
        /// <summary>
        /// When the edited assignment differs from the snapshot, only the save prompt opens and the
        /// panel stays up. Otherwise hooks, edit models and the last selection are dropped, the
        /// focused button is unfocused and the panel collapses.
        /// </summary>
        private void btnCloseActionPanel_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel))
            {
                ShowSaveRemappedWindow();
            }
            else
            {
                // Hooks are removed before the edit models are cleared, so no hook callback runs
                // against a null edit model.
                RemoveHooks();
                getSetObjIBaseModel = null;
                oldButtonActionBaseModel = null;
                lastSelectedButtonModel = null;

                ButtonModel objButtonModel = null;
                foreach (ButtonGroup buttonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                {
                    objButtonModel = buttonGroup.ButtonList.Where(obj => obj.IsFocused).FirstOrDefault();
                    if (objButtonModel != null) break;
                }
                if (objButtonModel != null)
                {
                    // Both turbo models are created if missing, so UpdateAssignmentBinding always
                    // receives a button with non-null turbo settings.
                    if (objButtonModel.TurboModeKeyboard == null)
                    {
                        objButtonModel.TurboModeKeyboard = new TurboModeModel();
                    }
                    if (objButtonModel.TurboModeMouse == null)
                    {
                        objButtonModel.TurboModeMouse = new TurboModeModel();
                    }
                    // Unfocusing means later scans for the focused button find nothing until
                    // another button is selected.
                    objButtonModel.IsFocused = false;
                    UpdateAssignmentBinding(objButtonModel);
                }
                // isCancelRemap is reset only when the panel was actually visible;
                // ShowHideButtonMapping gets the new visibility flags after IsButtonActionVisible
                // is set to false.
                if (((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible)
                {
                    isCancelRemap = false;
                    ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible = false;
                    UtilityFunctions.ShowHideButtonMapping(pnlButtonAssignments, false, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible);
                }
            }
        }

        /// <summary>
        /// Restores the panel from the focused button's stored Assignment and AssignmentValue, not
        /// from the edited model, which throws the edits away. Nothing happens when no button is
        /// focused.
        /// </summary>
        private void btnButtonAssignmentCancel_Click(object sender, RoutedEventArgs e)
        {
            RemoveHooks();
            ButtonModel objButtonModel = null;
            foreach (ButtonGroup buttonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
            {
                objButtonModel = buttonGroup.ButtonList.Where(obj => obj.IsFocused).FirstOrDefault();
                if (objButtonModel != null) break;
            }
            if (objButtonModel != null)
            {
                if (objButtonModel.TurboModeKeyboard == null)
                {
                    objButtonModel.TurboModeKeyboard = new TurboModeModel();
                }
                if (objButtonModel.TurboModeMouse == null)
                {
                    objButtonModel.TurboModeMouse = new TurboModeModel();
                }
                // Rebinds the function list, then marks the entry whose FunctionName equals the
                // button's Assignment. For a keyboard assignment it marks the DEFAULT entry
                // instead, comparing case-insensitively and ignoring spaces, so "De fault" matches
                // "DEFAULT".
                ButtonAssignmentFunctions.ItemsSource = objButtonModel.FunctionList;
                foreach (AssignmentFunctions objFunction in ButtonAssignmentFunctions.Items)
                {
                    if (objFunction.FunctionName == objButtonModel.Assignment)
                    {
                        objFunction.IsSelected = true;
                        ButtonAssignmentFunctions.SelectedItem = objFunction;
                    }
                    else if ((objButtonModel.Assignment.ToUpper() == Application.Current.TryFindResource("assignmentTypeKeyboard").ToString().ToUpper()) &&
                             ((objFunction.FunctionName.Replace(" ", "")).ToUpper() == Application.Current.TryFindResource("DEFAULT").ToString().Replace(" ", "").ToUpper()))
                    {
                        objFunction.IsSelected = true;
                        ButtonAssignmentFunctions.SelectedItem = objFunction;
                    }
                    else
                    {
                        objFunction.IsSelected = false;
                    }
                }
                // A second pass over FunctionList itself sets IsSelected from one chosen name.
                // Unlike the loop above, the keyboard check here compares Assignment with the
                // upper-cased resource text without upper-casing Assignment.
                string selectedFuntionName = "";
                if (objButtonModel.Assignment == Application.Current.TryFindResource("assignmentTypeKeyboard").ToString().ToUpper())
                {
                    selectedFuntionName = Application.Current.TryFindResource("Function_" + "DEFAULT").ToString().ToUpper();
                }
                else
                {
                    selectedFuntionName = objButtonModel.Assignment;
                }
                foreach (AssignmentFunctions objFunction in objButtonModel.FunctionList)
                {
                    if (objFunction.FunctionName == selectedFuntionName)
                    {
                        objFunction.IsSelected = true;
                    }
                    else
                    {
                        objFunction.IsSelected = false;
                    }
                }

                // Builds the pipe-separated value string that DisplayUI expects for each
                // assignment model type. Types not listed below, and a null model, pass
                // AssignmentValue unchanged.
                if (objButtonModel.ButtonAssignmentModel != null)
                {
                    // The on-the-fly panel is shown only for a sensitivity model whose value is
                    // the localized Sensitivity entry; any other case hides it.
                    if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SensitivityModel) &&
                        objButtonModel.AssignmentValue == SensitivityAssignmentType.Sensitivity.GetLocalizedValue())
                    {
                        onthefly.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        onthefly.Visibility = Visibility.Collapsed;
                    }

                    if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SensitivityModel) &&
                        objButtonModel.AssignmentValue.ToUpper() == SensitivityAssignmentType.Default.GetLocalizedValue().ToUpper())
                    {
                        // Default sensitivity appends XY-enabled, X and Y. With AssignmentValue
                        // "V", XY enabled, X 800 and Y 400 the string becomes "V|True|800|400".
                        string Value = objButtonModel.AssignmentValue;
                        Value = Value + "|" + ((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.IsXYSensitivityEnabled;
                        Value = Value + "|" + ((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.XValue;
                        Value = Value + "|" + ((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.YValue;

                        DisplayUI(objButtonModel.Assignment, Value);
                    }
                    else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(MacrosConfigrationModel))
                    {
                        // Macro string layout is value, playback option Id, playback option text,
                        // then repeat count; SelectedPlybackOption must be set.
                        string Value = objButtonModel.AssignmentValue;
                        Value = Value + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).SelectedPlybackOption.Id;
                        Value = Value + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).SelectedPlybackOption.Option;
                        Value = Value + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).RepeatCount;

                        DisplayUI(objButtonModel.Assignment, Value);
                    }
                    else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SwitchProfileModel))
                    {
                        // Switch-profile strings are built by the shared helper, so this matches
                        // the format used elsewhere.
                        string Value = SwitchProfileHelper.GetAssignmentFromSwitchProfileButtonModel(objButtonModel);
                        DisplayUI(objButtonModel.Assignment, Value);
                    }
                    else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(InterdeviceModel))
                    {
                        // Inter-device strings start with the target device's product id, edition
                        // id and chosen option text; the segments added next depend on that
                        // option.
                        string Value = ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedDevice.Device.Product_ID.ToString();
                        Value += "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedDevice.Device.Edition_ID.ToString();
                        Value += "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option;

                        // The sensitivity option appends the assignment value, plus the
                        // XY-enabled, X and Y stage fields only when the value is the localized
                        // Default.
                        if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                        {
                            Value += "|" + objButtonModel.AssignmentValue;

                            if (objButtonModel.AssignmentValue.ToUpper() == SensitivityAssignmentType.Default.GetLocalizedValue().ToUpper())
                            {
                                Value += "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.IsXYSensitivityEnabled;
                                Value += "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.XValue;
                                Value += "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.YValue;
                            }
                        }
                        else
                        {
                            if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                            {
                                var keyMapAction = ((InterdeviceModel)(objButtonModel.ButtonAssignmentModel)).SelectedProfileAction;
                                // Key-map navigation actions append KEYMAPNAVIGATION and the
                                // value. A direct key-map switch appends the key-mapping profile
                                // id, then the light pack Guid when one is set and not Guid.Empty.
                                // Other actions add nothing.
                                switch (keyMapAction)
                                {
                                    case InterDevice_ProfileNavigationAssignment.KeyMapUp:
                                    case InterDevice_ProfileNavigationAssignment.KeyMapDown:
                                    case InterDevice_ProfileNavigationAssignment.KeyMapNext:
                                    case InterDevice_ProfileNavigationAssignment.KeyMapPrevious:

                                        Value += "|KEYMAPNAVIGATION|" + objButtonModel.AssignmentValue;
                                        break;
                                    case InterDevice_ProfileNavigationAssignment.SwitchKeyMapProfile:
                                        if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac != null &&
                                            ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                        {
                                            Value += "|SWITCHKEYMAP|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                        }
                                        else
                                        {
                                            Value += "|SWITCHKEYMAP|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id;
                                        }
                                        break;
                                }
                            }
                            else if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                            {
                                var profileNavigationAction = ((InterdeviceModel)(objButtonModel.ButtonAssignmentModel)).SelectedProfileAction;
                                // Same layout as the key-map case, with PROFILENAVIGATION or
                                // SWITCHPROFILE and the profile id.
                                switch (profileNavigationAction)
                                {
                                    case InterDevice_ProfileNavigationAssignment.Up:
                                    case InterDevice_ProfileNavigationAssignment.Down:
                                    case InterDevice_ProfileNavigationAssignment.Previous:
                                    case InterDevice_ProfileNavigationAssignment.Next:

                                        Value += "|PROFILENAVIGATION|" + objButtonModel.AssignmentValue;
                                        break;
                                    case InterDevice_ProfileNavigationAssignment.SwitchProfile:
                                        if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac != null &&
                                            ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                        {
                                            Value += "|SWITCHPROFILE|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfile.ProfileId + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                        }
                                        else
                                        {
                                            Value += "|SWITCHPROFILE|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfile.ProfileId;
                                        }
                                        break;
                                }
                            }
                        }

                        DisplayUI(objButtonModel.Assignment, Value);
                    }
                    else
                    {
                        DisplayUI(objButtonModel.Assignment, objButtonModel.AssignmentValue);
                    }
                }
                else
                {
                    DisplayUI(objButtonModel.Assignment, objButtonModel.AssignmentValue);
                }
                // After the stored assignment is shown again, cancel and save are disabled because
                // there is nothing left to save.
                DisableCancelSaveButton();
            }
        }

        private void btnPopupReturn_Click(object sender, RoutedEventArgs e)
        {
            // Closes the prompt and keeps the unsaved edits, so the user returns to the panel.
            popButtonAssignmentDirtyChanges.IsOpen = false;
        }

        private void btnPopupDontSave_Click(object sender, RoutedEventArgs e)
        {
            //To Not Save the actionbuttonaasignment changes
            popButtonAssignmentDirtyChanges.IsOpen = false;
            // Replaces the edited model with one made from the snapshot, which discards the edits
            // before cancel and save are disabled.
            getSetObjIBaseModel = ObjectExtensions.Copy(oldButtonActionBaseModel);
            DisableCancelSaveButton();
        }

        /// <summary>
        /// Both the popup's Save and the panel's Save go through SaveNewAssignments; async void is
        /// the signature a WPF event handler needs in order to await.
        /// </summary>
        private async void btnPopupSave_Click(object sender, RoutedEventArgs e)
        {
            //To save the changes
            await SaveNewAssignments();
        }

        private async void btnSave_Click(object sender, RoutedEventArgs e)
        {
            //To save remapped button 
            await SaveNewAssignments();
        }


        /// <summary>
        /// Any mouse press on the button list hides the on-the-fly sensitivity panel before the new
        /// selection is handled.
        /// </summary>
        private void ButtonAssignmentList_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            onthefly.Visibility = Visibility.Collapsed;
        }

        // Hypershift user guide animation
        private void popUpIxtelinHypershift_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Dismisses the HyperShift guide and stores IsHypershiftFirstLoad as false through
            // UpdateSetting, so the setting persists beyond this session.
            popUpIxtelinHypershift.Visibility = Visibility.Hidden;
            animationIxtelinHypershift.Visibility = Visibility.Hidden;

            ApplicationSetting.GetApplicationSettingInstance().IsHypershiftFirstLoad = false;
            UtilityFunctions.UpdateSetting();
        }

        /// <summary>
        /// Switching layers invalidates everything tied to the old layer. It clears the last
        /// selection, dismisses the guide if shown, closes both panels, drops both edit models,
        /// reloads key status for the new layer and rebinds the button list.
        /// </summary>
        private void btnDualModeToggle_CheckedChanged(object sender, RoutedEventArgs e)
        {
            lastSelectedButtonModel = null;
            // Hypershift user guide animation
            if (popUpIxtelinHypershift.Visibility == Visibility.Visible)
            {
                popUpIxtelinHypershift.Visibility = Visibility.Hidden;
                animationIxtelinHypershift.Visibility = Visibility.Hidden;

                ApplicationSetting.GetApplicationSettingInstance().IsHypershiftFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }

            // Close Button Panel
            if (((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible)
            {
                ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible = false;
                UtilityFunctions.ShowHideButtonMapping(pnlButtonListing, false, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible);
            }
            // Close Button Action Panel
            if (((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible)
            {
                ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible = false;
                UtilityFunctions.ShowHideButtonMapping(pnlButtonAssignments, false, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible);
            }

            oldButtonActionBaseModel = null;
            getSetObjIBaseModel = null;

            // The sender is cast to ToggleButton and IsChecked.Value is read, so a null
            // (indeterminate) state throws here. Checking also turns off the console view.
            if ((sender as ToggleButton).IsChecked.Value)
            {
                ((JamieChromaVM)this.DataContext).ConsolViewChecked = false;
                LoadKeysStatus(true);
            }
            else
            {

                LoadKeysStatus(false);
            }

            // Any exception from the customize view's binding is swallowed so the button list
            // below is still rebound.
            try
            {
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
            }
            catch (Exception)
            {

            }

            ButtonAssignmentList.ItemsSource = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup;
            // The first button group receives topViewImage, so the profile must have at least one
            // group.
            objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup[0].GroupImage = topViewImage;
        }

        /// <summary>
        /// Sends focus to the keyboard function editor when both the edited model and the displayed
        /// content are keyboard types; getSetObjIBaseModel must be non-null when this runs.
        /// </summary>
        private void ButtonAssignmentContent_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if ((getSetObjIBaseModel.GetType() == typeof(Ixtelin.Synapse3.Model.KeyboardFunctionModel))
                && ButtonAssignmentContent.Content.GetType() == typeof(KeyboardFunction))
            {
                ((KeyboardFunction)ButtonAssignmentContent.Content).SetFocus();
            }
        }

        private void cmbButtonsFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The Customized filter shows a group only if at least one of its buttons is mapped;
            // for example, a group of three unmapped buttons is hidden.
            if (cmbItem_Customized.IsSelected)
            {

                foreach (ButtonGroup objButtonGroup in objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                {
                    if (objButtonGroup.ButtonList.Count(c => c.IsMapped == true) == 0)
                    {
                        objButtonGroup.IsGroupVisible = false;
                    }
                    else
                    {
                        objButtonGroup.IsGroupVisible = true;
                    }
                }
            }
            else if (cmbItem_AllButtons.IsSelected)
            {
                // The All Buttons filter makes every group visible and is skipped while the view
                // model is still null.
                if (objJamieChromaVM != null)
                {
                    foreach (ButtonGroup objButtonGroup in objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                    {
                        objButtonGroup.IsGroupVisible = true;
                    }
                }

            }
        }

        #endregion

        /// <summary>
        /// Records the current plugin tab in the navigation history. The menu item is the first
        /// dictionary key whose value is 2; the sub-menu is the selected tab's header and index.
        /// IsBackForward is passed in and then reset to -1, so each back/forward flag is used for
        /// one entry only.
        /// </summary>
        private void UpdatePluginHistory()
        {
            try
            {
                // If the selected item is not a TabItem, curTab is null and reading its header
                // throws; the catch logs that with the current device name.
                var curTab = tbPluginSubMenu.SelectedItem as TabItem;

                UserNavigationModel objUserNavigationModel = new UserNavigationModel();
                objUserNavigationModel.MenuItem = UtilityFunctions.pluginListDictionary.Where(p => p.Value == 2).Select(p => p.Key).FirstOrDefault();
                objUserNavigationModel.SubMenuItem = curTab.Header.ToString();
                objUserNavigationModel.SubMenuItemIndex = tbPluginSubMenu.SelectedIndex;
                objUserNavigationModel.IsCurrent = true;
                objUserNavigationModel.DeviceName = PluginModelObject.Name;
                objUserNavigationModel.DeviceInfo = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
                objUserNavigationHistory.IsHistoryUpdate = false;
                UtilityFunctions.TraceAndUpdateUserNavigationHistory(objUserNavigationModel, IsBackForward);

                IsBackForward = -1;
            }
            catch (Exception ex)
            {
                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }

        private void updateTabStyle(TabItem ti, bool IsFirstTab)
        {

        }

        /// <summary>
        /// Returns the assignment text of the focused button's mapping from objKeyMappingList, or
        /// an empty string when the button has no HID or page.
        /// </summary>
        public string getDefaultKey()
        {
            ButtonModel objButtonModel = null;
            foreach (ButtonGroup buttonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
            {
                objButtonModel = buttonGroup.ButtonList.Where(obj => obj.IsFocused).FirstOrDefault();
                if (objButtonModel != null) break;
            }

            if (string.IsNullOrEmpty(objButtonModel.HID) || string.IsNullOrEmpty(objButtonModel.PageID))
                return string.Empty;

            Mapping currentmapping = null;
            // Takes the first mapping with matching HID id and page. Unlike the macro handler, it
            // does not prefer a HyperShift entry. If nothing matches, null is passed to
            // GetAssignmentText.
            foreach (var item in objKeyMappingList.MappingList)
            {
                if (item.KeyInput.HID_Id == Convert.ToUInt16(objButtonModel.HID) && item.KeyInput.HID_Page == Convert.ToUInt16(objButtonModel.PageID))
                {
                    currentmapping = item;
                    break;
                }
            }

            return _keyHelper.GetAssignmentText(currentmapping);

        }



    }
}
