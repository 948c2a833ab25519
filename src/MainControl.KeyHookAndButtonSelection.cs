/*
 * Records keyboard combinations from a global key hook into the button-assignment panel, and
 * reacts to profile and button selection changes on the model. Key down, gated by
 * ApplicationIsActivated, builds two strings: originalCombination, the key's own name, and
 * pressedKeyName, that name with held Shift, Ctrl and Alt prefixes. It also starts one short
 * timer. The timer tick writes pressedKeyName into the txtKeyCode text block and key up writes
 * originalCombination, both only while a KeyboardFunction panel with key recording is shown. The
 * property-changed handler applies a newly selected profile and reloads the visible tab. For a new
 * button action name it focuses that button, selects its function and passes DisplayUI a
 * pipe-joined value built from the assignment model. The shared _timer field is created on the
 * first key down and cleared by StopKeyDownTimer.
 */
using Contract.Common;
using Contract.DefaultMappingsLib;
using Contract.MappingsLib;
using Gma.System.MouseKeyHook;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.ButtonAssignment;
using Ixtelin.Synapse3.ButtonAssignmentFunctionHelper;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.Model;
using Synapse3.Macros.Common.Utilities;
using Ixtelin.Synapse3.SaveRemappedButton;
using Ixtelin.Synapse3.SwitchProfile;
using Ixtelin.Synapse3.ViewModel;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ApplicationSetting = Ixtelin.Synapse3.Common.ApplicationSetting;
using ButtonAssignmentFunctionHelper = Ixtelin.Synapse3.ButtonAssignmentFunctionHelper.ButtonAssignmentFunctionHelper;
using Keyboard = System.Windows.Input.Keyboard;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Reports whether keyboard input belongs to this window. It compares the process that owns
        /// the foreground window with the current process, and it also returns false while the
        /// turbo-mode text box or the profile window has focus, so keys typed there are not taken
        /// as a recorded combination. Both hook handlers check it first.
        /// </summary>
        public bool ApplicationIsActivated()
        {
            var activatedHandle = GetForegroundWindow();
            // With no foreground window there is no owner to compare, so the method stops before
            // asking for a process id.
            if (activatedHandle == IntPtr.Zero)
            {
                return false;       // No window is currently activated
            }
            var procId = Process.GetCurrentProcess().Id;
            int activeProcId;
            // GetWindowThreadProcessId fills activeProcId with the process id that owns the
            // foreground window; its return value, the thread id, is not needed here.
            GetWindowThreadProcessId(activatedHandle, out activeProcId);
            //To prevent other app's keydown even affect turbo mode state
            return activeProcId == procId && !TurboModeControl.IsTextBoxFocused() && !custProfile.IsProfileWindowFocused();
        }

        #region Keydown/up (right side)
        // to get keydown text for Right key
        private void GlobalHook_KeyUpExt(object sender, KeyEventArgsExt e)
        {
            // Key up finishes a recording. It writes originalCombination, the key name without
            // held-modifier prefixes, into the key-code text block and then removes the key-down
            // timer. It acts only when the panel content is a KeyboardFunction, because
            // GetKeyCodeControl casts to that type.
            if (ApplicationIsActivated() && UtilityFunctions.ValidateKeyUp(e))
            {
                if (!string.IsNullOrEmpty(ButtonAssignmentContent.Content?.ToString()) && ButtonAssignmentContent.Content.GetType() == typeof(KeyboardFunction))
                {
                    // An empty originalCombination, as left by F22 or F24, writes nothing, so the
                    // text block keeps its previous value.
                    if (!string.IsNullOrEmpty(originalCombination) && _keyboardFunctionCommon.IsKeyRecordingSelected())
                    {
                        SetKeyCodeVal(originalCombination);
                        EnableCancelSaveButton();
                    }
                    // The timer is removed here even when recording is off, so a timer started by
                    // key down does not outlive the key press.
                    StopKeyDownTimer();
                }
            }
        }

        /// <summary>
        /// Both strings are rebuilt from empty on every key down that is not a special key, so
        /// auto-repeat of a held key does not add prefixes twice.
        /// </summary>
        private void GlobalHook_KeyDownExt(object sender, KeyEventArgsExt e)
        {
            if (ApplicationIsActivated())
            {
                if (UtilityFunctions.IsHandleKeyDown(e) || (_keyboardFunctionCommon.IsKeyRecordingSelected() && !UtilityFunctions.CheckSpecialKeyPress(e.KeyCode)))
                {
                    // Marking the event handled keeps the keystroke from reaching other handlers
                    // (the focused control included) when it is a key being recorded, and
                    // whenever IsHandleKeyDown says so.
                    e.Handled = true;
                }
                // Focus moves to the cancel button on each key down while the application is
                // active, whether or not recording is on, so the control that had focus loses it.
                Keyboard.Focus(btnButtonAssignmentCancel);
                var keyEventArgs = (KeyEventArgs)e;

                // Keys reported by CheckSpecialKeyPress are not recorded: the else branch only
                // marks them handled, and originalCombination and pressedKeyName keep their
                // previous values.
                if (!UtilityFunctions.CheckSpecialKeyPress(keyEventArgs.KeyCode))
                {
                    originalCombination = string.Empty;
                    pressedKeyName = string.Empty;

                    // Scan code, virtual key, modifier and side are kept in fields, and each
                    // recorded key overwrites them.
                    scanCode = (ushort)e.ScanCode;
                    virtualKey = (ushort)keyEventArgs.KeyCode;

                    // rzModifier stays an int because GetRzModifierName takes the numeric form,
                    // while modifier holds the same value as flags so NUMPAD can be or-ed in.
                    int rzModifier = RzKeyConverter.GetRzModifierForMappings((int)keyEventArgs.KeyCode);
                    modifier = (Modifier)rzModifier;
                    // The hook's extended flag marks the key as right-side and adds the NUMPAD
                    // flag, which reaches GetKeyName as its numpad argument; a non-extended key is
                    // marked left with its flags unchanged.
                    if (e.IsExtended)
                    {
                        extendedKey = ExtendedKey.RIGHT;
                        modifier |= Modifier.NUMPAD;
                    }
                    else
                    {
                        extendedKey = ExtendedKey.LEFT;
                    }

                    string tmpModifierName = string.Empty;
                    string keyName = string.Empty;
                    // For F22 and F24 no name is looked up, so keyName stays empty. An empty
                    // keyName also makes the Contains test further down true, so those keys add
                    // only modifier prefixes and originalCombination becomes empty.
                    if (keyEventArgs.KeyCode != System.Windows.Forms.Keys.F22 && keyEventArgs.KeyCode != System.Windows.Forms.Keys.F24)
                    {
                        tmpModifierName = RzKeyConverter.GetRzModifierName(rzModifier);
                        // The resulting name depends on the scan code, the NUMPAD flag and the
                        // current device's layout, with the modifier name put in front.
                        keyName = tmpModifierName + _keyLib.GetKeyName(scanCode, modifier.HasFlag(Modifier.NUMPAD), ApplicationSetting._instance.CurrentDevice.Layout);
                    }

                    // Each Contains test checks the prefix text built so far in this call. Because
                    // pressedKeyName was just reset, the order Shift, Right Shift, Ctrl, Right
                    // Ctrl, Alt, Right Alt fixes the order of the prefixes. For example, with left
                    // Ctrl and left Shift held and keyName Q, the result is "Shift + Ctrl + Q".
                    if (Keyboard.IsKeyDown(Key.LeftShift) && !pressedKeyName.Contains("Shift"))
                    {
                        pressedKeyName += "Shift + ";
                    }

                    if (Keyboard.IsKeyDown(Key.RightShift) && !pressedKeyName.Contains("Right Shift"))
                    {
                        pressedKeyName += "Right Shift + ";
                    }


                    // Left Ctrl is left out of the prefix for F22 and F24, while the other
                    // modifiers are still added.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) && keyEventArgs.KeyCode != System.Windows.Forms.Keys.F22 && keyEventArgs.KeyCode != System.Windows.Forms.Keys.F24 && !pressedKeyName.Contains("Ctrl"))
                    {
                        pressedKeyName += "Ctrl + ";
                    }

                    if (Keyboard.IsKeyDown(Key.RightCtrl) && !pressedKeyName.Contains("Right Ctrl"))
                    {
                        pressedKeyName += "Right Ctrl + ";
                    }

                    if (Keyboard.IsKeyDown(Key.LeftAlt) && !pressedKeyName.Contains("Alt"))
                    {
                        pressedKeyName += "Alt + ";
                    }

                    if (Keyboard.IsKeyDown(Key.RightAlt) && !pressedKeyName.Contains("Right Alt"))
                    {
                        pressedKeyName += "Right Alt + ";
                    }

                    // The comparison ignores case, and the key name is appended only when the
                    // prefix text does not already contain it.
                    if (!pressedKeyName.ToLower().Contains(keyName.ToLower()))
                    {
                        pressedKeyName += keyName;
                    }

                    // When the pressed key maps to a modifier name, the held-modifier prefixes are
                    // discarded and pressedKeyName becomes keyName alone.
                    if (tmpModifierName != string.Empty)
                    {
                        pressedKeyName = keyName;
                    }

                    originalCombination = keyName;

                    // Only one timer exists at a time. While _timer is set, further key downs such
                    // as auto-repeat update the strings but do not restart the 70 ms wait, so the
                    // tick shows the latest pressedKeyName.
                    if (_timer == null)
                    {
                        _timer = new Timer
                        {
                            Enabled = true,
                            Interval = 70
                        };
                        _timer.Elapsed += _timer_Elapsed;
                        _timer.Start();
                    }
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The tick writes pressedKeyName, the combination with modifier prefixes, so a held
        /// combination appears before key up. Key up later replaces it with originalCombination if
        /// that string is not empty.
        /// </summary>
        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The timer fires on a thread-pool thread, so UI access is marshalled to the
            // dispatcher; the null check inside catches a timer already stopped by key up before
            // this queued action ran. The timer is stopped on its first tick whatever screen is
            // shown, so it does not keep firing.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (_timer != null)
                {
                    if (!string.IsNullOrEmpty(ButtonAssignmentContent.Content?.ToString()) && ButtonAssignmentContent.Content.GetType() == typeof(KeyboardFunction))
                    {
                        // The conditions match key up: a KeyboardFunction panel, key recording
                        // selected and a non-empty string. Otherwise the timer is only removed.
                        if (!string.IsNullOrEmpty(pressedKeyName) && _keyboardFunctionCommon.IsKeyRecordingSelected())
                        {
                            SetKeyCodeVal(pressedKeyName);
                            EnableCancelSaveButton();
                        }
                    }
                    StopKeyDownTimer();
                }
            }));
        }

     
        #endregion Keydown/up (right side)

        // to stop and remove timer
        private void StopKeyDownTimer()
        {
            // Unsubscribing before Dispose and clearing the field lets the next key down create a
            // fresh timer. A second call, as when both the tick and key up run, does nothing.
            if (_timer != null)
            {
                _timer.Elapsed -= _timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        // to set key combination to text block (right side)
        private void SetKeyCodeVal(string val)
        {
            // The key text goes to two places, the visible text block and _keyboardFunctionCommon
            // through SetTextBoxKey. The text block must already exist, because GetKeyCodeControl
            // does not check for null.
            GetKeyCodeControl().Text = val;
            _keyboardFunctionCommon.SetTextBoxKey(val);
        }

        // to get textblock (right side)
        private TextBlock GetKeyCodeControl()
        {
            // Takes the first ContentPresenter under ButtonAssignmentContent, whose content must
            // be a KeyboardFunction whose own content is a StackPanel, then looks up txtKeyCode by
            // name. Any other content makes the chain fail, which is why both callers first check
            // that the panel shows a KeyboardFunction.
            return (TextBlock)((StackPanel)((KeyboardFunction)UtilityFunctions.FindVisualChild<ContentPresenter>(ButtonAssignmentContent).Content).Content).FindName("txtKeyCode");
        }


        #region GetJamieChroma_PropertyChanged
        /// <summary>
        /// Set values when property changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void GetJamieChroma_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Because the handler is async void, an exception escaping it would be raised on the
            // synchronization context instead of reaching whoever raised PropertyChanged. The
            // outer catch logs such failures instead.
            try
            {
                // Changes raised while IsFromMacro is set are ignored entirely, for both property
                // names handled below.
                var isFromMacro = ((Ixtelin.Synapse3.Model.JamieChroma)sender).IsFromMacro;
                if (!isFromMacro)
                {
                    // A SelectedProfile change is skipped when it comes from removing a profile.
                    // Otherwise a null profile reopens the profile list and reloads it, and a
                    // profile different from objCurrentSelectedProfile is applied.
                    if (e.PropertyName == "SelectedProfile")
                    {
                        var isCallFromRemoveProfile = ((Ixtelin.Synapse3.Model.JamieChroma)sender).IsCallFromRemoveProfile;
                        if (!isCallFromRemoveProfile)
                        {
                            if (((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile == null)
                            {
                                // Awaiting the dispatcher operation makes the UI swap finish
                                // before LoadProfiles runs: the list is shown, the name editor
                                // collapsed and the list focused.
                                await Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    var currentApplication = Application.Current;

                                    var openprofilelist = UtilityFunctions.FindElementByName<ComboBox>(currentApplication.MainWindow, "cmbProfile");
                                    openprofilelist.Visibility = Visibility.Visible;

                                    var editProfileName = UtilityFunctions.FindElementByName<TextBox>(currentApplication.MainWindow, "txtEditProfile");
                                    editProfileName.Visibility = Visibility.Collapsed;

                                    openprofilelist.Focus();
                                }));
                                LoadProfiles();
                            }


                            // objCurrentSelectedProfile holds the last profile applied, so
                            // repeated notifications for the same profile do nothing.
                            if (((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile != null && objCurrentSelectedProfile != ((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile.DeviceProfile)
                            {
                                var objProfile = new Profile();
                                objProfile.Device = UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
                                objProfile = ((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile.DeviceProfile;
                                ApplicationSetting.GetApplicationSettingInstance().ActiveProfile = ((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile.DeviceProfile;

                                // Only selections flagged IsCallFromUI are pushed through
                                // objProfileControllerClient. If Set returns false, the handler
                                // returns before updating objCurrentSelectedProfile, so the next
                                // change to the same profile is tried again. ActiveProfile has
                                // already been set by then and is not reverted.
                                if (((Ixtelin.Synapse3.Model.JamieChroma)sender).IsCallFromUI)
                                {
                                    bool result = objProfileControllerClient.Set(objProfile);
                                    if (!result)
                                    {
                                        return;
                                    }
                                }

                                objCurrentSelectedProfile = objProfile;

                                var tabName = string.Empty;
                                // The tab name is read on the dispatcher and the operation is
                                // awaited, so tabName holds the selected tab's Name before the
                                // switch uses it.
                                await Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    tabName = ((TabItem)tbPluginSubMenu.SelectedItem).Name;
                                }));

                                ApplicationSetting.GetApplicationSettingInstance().ActiveProfile = ((Ixtelin.Synapse3.Model.JamieChroma)sender).SelectedProfile.DeviceProfile;
                                Dispatcher.Invoke(() => { objJamieChromaVM.SetMemoryIconColor(objProfile); });
                                // getSetObjIBaseModel is reset to a copy of
                                // oldButtonActionBaseModel, so the two values
                                // IsButtonAssignmentValueChanged compares start out from the same
                                // content after a profile change.
                                getSetObjIBaseModel = ObjectExtensions.Copy(oldButtonActionBaseModel);

                                // Only tabCustomize and tabLighting reload their content. Any
                                // other tab name matches no case and goes straight to the layout
                                // step below.
                                switch (tabName)
                                {
                                    case "tabCustomize":
                                        {
                                            bCustomizeTab = false;
                                            bLightingTab = true;
                                            objJamieChromaVM.LoadKeyswitchOptimization();
                                            // Polling rates and the customize screen are reloaded
                                            // on the UI thread, after LoadKeyswitchOptimization
                                            // has run in the handler's own flow.
                                            await Dispatcher.BeginInvoke(new Action(() => { PollingControl.LoadPollingRateList(); CustomizeScreenActionOnProfileChanged(sender); }));
                                            break;
                                        }
                                    case "tabLighting":
                                        {
                                            bCustomizeTab = true;
                                            bLightingTab = false;
                                            await Dispatcher.BeginInvoke(new Action(() =>
                                            {
                                                BrightnessControl.OnLoad();
                                                LightingControl.OnLoad();
                                                LightingEffects.OnLoad();
                                                // Removing the handler before adding it keeps
                                                // exactly one ReloadProfiles subscription, however
                                                // many times the lighting tab reloads.
                                                profileDropdownLighting.ReloadProfiles -= this.ReloadProfiles;
                                                profileDropdownLighting.ReloadProfiles += this.ReloadProfiles;
                                            }));
                                            break;
                                        }
                                }
                                // Outside the customize tab the bottom product cover margin is
                                // reset to zero. On that tab its position follows whether the
                                // button list and button action panels are visible. The busy
                                // animation is hidden in both cases, which ends the reload.
                                await Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    if (tabName != "tabCustomize")
                                    {
                                        var productCover = UtilityFunctions.FindElementByName<Grid>(Application.Current.MainWindow, "bottomProductCover");
                                        productCover.Margin = new Thickness(0, 0, 0, 0);
                                    }
                                    else
                                    {
                                        UtilityFunctions.UpdateProductNamePosition(((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible);
                                    }

                                    customizeTabBusyAnimation.Visibility = Visibility.Hidden;
                                }));
                            }
                        }
                    }

                    // A new ButtonActionName selects that button. The names "" and "dummy" are
                    // ignored; otherwise the current profile's groups are searched for a button
                    // whose ButtonKey matches. The on-the-fly control is collapsed first, so it
                    // shows only when the chosen button needs it.
                    if (e.PropertyName == "ButtonActionName")
                    {
                        onthefly.Visibility = Visibility.Collapsed;
                        var buttonActionName = ((JamieChromaVM)DataContext).GetJamieChroma.ButtonActionName;

                        if (buttonActionName != "" && buttonActionName != "dummy")
                        {
                            foreach (var group in ((JamieChromaVM)DataContext).GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                            {
                                foreach (var objButtonModel in group.ButtonList)
                                {
                                    if (objButtonModel.ButtonKey == buttonActionName)
                                    {
                                        var isCancelSelected = false;
                                        // With an unsaved edit pending, the save dialog is shown.
                                        // Choosing Cancel breaks out before focus or the function
                                        // list change, so the previous button stays selected. Any
                                        // other result, including the empty string from a dialog
                                        // closed without a true result, goes on to the new button.
                                        if (ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel))
                                        {
                                            isCancelSelected = ShowSaveRemappedWindow() == "Cancel";
                                        }
                                        if (isCancelSelected == true)
                                        {
                                            break;
                                        }

                                        foreach (var objGroupModel in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                                        {
                                            // Focus is set by key rather than by reference, so
                                            // every button sharing the matched ButtonKey becomes
                                            // focused and all others are cleared.
                                            objGroupModel.ButtonList.ToList().ForEach((c) => { c.IsFocused = (c.ButtonKey == objButtonModel.ButtonKey); });
                                        }

                                        objButtonModel.IsFocused = true;
                                        try
                                        {
                                            m_jamieChromaCustomizeViewControl.AssignmentBinding();
                                        }
                                        catch (Exception ex)
                                        {
                                        }

                                        // The function list is replaced with the button's own
                                        // functions, and the loop below marks which of them is
                                        // selected.
                                        ButtonAssignmentFunctions.ItemsSource = objButtonModel.FunctionList;

                                        // An entry is selected when its FunctionName equals
                                        // Assignment exactly. It is also selected when the
                                        // assignment matches the keyboard resource, ignoring case,
                                        // and the entry name matches the DEFAULT resource ignoring
                                        // case and spaces. All other entries are deselected; if
                                        // several match, SelectedItem ends on the last one.
                                        foreach (AssignmentFunctions a in ButtonAssignmentFunctions.Items)
                                        {
                                            if (a.FunctionName == objButtonModel.Assignment)
                                            {
                                                a.IsSelected = true;
                                                ButtonAssignmentFunctions.SelectedItem = a;
                                            }
                                            else if (objButtonModel.Assignment.ToUpper() == Application.Current.TryFindResource("assignmentTypeKeyboard").ToString().ToUpper()
                                            && a.FunctionName.Replace(" ", "").ToUpper() == Application.Current.TryFindResource("DEFAULT").ToString().Replace(" ", "").ToUpper())
                                            {
                                                a.IsSelected = true;
                                                ButtonAssignmentFunctions.SelectedItem = a;
                                            }
                                            else
                                            {
                                                a.IsSelected = false;
                                            }
                                        }

                                        // The button action panel is opened only if it is hidden.
                                        // IsButtonActionVisible is set before
                                        // ShowHideButtonMapping, so the call receives the new
                                        // visibility.
                                        if (!((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible)
                                        {
                                            ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible = true;
                                            UtilityFunctions.ShowHideButtonMapping(pnlButtonAssignments, true,
                                                ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible,
                                                ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible,
                                                null, 227);
                                        }

                                        // Without an assignment model the stored AssignmentValue
                                        // is shown as it is. With one, DisplayUI receives a
                                        // pipe-separated string whose fields depend on the model
                                        // type.
                                        if (objButtonModel.ButtonAssignmentModel == null)
                                        {
                                            DisplayUI(objButtonModel.Assignment, objButtonModel.AssignmentValue);
                                        }
                                        else
                                        {
                                            // The on-the-fly control is visible only for a
                                            // sensitivity model whose value equals the localized
                                            // on-the-fly sensitivity text. This comparison is
                                            // case-sensitive, unlike the SENSITIVITY test below.
                                            if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SensitivityModel) && objButtonModel.AssignmentValue ==
                                                     UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.ON_THE_FLY_SENSITIVITY))
                                            {
                                                onthefly.Visibility = Visibility.Visible;
                                            }
                                            else
                                            {
                                                onthefly.Visibility = Visibility.Collapsed;
                                            }

                                            if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SensitivityModel) && objButtonModel.AssignmentValue.ToUpper() ==
                                                     UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SENSITIVITY).ToUpper())
                                            {
                                                // The sensitivity string is value, XY flag, X and Y.
                                                // For example, with XY enabled, X 800 and Y 1600,
                                                // the assignment value is followed by
                                                // "|True|800|1600".
                                                var senseValue = objButtonModel.AssignmentValue;
                                                senseValue = senseValue + "|" + (((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.IsXYSensitivityEnabled);
                                                senseValue = senseValue + "|" + (((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.XValue);
                                                senseValue = senseValue + "|" + (((SensitivityModel)objButtonModel.ButtonAssignmentModel).Stage.YValue);
                                                DisplayUI(objButtonModel.Assignment, senseValue);
                                            }
                                            else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(SwitchProfileModel))
                                            {
                                                // The switch-profile value comes whole from
                                                // SwitchProfileHelper and is passed on unchanged.
                                                var switchProfileValue = SwitchProfileHelper.GetAssignmentFromSwitchProfileButtonModel(objButtonModel);
                                                DisplayUI(objButtonModel.Assignment, switchProfileValue);
                                            }
                                            else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(MacrosConfigrationModel))
                                            {
                                                // The macro string is the assignment value, playback
                                                // option Id, playback option text and repeat count,
                                                // each joined by "|".
                                                var macroModelvalue = objButtonModel.AssignmentValue;
                                                macroModelvalue = macroModelvalue + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).SelectedPlybackOption.Id;
                                                macroModelvalue = macroModelvalue + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).SelectedPlybackOption.Option;
                                                macroModelvalue = macroModelvalue + "|" + ((MacrosConfigrationModel)objButtonModel.ButtonAssignmentModel).RepeatCount;
                                                DisplayUI(objButtonModel.Assignment, macroModelvalue);
                                            }
                                            else if (objButtonModel.ButtonAssignmentModel.GetType() == typeof(InterdeviceModel))
                                            {
                                                // Interdevice strings start with the target device's
                                                // product id, edition id and selected option, then
                                                // add fields by option. Sensitivity adds the value,
                                                // plus the XY flag, X and Y for plain sensitivity.
                                                // The key-map and profile options add a tag with a
                                                // navigation value or a target id.
                                                var interdeviceValue = ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedDevice.Device.Product_ID.ToString();
                                                interdeviceValue = interdeviceValue + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedDevice.Device.Edition_ID;
                                                interdeviceValue = interdeviceValue + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option;
                                                if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                                                {
                                                    interdeviceValue = interdeviceValue + "|" + (objButtonModel.AssignmentValue);
                                                    if (objButtonModel.AssignmentValue.ToUpper() == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SENSITIVITY).ToUpper())
                                                    {
                                                        interdeviceValue = interdeviceValue + "|" + (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.IsXYSensitivityEnabled);
                                                        interdeviceValue = interdeviceValue + "|" + (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.XValue);
                                                        interdeviceValue = interdeviceValue + "|" + (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.YValue);
                                                    }
                                                }
                                                else if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                                                {
                                                    var profileAction = ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfileAction;
                                                    // The four key-map navigation actions append
                                                    // "|KEYMAPNAVIGATION|" and the value, and KEYMAP
                                                    // appends "|SWITCHKEYMAP|" and the key-mapping
                                                    // profile id. Any other action adds nothing after
                                                    // the option.
                                                    if (profileAction == InterDevice_ProfileNavigationAssignment.KEYMAPNEXT
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.KEYMAPPREVIOUS
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.KEYMAPCYCLENEXT
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.KEYMAPCYCLEPREVIOUS)
                                                    {
                                                        interdeviceValue = interdeviceValue + "|KEYMAPNAVIGATION|" + (objButtonModel.AssignmentValue);
                                                    }
                                                    else if (profileAction == InterDevice_ProfileNavigationAssignment.KEYMAP)
                                                    {
                                                        // The light pack guid is appended as a further field
                                                        // only when one is set and it is not Guid.Empty, so
                                                        // without it the string has one field fewer.
                                                        if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac != null && ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                                        {
                                                            interdeviceValue = interdeviceValue + "|SWITCHKEYMAP|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                                        }
                                                        else
                                                        {
                                                            interdeviceValue = interdeviceValue + "|SWITCHKEYMAP|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id;
                                                        }
                                                    }
                                                }
                                                else if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                                                {
                                                    var profileAction = ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfileAction;
                                                    // Profile navigation mirrors the key-map case with
                                                    // the PROFILENAVIGATION tag, and SWITCH adds the
                                                    // SWITCHPROFILE tag with the target ProfileId.
                                                    if (profileAction == InterDevice_ProfileNavigationAssignment.NEXT
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.PREVIOUS
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.CYCLENEXT
                                                        || profileAction == InterDevice_ProfileNavigationAssignment.CYCLEPREVIOUS)
                                                    {
                                                        interdeviceValue = interdeviceValue + "|PROFILENAVIGATION|" + (objButtonModel.AssignmentValue);
                                                    }

                                                    else if (profileAction == InterDevice_ProfileNavigationAssignment.SWITCH)
                                                    {
                                                        if (((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac != null && ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                                        {
                                                            interdeviceValue = interdeviceValue + "|SWITCHPROFILE|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfile.ProfileId + "|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                                        }
                                                        else
                                                        {
                                                            interdeviceValue = interdeviceValue + "|SWITCHPROFILE|" + ((InterdeviceModel)objButtonModel.ButtonAssignmentModel).SelectedProfile.ProfileId;
                                                        }
                                                    }
                                                }
                                                DisplayUI(objButtonModel.Assignment, interdeviceValue);
                                            }
                                            else
                                            {
                                                DisplayUI(objButtonModel.Assignment, objButtonModel.AssignmentValue);
                                            }
                                        }
                                        // The break ends the search within this group once the
                                        // matched button has been shown.
                                        break;
                                    }
                                }
                            }
                            // rectDummyButtonList is collapsed for any accepted name, whether or
                            // not a matching button was found.
                            rectDummyButtonList.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RzLogger.WriteLine("Exception:" + ex);
            }
        }

        /// <summary>
        /// Reloads the customize screen for the newly applied profile and runs inside a dispatcher
        /// call from the property handler. It fetches key mappings for the current device handle,
        /// reloads key states in dual or single mode and clears every button's focus. It then
        /// rebinds the assignment view, hides both side panels and reloads the game mode view. A
        /// failure is logged, and the remaining steps are skipped.
        /// </summary>
        private void CustomizeScreenActionOnProfileChanged(object sender)
        {
            try
            {
                objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);

                if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode == true)
                {
                    LoadKeysStatus(true);
                }
                else
                {
                    LoadKeysStatus(false);
                }
                foreach (var group in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                {
                    group.ButtonList.ToList().ForEach((c) => { c.IsFocused = false; });
                }
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
                // The first button group's image is set to topViewImage, so the profile must
                // contain at least one group.
                objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup[0].GroupImage = topViewImage;

                // Each panel is hidden only if visible, and its flag is cleared before
                // ShowHideButtonMapping so the call sees the new state.
                if (((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible)
                {
                    ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible = false;
                    UtilityFunctions.ShowHideButtonMapping(pnlButtonListing, false,
                                            ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible,
                                            ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible,
                                            null, 227);
                }

                if (((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible)
                {
                    ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible = false;
                    UtilityFunctions.ShowHideButtonMapping(pnlButtonAssignments, false,
                                            ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible,
                                            ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible,
                                            null, 227);
                }

                ((JamieChromaVM)DataContext).GameModeVm.OnLoad();
            }
            catch (Exception ex)
            {
                RzLogger.WriteLine("Exception:" + ex);
            }
        }

        #endregion GetJamieChroma_PropertyChanged

        #region Help Button



        /// <summary>
        /// The help tooltip opens to the right of helpbtn on mouse enter and again on mouse up, so
        /// a click also opens it; leaving the button closes it.
        /// </summary>
        private void helpbtn_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            helpbtn_toolTip.IsOpen = true;
            helpbtn_toolTip.PlacementTarget = helpbtn;
            helpbtn_toolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
        }

        private void helpbtn_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            helpbtn_toolTip.IsOpen = false;
        }

        private void helpbtn_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            helpbtn_toolTip.IsOpen = true;
            helpbtn_toolTip.PlacementTarget = helpbtn;
            helpbtn_toolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
        }
        #endregion

        // shows the save dialog for unsaved remapping changes and returns the chosen result
        private string ShowSaveRemappedWindow()
        {
            // The profiles overlay border, if the main window has one, is shown for as long as the
            // modal save dialog is open and is then hidden again.
            var result = string.Empty;
            var overlayBorder = (Border)Application.Current.MainWindow.FindName("profilesOverlayBorder");
            if (overlayBorder != null)
            {
                overlayBorder.Visibility = Visibility.Visible;
            }

            var saveRemappedWindow = new Ixtelin.Synapse3.SaveRemappedButton.MainWindow();
            saveRemappedWindow.Owner = Application.Current.MainWindow;
            // The result stays empty unless ShowDialog returns true, in which case
            // SaveRemappedResult reads it from the dialog. The caller treats only "Cancel" as
            // keeping the current button.
            if (saveRemappedWindow.ShowDialog() == true)
            {
                result = SaveRemappedResult(saveRemappedWindow);
            }

            if (overlayBorder != null)
            {
                overlayBorder.Visibility = Visibility.Collapsed;
            }
            return result;
        }
    }
}
