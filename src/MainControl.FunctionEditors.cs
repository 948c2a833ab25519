/*
 * Fills the current device's profile list and shows the function-assignment editor for the focused
 * button, keeping its turbo settings and the Save/Cancel buttons in step. LoadProfiles fetches the
 * device's profiles and the active one through the profile client. It adds a wrapper for each
 * profile on the dispatcher, selects the active one, and then publishes a name-sorted copy.
 * DisplayUI removes the global keyboard hook, sets the mapping state on and detaches the turbo
 * handlers before it builds the editor for the chosen category. For keyboard and mouse functions
 * it copies the button's turbo values into local models and reattaches the handlers; the keyboard
 * branch also installs a new global hook and sets the mapping state off. The turbo, slider, text
 * and key-up handlers all funnel into chkEnableTurbo_Checked, which decides whether Save and
 * Cancel are enabled.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.ButtonAssignment;
using Ixtelin.Synapse3.Model;
using Gma.System.MouseKeyHook;
using System.Windows.Controls.Primitives;
using Ixtelin.Synapse3.Logging;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
		/// <summary>
		/// Rebuilds the profile list for the current device; any failure is caught and written to
		/// the log, so callers never see an exception.
		/// </summary>
		void LoadProfiles()
        {
            try
            {
                // The device's Handle keys both client calls below, so the list and the active
                // profile always come from the same device.
                var objDevice = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;


                // Dispatcher.Invoke runs the clear synchronously on the control's thread, so it
                // finishes before the new profiles are fetched.
                Dispatcher.Invoke(new Action(() =>
                {
                    objJamieChromaVM.GetProfileList.Clear();
                }));

				objProfileList = objProfileControllerClient.GetProfilesByDeviceHandle(objDevice.Handle);
				
                // If this call returns null, reading its ProfileId in the loop throws, and the
                // catch block below logs the exception.
                Contract.Common.Profile objActiveProfileContractProfile = objProfileControllerClient.GetActiveProfileByDeviceHandle(objDevice.Handle);

                foreach (Contract.Common.Profile objProfile in objProfileList)
                {
                    // The wrapper pairs the contract profile with a local name, which is used for
                    // display and for sorting.
                    var objJamieChromaProfile = new Synapse3.Model.JamieChromaProfile()
                    {
                        DeviceProfile = objProfile,
                        ProfileNameLocal = objProfile.Name
                    };

					// Each add is a separate synchronous dispatcher call, so items reach the list
					// in the order the client returned them.
					Dispatcher.Invoke(new Action(() =>
					{
						objJamieChromaVM.GetJamieChroma.GetProfileList.Add(objJamieChromaProfile);
					}));

					// Profiles are matched by ProfileId rather than by reference, because the
					// active profile comes from a different call.
					if (objProfile.ProfileId == objActiveProfileContractProfile.ProfileId)
                    {
                        objCurrentSelectedProfile = objJamieChromaProfile.DeviceProfile;
                        objJamieChromaVM.GetJamieChroma.SelectedProfile = objJamieChromaProfile;

						Dispatcher.Invoke(new Action(() =>
						{
							// Either control may not exist yet; each one is updated only when it
							// is present.
							if (custProfile != null)
							{
								custProfile.SetProfile(objJamieChromaProfile.ProfileNameLocal);
							}

							if (profileDropdownLighting != null)
							{
								profileDropdownLighting.SetProfile(objJamieChromaProfile.ProfileNameLocal);
							}
						}));
                    }
                }


                // The sorted copy replaces the collection instance instead of reordering in place.
                // OrderBy uses the default culture-aware string comparer, so names "beta" and
                // "Alpha" come out as Alpha, beta.
                objJamieChromaVM.GetProfileList = new System.Collections.ObjectModel.ObservableCollection<Synapse3.Model.JamieChromaProfile>
                                     (objJamieChromaVM.GetJamieChroma.GetProfileList.OrderBy(
                    (o) => o.ProfileNameLocal));

            }
            catch (Exception ex)
            {
                // Writes three separate entries: the full exception text, the stack trace, and the
                // inner exception. When there is no inner exception, ?. yields null and the
                // concatenation ends with an empty line.
                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception: "
                 + Environment.NewLine + ex.ToString());

                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception Statck trace: "
                 + Environment.NewLine + ex.StackTrace.ToString());

                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception Inner Exception: "
                 + Environment.NewLine + ex.InnerException?.ToString());
            }
        }

        /// <summary>
        /// Remove hooks
        /// </summary>
        private void RemoveHooks()
        {
            // The handlers are detached before Dispose, so the disposed hook keeps no references
            // to this control.
            if (globalHook != null)
            {
                globalHook.KeyDownExt -= GlobalHook_KeyDownExt;
                globalHook.KeyUpExt -= GlobalHook_KeyUpExt;
                globalHook.Dispose();
            }
        }

        /// <summary>
        /// Displays the selected button function assignment in respective action control
        /// </summary>
        /// <param name="type">function category.</param>
        /// <param name="assignment">button function.</param>
        private void DisplayUI(string type, string assignment)
        {
            // Maps the keyboard top-bar label to the upper-cased default function name, comparing
            // case-insensitively. For example, a type matching "topBarKeyboard" becomes
            // Function_DEFAULT in upper case, while any other type passes through unchanged.
            string categeoryType = "";

            if (type.ToUpper() == Application.Current.TryFindResource("topBarKeyboard").ToString().ToUpper())
                categeoryType = Application.Current.TryFindResource("Function_DEFAULT").ToString().ToUpper();
            else
                categeoryType = type;

			razerhypershift.Visibility = Visibility.Hidden;

			// The hook is removed and the mapping state set on for every category; only the
			// keyboard branch below installs a hook again and sets the state off.
			RemoveHooks();
    		SetMappingState(true);
			// The turbo handlers attached for the previous keyboard or mouse control are removed
			// as well, so picking a function again does not attach them a second time.
			((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Checked -= chkEnableTurbo_Checked;
			((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Unchecked -= chkEnableTurbo_Checked;
			((TextBox)this.TurboModeControl.FindName("txtTurboSpeed")).TextChanged -= txtTurboSpeed_TextChanged;
			((Slider)this.TurboModeControl.FindName("singleTickSlider")).ValueChanged -= singleTickSlider_ValueChanged;
			// When the factory returns null for the category, the content area gets an empty
			// string and the rest of the method is skipped.
			var control = ButtonAssignmentFactory.CreateandReturnObj(categeoryType); //function assignment UC get assigned in this object

            if (control != null)
            {
                this.ButtonAssignmentContent.Content = control;
                // UpdateAssignmentUI runs before CheckInputAssignments, so the editor is populated
                // before the input assignment is checked against it.
                UpdateAssignmentUI(categeoryType, assignment);
            }
            else
                this.ButtonAssignmentContent.Content = "";

			
			//if the selected function is being assigned to specific button
			if (control != null)
            {
                //if control is not null,  Update the assignment to the respective function in the UI
                CheckInputAssignments(control, assignment);

                //Find the selected button from the UI buttons list
                ButtonModel selectedButton = new ButtonModel();

                // Keeps the first focused button found in group order. FirstOrDefault returns null
                // for a group with no focused button, so the initial new ButtonModel survives only
                // when there are no groups at all.
                foreach (ButtonGroup buttonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                {
                    selectedButton = buttonGroup.ButtonList.Where(obj => obj.IsFocused == true).FirstOrDefault();
                    if (selectedButton != null)
                    {
                        break;
                    }
                }

                //Keyboard Function Assignment
                if (control.GetType() == typeof(Synapse3.ButtonAssignment.KeyboardFunction))
                {
                    // A fresh global hook captures key presses for the keyboard editor;
                    // RemoveHooks detaches it the next time DisplayUI runs.
                    globalHook = Gma.System.MouseKeyHook.Hook.GlobalEvents();
                    globalHook.KeyDownExt += GlobalHook_KeyDownExt;
                    globalHook.KeyUpExt += GlobalHook_KeyUpExt;

                    SetMappingState(false);

                    this.TurboModeControl.Visibility = Visibility.Visible;
                    // The turbo model is created lazily on the button itself, so the reads below
                    // always have values and the new model stays on the button.
                    if (selectedButton.TurboModeKeyboard == null)
                    {
                        selectedButton.TurboModeKeyboard = new TurboModeModel();
                    }
                    // The editor is bound to the local model. GetSetObjIBaseModel gets a separate
                    // copy of its values, while oldButtonActionBaseModel holds the local model
                    // itself, so later edits in the turbo control reach it directly.
                    objLocalKeyboardModel.IsEnabled = selectedButton.TurboModeKeyboard.IsEnabled;
                    objLocalKeyboardModel.TurboSpeed = selectedButton.TurboModeKeyboard.TurboSpeed;
                    this.TurboModeControl.DataContext = objLocalKeyboardModel;
                    ((KeyboardFunctionModel)GetSetObjIBaseModel).TurboMode = new TurboModeModel();
                    ((KeyboardFunctionModel)GetSetObjIBaseModel).TurboMode.IsEnabled = objLocalKeyboardModel.IsEnabled;
                    ((KeyboardFunctionModel)GetSetObjIBaseModel).TurboMode.TurboSpeed = objLocalKeyboardModel.TurboSpeed;
                    ((KeyboardFunctionModel)oldButtonActionBaseModel).TurboMode = objLocalKeyboardModel;

                    //if the function assignment UI is for Keyboard Function 
                    if (this.ButtonAssignmentContent.Content.GetType() == typeof(Synapse3.ButtonAssignment.KeyboardFunction))
                    {
                        //subscribe keyboard events for Keyboard function assignment UI
                        GetKeyCodeControl().KeyUp += KeyCode_KeyUp;
                        ((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Checked += chkEnableTurbo_Checked;
                        ((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Unchecked += chkEnableTurbo_Checked;
                        ((TextBox)this.TurboModeControl.FindName("txtTurboSpeed")).TextChanged += txtTurboSpeed_TextChanged;
                        ((Slider)this.TurboModeControl.FindName("singleTickSlider")).ValueChanged += singleTickSlider_ValueChanged;
                    }
                }
                //Mouse Function Assignment
                else if (control.GetType() == typeof(Synapse3.ButtonAssignment.MouseFunction))
                {
                    //Turbo mode supports for mouse function assignment
                    this.TurboModeControl.Visibility = Visibility.Visible;
                    // This is the mouse counterpart of the keyboard setup: it creates the turbo
                    // model lazily, copies it into the local model and wires the same handlers.
                    if (selectedButton.TurboModeMouse == null)
                    {
                        selectedButton.TurboModeMouse = new TurboModeModel();
                    }
                    objLocalMouseModel.IsEnabled = selectedButton.TurboModeMouse.IsEnabled;
                    objLocalMouseModel.TurboSpeed = selectedButton.TurboModeMouse.TurboSpeed;
                    this.TurboModeControl.DataContext = objLocalMouseModel;
                    ((MouseFunctionModel)GetSetObjIBaseModel).TurboMode = new TurboModeModel();
                    ((MouseFunctionModel)GetSetObjIBaseModel).TurboMode.IsEnabled = objLocalMouseModel.IsEnabled;
                    ((MouseFunctionModel)GetSetObjIBaseModel).TurboMode.TurboSpeed = objLocalMouseModel.TurboSpeed;
                    ((MouseFunctionModel)oldButtonActionBaseModel).TurboMode = objLocalMouseModel;

                    if (this.ButtonAssignmentContent.Content.GetType() == typeof(Synapse3.ButtonAssignment.MouseFunction))
                    {
                        ((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Checked += chkEnableTurbo_Checked;
                        ((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).Unchecked += chkEnableTurbo_Checked;
                        ((TextBox)this.TurboModeControl.FindName("txtTurboSpeed")).TextChanged += txtTurboSpeed_TextChanged;
                        ((Slider)this.TurboModeControl.FindName("singleTickSlider")).ValueChanged += singleTickSlider_ValueChanged;
                    }

                    // A throwaway model resolves the assignment name to a function by
                    // case-insensitive match. An empty assignment or a name with no match leaves
                    // the model's default SelectedFunction in place.
                    MouseFunctionModel mouseFunctionModel = new MouseFunctionModel();
                    if (assignment != string.Empty)
                    {
                        mouseFunctionModel.SelectedFunction = mouseFunctionModel.Functions.Find(function => function.Function.ToUpper() == assignment.ToUpper()) ?? mouseFunctionModel.SelectedFunction;

                    }

                    // The warning is shown only when the resolved function is onboard mode cycling
                    // and the button's mouse turbo is enabled.
                    if (mouseFunctionModel.SelectedFunction.Id == (byte)MouseFunctionEnum.ONBOARD_MODE_CYCLING)
                    {
                        if (selectedButton.TurboModeMouse.IsEnabled)
                        {
                            InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            InvalidOBMFunctionMsg.Visibility = Visibility.Hidden;
                        }
                    }
                }
                else
                {
                    // Categories other than keyboard and mouse never show turbo settings.
                    this.TurboModeControl.Visibility = Visibility.Hidden;
                }

                // Keys in this set hide turbo even after the keyboard or mouse branch has shown
                // it.
                if (_keysofNotSupportedForTurbo.Contains(selectedButton.ButtonKey))
                {
                    this.TurboModeControl.Visibility = Visibility.Hidden;
                }

                string assignmentPram = string.Empty;
                // Applies the same keyboard-to-default mapping to the button's stored assignment,
                // without upper-casing; the comparison below ignores case anyway.
                if (selectedButton.Assignment.ToUpper() == Application.Current.TryFindResource("topBarKeyboard").ToString().ToUpper())
                {
                    assignmentPram = Application.Current.TryFindResource("Function_DEFAULT").ToString();
                }
                else
                {
                    assignmentPram = selectedButton.Assignment;
                }

                // Reopening the category the button already has leaves Save and Cancel disabled.
                if (categeoryType.ToUpper() == assignmentPram.ToUpper())
                {
                    DisableCancelSaveButton();
                }

            }
        }

        /// <summary>
        /// Either button may be null, and each one is disabled only when it exists.
        /// </summary>
        private void DisableCancelSaveButton()
        {
            if (btnSave != null)
            {
                btnSave.IsEnabled = false;
            }
            if (btnButtonAssignmentCancel != null)
            {
                btnButtonAssignmentCancel.IsEnabled = false;
            }
        }

        #region Event Handlers
        /// <summary>
        /// Slider, text, checkbox and key-up changes all re-run one check; it ignores its sender
        /// and event arguments, so null is passed.
        /// </summary>
        private void singleTickSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            chkEnableTurbo_Checked(null, null);
        }
        private void txtTurboSpeed_TextChanged(object sender, TextChangedEventArgs e)
        {
            chkEnableTurbo_Checked(null, null);
        }
        private void chkEnableTurbo_Checked(object sender, RoutedEventArgs e)
        {
            if (this.ButtonAssignmentContent.Content != null)
            {
                if (this.ButtonAssignmentContent.Content is Synapse3.ButtonAssignment.KeyboardFunction)
                {
                    // While key recording is selected and no rebind key has been captured, Save
                    // and Cancel stay off. A model that is not a KeyboardFunctionModel gives null
                    // through as and ?., which counts as empty.
                    if (this._keyboardFunctionCommon.IsKeyRecordingSelected() && string.IsNullOrEmpty((this.GetSetObjIBaseModel as KeyboardFunctionModel)?.RebindKeyTo))
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else if(this.ButtonAssignmentContent.Content is Synapse3.ButtonAssignment.MouseFunction)
                {
                    // Any mouse turbo change enables Save and Cancel, then re-evaluates the
                    // onboard mode cycling warning.
                    EnableCancelSaveButton();
                    if (((MouseFunctionModel)this.GetSetObjIBaseModel).SelectedFunction.Id == (byte)MouseFunctionEnum.ONBOARD_MODE_CYCLING)
                    {
                        // IsChecked is a nullable bool, so an indeterminate checkbox is treated as
                        // unchecked and hides the warning.
                        if (((CheckBox)this.TurboModeControl.FindName("chkEnableTurbo")).IsChecked == true)
                        {
                            InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            InvalidOBMFunctionMsg.Visibility = Visibility.Hidden;
                        }
                    }
                }
            }
        }
        private void KeyCode_KeyUp(object sender, KeyEventArgs e)
        {
            chkEnableTurbo_Checked(null, null);
        }
        #endregion

        /// <summary>
        /// Convert.ToUInt32 turns true into 1 and false into 0 before the state is sent through the
        /// mapping-state client.
        /// </summary>
        private void SetMappingState(bool state)
		{
			var mappingState = new Contract.MappingStateLib.MappingState()
			{
				State =  Convert.ToUInt32(state)
			};
			_mappingStateClient.Set(mappingState);
		}
	}
}
