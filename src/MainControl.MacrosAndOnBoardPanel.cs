/*
 * Keeps the Windows key's disabled state in step with gaming mode or dual-mode profiles, and
 * passes a save-prompt window's result to the matching popup handler. Builds a macro configuration
 * model from a pipe-separated assignment string and shows InvalidOBMFunctionMsg when the macro or
 * its playback mapping fails validation. Also drives the on-board memory panel and the macros list
 * with elastic width and height animations, and handles the first-load popups and error tooltips.
 * The IsAnimationOnGoing flag is shared: the memory icon click sets it, and the animation
 * completion handlers clear it. Dismissing a first-load popup persists the change through
 * UtilityFunctions.UpdateSetting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Contract.Common;
using Contract.MacroLib;
using Contract.MappingsLib;
using Ixtelin.Synapse3.AdvancedLightingEffects;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.CommonResources;
using Ixtelin.Synapse3.Configurator.Plugins;
using Ixtelin.Synapse3.ProfileControl;
using Ixtelin.Synapse3.CombinedLightingEffects;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using Ixtelin.Synapse3.ViewModel;
using Ixtelin.Synapse3.ButtonAssignmentFactory;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.Model;
using Synapse3.Macros.Common.Utilities;
using Ixtelin.Synapse3.ButtonAssignmentFunctionHelper;
using Ixtelin.Synapse3.SaveRemappedButton;
using Ixtelin.Synapse3.DynamicTabMenuControl;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Only the Windows key is changed here. When gaming mode state is 1 or isInGame is true,
        /// its IsDisabled follows the gaming-mode setting. Otherwise the dual-mode Hypershift rule
        /// decides it. Both branches dereference the Key_Window button, so the selected profile
        /// must contain one.
        /// </summary>
        private void UpdateDisabledKeys(bool isInGame = false)
        {
            var isDisableWindowsKey = objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableWindowsKey;
            var isDisableAltTab = objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableAltTab;
            var isDisableAltF4 = objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableAltF4;

            // Flattens every button group of the selected profile into one list, so the Key_Window
            // lookup searches all groups.
            var buttons = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList).ToList();

            // Disable windows key if gaming mode is on
            if (objJamieChromaVM.GameModeVm.GamingModeModel.GamingModeState == 1 || isInGame == true )
            {
                var btnWindows = buttons.Where(p => p.ButtonKey == "Key_Window").FirstOrDefault();
                btnWindows.IsDisabled = isDisableWindowsKey;
            }
            else
            {
                var btnWindows = buttons.Where(p => p.ButtonKey == "Key_Window").FirstOrDefault();
                DisableHypershiftButtonInHypershiftMode(btnWindows);
            }
            // Dispatcher.Invoke runs the ItemsSource assignment on the UI thread, so this method
            // can be called from other threads. The null check covers the list control not
            // existing yet.
            Dispatcher.Invoke(() =>
            {
                if (ButtonAssignmentList != null)
                {
                    ButtonAssignmentList.ItemsSource = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup;
                }
            });

        }

        /// <summary>
        /// In a dual-mode profile, a button whose assignment is a HypershiftModel is disabled and
        /// any other button is enabled. In a non-dual profile the button is always enabled. For
        /// example, a Hypershift button in a dual-mode profile ends with IsDisabled true.
        /// </summary>
        private void DisableHypershiftButtonInHypershiftMode(ButtonModel objButton)
        {
            if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
            {
                if (objButton.ButtonAssignmentModel is HypershiftModel)
                {
                    objButton.IsDisabled = true;
                }
                else
                {
                    objButton.IsDisabled = false;
                }
            }
            else
            {
                objButton.IsDisabled = false;
            }
        }

        /// <summary>
        /// Sends the window's result string to the popup handler of the same name, with the window
        /// as sender and a new RoutedEventArgs. Any other value, null included, runs no handler.
        /// The result is returned unchanged so the caller can branch on it.
        /// </summary>
        private string SaveRemappedResult(MainWindow objWindow)
        {
            switch (objWindow.result)
            {
                case "Cancel":
                    btnPopupReturn_Click(objWindow, new RoutedEventArgs());
                    break;
                case "DontSave":
                    btnPopupDontSave_Click(objWindow, new RoutedEventArgs());
                    break;
                case "Save":
                    btnPopupSave_Click(objWindow, new RoutedEventArgs());
                    break;
            }
            return objWindow.result;
        }
        
        public List<Profile> GetDeviceProfiles(long handle)
        {
            // Returns the list straight from the profile controller client, filtered by the given
            // device handle.
            return objProfileControllerClient.GetProfilesByDeviceHandle(handle);
        }
        
        private void AdvanceEffectWidget_EffectModeChanged(object sender, EffectModeEventArgs e)
        {
            // Advanced mode disables the LightingEffects control and leaving advanced mode
            // re-enables it, so IsEnabled always ends as the opposite of e.IsAdvanceMode.
            if (e.IsAdvanceMode)
            {
                LightingEffects.IsEnabled = false;
            }
            else
            {
                LightingEffects.IsEnabled = true;
            }
        }

        /// <summary>
        /// Opens Chroma App and switches to Lighting tab
        /// </summary>
        private void configureLightpacs_Click(object sender, RoutedEventArgs e)
        {
            // Finds the tab menu by name in the hosting window and sets its view model's current
            // plugin. The plugin Type is the first pluginListDictionary key whose value is 21, or
            // the default when no entry has that value.
            TabMenu tabMenuControl = (TabMenu)Window.GetWindow(this).FindName("MainTabMenu");
            ((TabMenuVM)tabMenuControl.DataContext).CurentPlugin = new PluginModel()
            {
                Name = Application.Current.TryFindResource(Constants.IXTELIN_CHROMA_MODULE).ToString().ToUpper(),
                PluginCode = Constants.IXTELIN_CHROMA_MODULE,
                Type = UtilityFunctions.pluginListDictionary.Where(p => p.Value == 21).Select(p => p.Key).FirstOrDefault()
            };
        }

        /// <summary>
        /// Configurator side's SetMappings implementation. This will be triggered either from device tab or game mode tab.
        /// </summary>
        /// <param name="mappings">The default mappings for the current keyboard layout</param>
        public void SetMappings(Mappings mappings)
        {
            // Only stores the mappings for later use by other members. No other work happens here.
            objKeyMappingList = mappings;
        }

        /// <summary>
        /// The assignment holds '|'-separated fields. Field 0 is the macro name, field 1 the
        /// playback option Id, field 2 the playback option text, and an optional field 3 the repeat
        /// count. For example, "Jump|2|Times|5" selects macro Jump, option Id 2, playback Times and
        /// RepeatCount 5. An empty assignment selects the first available macro instead.
        /// </summary>
        public void UpdateMacroSettings(string assignment)
        {
            string[] assignmentMacroValue = assignment.Split('|');
            MacrosConfigrationModel model = new MacrosConfigrationModel();
            // The model is always rebuilt from the macro client's current list, so a renamed or
            // deleted macro no longer matches field 0.
            model.AvailableMacros = objMacroClient.GetAllNameAndIdOnly();
            if (assignment != string.Empty)
            {
                // selectedMacro and objPlayback are deferred queries. selectedMacro is re-run at
                // each FirstOrDefault, and field 1 is parsed only when objPlayback is enumerated
                // for a non-continuous macro.
                var selectedMacro = model.AvailableMacros.Where(P => P.Name == assignmentMacroValue[0]);
                var objPlayback = model.PlaybackOptions.Where(P => P.Id == Convert.ToInt16(assignmentMacroValue[1]));
                model.SelectedMacro = selectedMacro.FirstOrDefault();
                // A fourth field exists only when there are more than three parts. With three
                // parts, RepeatCount keeps the model's default.
                if (assignmentMacroValue.Length > 3)
                {
                    model.RepeatCount = Convert.ToInt16(assignmentMacroValue[3]);
                }
                // Runs before the option is chosen, so the Id 4 option already exists when a
                // continuous macro looks it up and has been removed for other macros.
                UpdateMacroPaybackSettings(selectedMacro.FirstOrDefault(), model.PlaybackOptions);
                // Continuous macros always get the Id 4 option, whatever Id the assignment
                // carried. A macro name that matches no macro leaves SelectedMacro null and takes
                // the assignment's option.
                if (selectedMacro.FirstOrDefault()?.Type != MacroType.CONTINUOUS)
                {
                    model.SelectedPlybackOption = objPlayback.FirstOrDefault();
                }
                else
                {
                    model.SelectedPlybackOption = model.PlaybackOptions.Where(p => p.Id == 4).FirstOrDefault();
                }
            }
            else if (model.AvailableMacros.Count > 0)
            {
                // Empty assignment with at least one macro: takes the first macro, option Id 4 if
                // it is continuous, otherwise the first playback option. With no macros, the
                // selection is left as the model built it.
                model.SelectedMacro = model.AvailableMacros.FirstOrDefault();
                UpdateMacroPaybackSettings(model.SelectedMacro, model.PlaybackOptions);
                if (model.SelectedMacro.Type == MacroType.CONTINUOUS)
                {
                    model.SelectedPlybackOption = model.PlaybackOptions.Where(p => p.Id == 4).FirstOrDefault();
                }
                else
                {
                    model.SelectedPlybackOption = model.PlaybackOptions[0];
                }
            }
            // The live model becomes GetSetObjIBaseModel. The result of ObjectExtensions.Copy of
            // it is kept in oldButtonActionBaseModel.
            GetSetObjIBaseModel = model;
            oldButtonActionBaseModel = ObjectExtensions.Copy(model);

            // The property-changed handler is attached and validation runs only when a macro was
            // selected.
            if (model.SelectedMacro != null)
            {
                ((MacrosConfigrationModel)GetSetObjIBaseModel).PropertyChanged += MacrosConfigurationModel_PropertyChanged;

                //Check if Macro is Valid
                Macro objMacro = new MacroClient().Get(model.SelectedMacro.Guid);
                // Validity is checked on the full macro fetched by Guid through a new MacroClient.
                // A missing or invalid macro goes straight to the warning.
                if (objMacro != null && objMacro.IsValid())
                {
                    // This mapping exists only to run IsValid with the playback option taken from
                    // field 2. It is never stored.
                    Mapping tempMapping = new Mapping();
                    tempMapping.MappingGroup = MappingGroup.Macro;

                    // For an empty assignment no option is parsed, so the mapping is validated
                    // with its own default playback option.
                    if (assignment != string.Empty)
                    {
                        // Field 2 is compared case-insensitively, since both sides are
                        // upper-cased, against the localized name of each of four options. When
                        // nothing matches, the mapping's default option stays in place.
                        if (assignmentMacroValue[2].ToUpper() == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.Times).ToUpper())
                        {
                            tempMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.Times;
                        }
                        if (assignmentMacroValue[2].ToUpper() == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.WhilePressing).ToUpper())
                        {
                            tempMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.WhileClicked;
                        }
                        if (assignmentMacroValue[2].ToUpper() == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.PlaySequence).ToUpper())
                        {
                            tempMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.PlayOnce;
                        }
                        if (assignmentMacroValue[2].ToUpper() == UtilityFunctions.GetLocalizedValue(PlayBackOptionsEnum.NTimes).ToUpper())
                        {
                            tempMapping.MacroGroup.MacroPlaybackOption = MacroPlaybackOption.NTimes;
                        }
                    }
                    // Any failed check only makes InvalidOBMFunctionMsg visible. Nothing in this
                    // method hides it again.
                    if (!tempMapping.IsValid())
                    {
                        if (InvalidOBMFunctionMsg != null)
                        {
                            InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                        }
                    }
                }
                else
                {
                    if (InvalidOBMFunctionMsg != null)
                    {
                        InvalidOBMFunctionMsg.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Continuous macros need the extra "Play_Sequence" option with Id 4. Other macro types,
        /// and no macro, must not offer it.
        /// </summary>
        private void UpdateMacroPaybackSettings(Macro objMacro, ObservableCollection<PlaybackOption> options)
        {
            // A null macro gives a null Type, so it takes the removal branch like any
            // non-continuous macro.
            if (objMacro?.Type == MacroType.CONTINUOUS)
            {
                // Presence of the option is detected by its text matching the Play_Sequence
                // resource, so calling this again for a continuous macro does not add a second
                // entry when the texts agree.
                if (options.Where(t => t.Option.Equals(Application.Current.TryFindResource("Play_Sequence").ToString())).Count() > 0)
                {
                    return;
                }
                else
                {
                    Dictionary<string, string> dictionary;
                    // Exactly "en-US" selects the English dictionary. Every other culture uses the
                    // other dictionary.
                    if (ApplicationSetting.GetApplicationSettingInstance().CurrentCulture == "en-US")
                        dictionary = ApplicationSetting.GetApplicationSettingInstance().EnglishDictionary;
                    else
                        dictionary = ApplicationSetting.GetApplicationSettingInstance().OthersDictionary;

                    // First() requires the chosen dictionary to contain a Play_Sequence key and
                    // throws otherwise.
                    options.Add(new PlaybackOption()
                    {
                        Option = dictionary.Where(x => x.Key == "Play_Sequence").First().Value,
                        Id = 4
                    });
                }
            }
            else
            {
                // Removes only the first option with Id 4.
                if (options.Where(p => p.Id == 4).FirstOrDefault() != null)
                {
                    options.Remove(options.Where(p => p.Id == 4).FirstOrDefault());
                }
            }
        }

        private void txtCounter_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Setting Handled to true cancels the tooltip, so it opens only when the text is shown
            // trimmed.
            e.Handled = !IsTextTrimmed(sender as TextBlock);
        }

        private bool IsTextTrimmed(TextBlock textBlock)
        {
            // Measuring with infinite space makes DesiredSize the full untrimmed width including
            // margins. For example, ActualWidth 100 plus margins 5 and 5 gives 110, which is less
            // than a desired 150, so the text is trimmed.
            textBlock.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
            return ((textBlock.ActualWidth + textBlock.Margin.Right + textBlock.Margin.Left) < textBlock.DesiredSize.Width);
        }

        private void launchCharacterMap_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Starts the system character map. A failure is only logged, together with the
                // current device name, and nothing is shown to the user.
                System.Diagnostics.Process.Start("charmap.exe");
            }
            catch (Exception ex)
            {
                RzLogger.WriteLogs(string.Concat("Device Name: ", ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name, Environment.NewLine, "Exception: ", Environment.NewLine, ex.ToString()));
            }
        }

        private void onBoardProfilesIconBorder_MouseEnter(object sender, MouseEventArgs e)
        {
            onBoardProfilesIconBorder.BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#A0CD5A"));
        }

        private void onBoardProfilesIconBorder_MouseLeave(object sender, MouseEventArgs e)
        {
            onBoardProfilesIconBorder.BorderBrush = (SolidColorBrush)(new BrushConverter().ConvertFrom("#B9B9B9"));
        }

        private void memoryIconPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // While an animation runs, clicks are ignored. The flag is cleared again by the
            // completion handlers.
            if (IsAnimationOnGoing)
            {
                return;
            }
            else
            {
                IsAnimationOnGoing = true;
            }

            // Any click dismisses a visible hybrid storage popup and persists
            // IsHybridStorageFirstLoad as false.
            if (popUpHybirdStorage.Visibility == Visibility.Visible)
            {
                popUpHybirdStorage.Visibility = Visibility.Hidden;
                animationHybridStorage.Visibility = Visibility.Hidden;
                ApplicationSetting.GetApplicationSettingInstance().IsHybridStorageFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }

            // A collapsed panel opens by animating width from 0 to 270. Any other visibility
            // closes it from 270 to 0.
            if (onBoardMemPanel.Visibility == Visibility.Collapsed)
            {
                DoubleAnimation objAnimation = new DoubleAnimation();
                objAnimation.BeginTime = TimeSpan.FromSeconds(0);
                objAnimation.Duration = TimeSpan.FromSeconds(0.5);
                objAnimation.From = 0;
                objAnimation.To = 270;
                // Made visible before the animation starts so the width growth can be seen. On
                // close, the completion handler collapses the panel only after width reaches 0.
                onBoardMemPanel.Visibility = Visibility.Visible;
                objAnimation.EasingFunction = new ElasticEase
                {
                    EasingMode = EasingMode.EaseOut,
                    Oscillations = 0,
                    Springiness = 3
                };
                objAnimation.Completed += OnBoardMemPanelOpenAnimation_Completed;
                // The animation keeps holding its final width after completion, WPF's default, so
                // the panel stays at 270 until the close animation replaces it.
                onBoardMemPanel.BeginAnimation(Canvas.WidthProperty, objAnimation);
            }
            else
            {
                // Closing the panel also dismisses a visible first-load popup and persists
                // IsFirstLoad as false.
                if (popUpFirstLoad.Visibility == Visibility.Visible)
                {
                    popUpFirstLoad.Visibility = Visibility.Collapsed;
                    animationOnBoard.Visibility = Visibility.Hidden;
                    ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad = false;
                    UtilityFunctions.UpdateSetting();
                }

                DoubleAnimation objAnimation = new DoubleAnimation();
                objAnimation.BeginTime = TimeSpan.FromSeconds(0);
                objAnimation.Duration = TimeSpan.FromSeconds(0.5);
                objAnimation.From = 270;
                objAnimation.To = 0;
                objAnimation.EasingFunction = new ElasticEase
                {
                    EasingMode = EasingMode.EaseOut,
                    Oscillations = 0,
                    Springiness = 3
                };
                objAnimation.Completed += OnBoardMemPanelCloseAnimation_Completed;
                onBoardMemPanel.BeginAnimation(Canvas.WidthProperty, objAnimation);
            }
        }

        private void MacrosListCloseAnimation_Completed(object sender, EventArgs e)
        {
            // Collapses the list only once its height has reached 0. Also clears
            // IsAnimationOnGoing.
            macrosListPanel.Visibility = Visibility.Collapsed;
            IsAnimationOnGoing = false;
        }

        private void OnBoardMemPanelCloseAnimation_Completed(object sender, EventArgs e)
        {
            onBoardMemPanel.Visibility = Visibility.Collapsed;
            IsAnimationOnGoing = false;
        }

        private void OnBoardMemPanelOpenAnimation_Completed(object sender, EventArgs e)
        {
            // The first-load popup is shown only after the panel has fully opened, and only while
            // IsFirstLoad is still set.
            if (ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad)
            {
                popUpFirstLoad.Visibility = Visibility.Visible;
                animationOnBoard.Visibility = Visibility.Visible;
            }
            IsAnimationOnGoing = false;
        }

        private void onBoardProfilesButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes the panel without checking or setting IsAnimationOnGoing, although its
            // completion handler still clears the flag.
            DoubleAnimation objAnimation = new DoubleAnimation();
            objAnimation.BeginTime = TimeSpan.FromSeconds(0);
            objAnimation.Duration = TimeSpan.FromSeconds(0.5);
            objAnimation.From = 270;
            objAnimation.To = 0;
            objAnimation.EasingFunction = new ElasticEase
            {
                EasingMode = EasingMode.EaseOut,
                Oscillations = 0,
                Springiness = 3
            };
            objAnimation.Completed += OnBoardMemPanelCloseAnimation_Completed;

            onBoardMemPanel.BeginAnimation(Canvas.WidthProperty, objAnimation);
        }

        private void customizeTabErrorIcon_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Opens the error tooltip below the error icon on click. Hovering does the same.
            customizeTabErrorIconToolTip.IsOpen = true;
            customizeTabErrorIconToolTip.PlacementTarget = customizeTabErrorIcon;
            customizeTabErrorIconToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        }

        private void customizeTabErrorIcon_MouseEnter(object sender, MouseEventArgs e)
        {
            customizeTabErrorIconToolTip.IsOpen = true;
            customizeTabErrorIconToolTip.PlacementTarget = customizeTabErrorIcon;
            customizeTabErrorIconToolTip.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
        }

        private void customizeTabErrorIcon_MouseLeave(object sender, MouseEventArgs e)
        {
            customizeTabErrorIconToolTip.IsOpen = false;
        }

        private void popUpHybirdStorage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking the hybrid storage popup dismisses it and persists IsHybridStorageFirstLoad
            // as false, as the memory icon click does.
            popUpHybirdStorage.Visibility = Visibility.Hidden;
            animationHybridStorage.Visibility = Visibility.Hidden;
            ApplicationSetting.GetApplicationSettingInstance().IsHybridStorageFirstLoad = false;
            UtilityFunctions.UpdateSetting();
        }

        private void on_board_mem_HelpBtn_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            on_board_mem_HelpBtnTooltip.IsOpen = true;
            on_board_mem_HelpBtnTooltip.PlacementTarget = on_board_mem_HelpBtn;
            on_board_mem_HelpBtnTooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
        }

        private void onBoardMemPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking inside the panel dismisses a visible first-load popup and persists the
            // flag, like clicking the popup itself.
            if (popUpFirstLoad.Visibility == Visibility.Visible)
            {
                popUpFirstLoad.Visibility = Visibility.Collapsed;
                animationOnBoard.Visibility = Visibility.Hidden;
                ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }
        }

        private void on_board_mem_HelpBtn_MouseEnter(object sender, MouseEventArgs e)
        {
            on_board_mem_HelpBtnTooltip.IsOpen = true;
            on_board_mem_HelpBtnTooltip.PlacementTarget = on_board_mem_HelpBtn;
            on_board_mem_HelpBtnTooltip.Placement = System.Windows.Controls.Primitives.PlacementMode.Right;
        }

        private void on_board_mem_HelpBtn_MouseLeave(object sender, MouseEventArgs e)
        {
            on_board_mem_HelpBtnTooltip.IsOpen = false;
        }

        private void popUpFirstLoad_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            popUpFirstLoad.Visibility = Visibility.Collapsed;
            animationOnBoard.Visibility = Visibility.Hidden;
            ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad = false;
            UtilityFunctions.UpdateSetting();
        }

        private void onBoardProfilesList_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Loads the closed-hand cursor from the shared resources assembly on every feedback
            // event. Handled true stops WPF from setting its default drag cursor.
            Mouse.SetCursor(new System.Windows.Input.Cursor(System.Windows.Application.GetResourceStream(new Uri("pack://application:,,,/Ixtelin.Synapse3.CommonResources;component/Images/Hand-Close.cur")).Stream));
            e.Handled = true;
        }

        private void macrosGridHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetComponentsVisibility();
        }

        private void expanderIconBottom_Click(object sender, RoutedEventArgs e)
        {
            SetComponentsVisibility();
        }

        /// <summary>
        /// The visibility of the bottom expander icon serves as the list's state: collapsed means
        /// closed. Opening grows the height from 0 to 210, and closing shrinks it from 210 to 0 and
        /// collapses the list when done.
        /// </summary>
        private void SetComponentsVisibility()
        {

            if (expanderIconBottom.Visibility == Visibility.Collapsed)
            {
                expanderIconBottom.Visibility = Visibility.Visible;
                expanderIconTop.Visibility = Visibility.Collapsed;
                macrosListPanel.Visibility = Visibility.Visible;
                DoubleAnimation objAnimation = new DoubleAnimation();
                objAnimation.BeginTime = TimeSpan.FromSeconds(0);
                objAnimation.Duration = TimeSpan.FromSeconds(0.5);
                objAnimation.From = 0;
                objAnimation.To = 210;
                objAnimation.EasingFunction = new ElasticEase
                {
                    EasingMode = EasingMode.EaseOut,
                    Oscillations = 0,
                    Springiness = 3
                };
                macrosListPanel.BeginAnimation(Canvas.HeightProperty, objAnimation);
            }
            else
            {
                expanderIconTop.Visibility = Visibility.Visible;
                expanderIconBottom.Visibility = Visibility.Collapsed;
                DoubleAnimation objAnimation = new DoubleAnimation();
                objAnimation.BeginTime = TimeSpan.FromSeconds(0);
                objAnimation.Duration = TimeSpan.FromSeconds(0.5);
                objAnimation.From = 210;
                objAnimation.To = 0;
                objAnimation.EasingFunction = new ElasticEase
                {
                    EasingMode = EasingMode.EaseOut,
                    Oscillations = 0,
                    Springiness = 3
                };
                objAnimation.Completed += MacrosListCloseAnimation_Completed;
                macrosListPanel.BeginAnimation(Canvas.HeightProperty, objAnimation);
            }
        }        

        public void ShowOBMErrorTooltip(int index)
        {
            // With exactly one error, the SlotColor placeholder is replaced by the color name for
            // indexes 0 to 4. Any other index leaves the placeholder in the text. With more than
            // one error, a generic text is used. With none, nothing changes and the icon is not
            // hidden here.
            if (UtilityFunctions.OBMErrorsInfoList.Count == 1)
            {
                customizeTabErrorIcon.Visibility = Visibility.Visible;
                String text = Application.Current.TryFindResource("customizeTabErrorIconTooltipText2").ToString();
                switch (index)
                {
                    case 0:
                        text = text.Replace("SlotColor", "White");
                        break;
                    case 1:
                        text = text.Replace("SlotColor", "Red");
                        break;
                    case 2:
                        text = text.Replace("SlotColor", "Lime");
                        break;
                    case 3:
                        text = text.Replace("SlotColor", "Blue");
                        break;
                    case 4:
                        text = text.Replace("SlotColor", "Cyan");
                        break;
                    default:
                        break;
                }
                customizeTabErrorIconToolTip.Content = text;
            }
            else if (UtilityFunctions.OBMErrorsInfoList.Count > 1)
            {
                customizeTabErrorIcon.Visibility = Visibility.Visible;
                customizeTabErrorIconToolTip.Content = Application.Current.TryFindResource("customizeTabErrorIconTooltipText1").ToString();
            }
        }
    }
}
