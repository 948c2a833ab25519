/*
 * Runs the control's lifecycle: InitializePlugin builds the view model and service clients,
 * subscribes to device and app events, and starts the customize worker. That worker loads
 * profiles, mappings and key state. If it was not cancelled, its completion starts the lighting
 * worker, which binds and loads the brightness and lighting controls. Device event handlers
 * marshal onto the dispatcher to refresh mappings, game mode, onboard memory and the selected
 * profile. MainControl_Loaded inserts the key view into MainStack and adds the view-level
 * subscriptions, so InitializePlugin must run first. MainControl_Unloaded cancels both workers,
 * dismisses panels, removes every subscription and disposes the clients, except after a high
 * contrast switch, when it returns early and keeps everything.
 */
using Contract.Common;
using Contract.LightingEffectsLib;
using Contract.MappingsLib;
using Ixtelin.Synapse3.ButtonAssignmentFunctionHelper;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using Ixtelin.Synapse3.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, Ixtelin.Synapse3.Common.CommonNavigationalPropertiesInterface, Ixtelin.Synapse3.Common.IMacro
    {

        /// <summary>
        /// Initializes the plugin
        /// </summary>
        public void InitializePlugin()
        {
            // An exception anywhere in setup is caught and logged three ways with the device name:
            // the full exception, its stack trace and its inner exception. Fields after the
            // failing step stay unset, and nothing is rethrown.
            try
            {
                #region FIELD INITIALIZE

                // The keyboard helper receives the callbacks that enable and disable the cancel
                // and save buttons, so it can toggle them itself.
                _keyboardFunctionCommon = new Ixtelin.Synapse3.ButtonAssignment.KeyboardFunctionCommon(this.EnableCancelSaveButton, this.DisableCancelSaveButton);
                selectedTabIndexInitialized = false;
                isBackForward = -1;
                this.isMouseUp = false;
                lastSelectedButtonModel = null;
                objLightPacks = new List<LightingEffects>();

                // The view model gets the busy animation, this control and the memory icon. It
                // becomes the DataContext here and, below, also the key view's DataContext.
                objJamieChromaVM = new JamieChromaVM(customizeTabBusyAnimation,this,memoryIcon);
                this.DataContext = objJamieChromaVM;

                // dec comes from getInstance and is shared. Each handler added here is removed in
                // MainControl_Unloaded, so the two lists must be kept in step.
                dec = DeviceEventsClient.getInstance();
                dec.OnProfileChanged += Dec_OnProfileChanged;
                Application.Current.MainWindow.SizeChanged += MainWindow_SizeChanged;
                dec.OnEventResetOnboardMemChanged += Dec_OnEventResetOnboardMemChanged;
                dec.OnMappingsChanged += Dec_OnMappingsChanged;
                dec.OnEventLoadingOnboardMemCompleted += Dec_OnEventLoadingOnboardMemCompleted;
                dec.OnEventSetProfileChanged += Dec_OnEventSetProfileChanged;
                dec.OnEventRenameProfileChanged += Dec_OnEventRenameProfileChanged;
                dec.OnEventDeleteProfileChanged += Dec_OnEventDeleteProfileChanged;
                dec.OnEventAddProfileChanged += Dec_OnEventAddProfileChanged;
                dec.OnEventSetMappingsChanged += Dec_OnEventSetMappingsChanged;
                dec.OnGameModeStateChanged += Dec_OnGameModeStateChanged;

                objUserNavigationHistory = Ixtelin.Synapse3.Common.UserNavigationHistory.GetInstance();
                // A new client is created on every initialization. Each one is disposed and set to
                // null in MainControl_Unloaded.
                objProfileControllerClient = new ProfileControllerClient();
                objMappingClient = new MappingClient();
                objKeyMappingList = new Contract.MappingsLib.Mappings();
                objCurrentSelectedProfile = new Contract.Common.Profile();
                objMacroClient = new MacroClient();
                selectedTabIndexInitialized = false;
                IsFromRemap = false;
                objLocalMouseModel = new Ixtelin.Synapse3.Model.TurboModeModel();
                objLocalKeyboardModel = new Ixtelin.Synapse3.Model.TurboModeModel();
                _keyHelper = new Ixtelin.Synapse3.Common.KeyHelper();
                _defaultMappingsClient = new DefaultMappingClient();
                effectsClient = new LightingEffectsClient();
                _mappingStateClient = new MappingStateClient();
                _keyLib = new KeyboardKeysClient();
                #endregion FILED INITIALIZATION

                // The factory picks the key view from the current device; LoadButtonGroups runs
                // only after that view exists.
                m_jamieChromaCustomizeViewControl = Ixtelin.JamieChromaT1.UI.TopViewFactory.GetObject(ApplicationSetting._instance.CurrentDevice);
                LoadButtonGroups();

                ((UserControl)m_jamieChromaCustomizeViewControl).DataContext = objJamieChromaVM;
                Ixtelin.Synapse3.Common.UtilityFunctions.LanguageChange += UtilityFunctions_LanguageChanged;
                objJamieChromaVM.GetJamieChroma.PropertyChanged += GetJamieChroma_PropertyChanged;
                // The Grid is found by name in the main window on every initialization, and its
                // margin is zeroed.
                UtilityFunctions.FindElementByName<System.Windows.Controls.Grid>(Application.Current.MainWindow, "bottomProductCover").Margin = new Thickness(0, 0, 0, 0);

                // ReloadProfiles lets the profile dropdown pull in newly added profiles.
                // InvokeProfileActions lets it ask whether a pending button assignment made the
                // user cancel the action.
                custProfile.ReloadProfiles += ReloadProfiles;
                custProfile.InvokeProfileActions += CustProfile_InvokeProfileActions;

                Ixtelin.Synapse3.Common.UtilityFunctions.ThemeChange += UtilityFunctions_ThemeChange;
                // The busy animation is shown right after the worker starts and is hidden in
                // Worker_RunWorkerCompleted.
                worker.RunWorkerAsync();
                customizeTabBusyAnimation.Visibility = Visibility.Visible;
                // The close request now asks CheckForDirtyChange, whose true result means the user
                // cancelled. RemoveCurrentPluginCallBack undoes this on unload.
                UtilityFunctions.SetCurrentPluginCallBack(CallBackType.RaichuCloseRequest, func => CheckForDirtyChange());
            }
            catch (Exception exc)
            {
                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + exc.ToString());
                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception Statck trace: " + Environment.NewLine + exc.StackTrace.ToString());
                RzLogger.WriteLogs("Device Name: " + ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Name + Environment.NewLine + "Exception Inner Exception: " + Environment.NewLine + exc.InnerException?.ToString());
            }
        }

        /// <summary>
        /// To check the dirty value is changed or not for button assignment window.
        /// </summary>
        /// <returns></returns>
        private bool CheckForDirtyChange()
        {
            // Returns true only when the assignment differs from its original and the save dialog
            // returns "Cancel". Any other answer, or no change at all, gives false.
            bool isCancelled = false;
            if (ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel) == true)
            {
                if (ShowSaveRemappedWindow() == "Cancel")
                {
                    isCancelled = true;
                }
                else
                {
                    isCancelled = false;
                }
            }
            return isCancelled;
        }

        /// <summary>
        /// Runs on the lighting worker's thread. Dispatcher.Invoke blocks until the controls are
        /// bound on the UI thread. A null profile returns only from that lambda, so the device
        /// loads below still run.
        /// </summary>
        private void WorkerLighting_DoWork(object sender, DoWorkEventArgs e)
        {
            RzLogger.UIPerformanceTimeLog("lighting worker thread started");
            Dispatcher.Invoke(() =>
            {
                if (objJamieChromaVM.GetJamieChroma.SelectedProfile == null) return;
                this.BrightnessControl.DataContext = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetBrightness;
                this.BrightnessControl.GetSetProfile = objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile;
                this.LightingControl.DataContext = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetLighting;
                this.LightingControl.GetSetProfile = objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile;
            });

            // Unload calls CancelAsync, which only requests a stop. These checks end the work
            // before the next step and set e.Cancel so the completion handler sees Cancelled.
            if (workerLighting.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            if (workerLighting.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // SetAndLoadDevice is called from the worker thread, outside the dispatcher.
            this.BrightnessControl.SetAndLoadDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);

            if (workerLighting.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            this.LightingControl.SetAndLoadDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);


            // The keyswitch load runs before the next cancellation check, so it completes even if
            // cancel was requested during the lighting load.
            objJamieChromaVM.LoadKeyswitchOptimization();
            if (workerLighting.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            LightingEffects.OnLoad();
            
        }

        /// <summary>
        /// Completion only logs; nothing depends on the lighting result.
        /// </summary>
        private void WorkerLighting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            RzLogger.UIPerformanceTimeLog("lighting worker thread completed");
            
        }

        /// <summary>
        /// Invokes the profile actions like profile switch, Add, Copy.
        /// </summary>
        /// <returns></returns>
        private bool CustProfile_InvokeProfileActions()
        {
            // Same test as CheckForDirtyChange: true tells the profile control to drop the switch,
            // add or copy because the user chose Cancel.
            bool isCancelled = false;
            if (ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel) == true)
            {
                if (ShowSaveRemappedWindow() == "Cancel")
                {
                    isCancelled = true;
                }
            }
            return isCancelled;
        }

        /// <summary>
        /// Runs on the customize worker's thread. Steps go in order: profiles, active profile,
        /// polling binding, light packs, queued onboard memory setup, background default mappings,
        /// mappings, key status, then the polling rate list.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                RzLogger.UIPerformanceTimeLog("Customize worker thread started");
                // Profiles load first because every later step reads the selected profile.
                LoadProfiles();
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Returning here leaves e.Cancel false, so the completion handler still starts the
                // lighting worker. That worker's binding lambda then returns without binding.
                if (objJamieChromaVM.GetJamieChroma.SelectedProfile == null) return;
                objJamieChromaVM.GetJamieChroma.SelectedProfile.GetBrightness.IsAnimation = true;
                if (objJamieChromaVM.GetJamieChroma.SelectedProfile == null) return;
                // The shared settings instance now treats this profile as the active one.
                ApplicationSetting._instance.ActiveProfile = objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile;
                Dispatcher.Invoke(() =>
                {
                    this.PollingControl.DataContext = objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSensitivityPollingRate;
                });
                // Light packs load synchronously on the worker thread.
                objLightPacks = effectsClient.LoadLightPacsSync();

                // InvokeAsync only queues this work, so the memory icon and onboard memory setup
                // may run after the steps below.
                Dispatcher.InvokeAsync(() =>
                {
                    objJamieChromaVM.SetMemoryIconColor(objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile);
                    objJamieChromaVM.InitializeOBM();
                });

                // Default mappings are fetched on the thread pool without waiting, so
                // _defaultMappings may still be unset when the worker completes.
                Task.Run(async () =>
                {
                    await this.SetDefaultMappings();
                });

                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // The mappings must be in objKeyMappingList before LoadKeysStatus reads key state
                // below.
                LoadMappings();
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Invoke waits for the key status to load on the UI thread, using the profile's
                // dual-mode flag.
                Dispatcher.Invoke(() =>
                {
                    LoadKeysStatus(objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode);
                });
                
                PollingControl.LoadPollingRateList();
                
            }
            catch (Exception exc)
            {
                // A caught exception still ends the worker with Cancelled false, so the lighting
                // worker starts anyway.
                RzLogger.WriteLine("Exception:" + exc);
            }
        }

        private void LoadMappings()
        {
            // The whole mapping list is replaced with a fresh fetch by the current device handle.
            objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
        }

        /// <summary>
        /// Runs on the thread that started the worker. The busy animation is hidden and assignments
        /// are rebound even after a cancel; only the lighting worker start depends on Cancelled.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.customizeTabBusyAnimation.Visibility = Visibility.Hidden;
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
                RzLogger.UIPerformanceTimeLog("Customize worker thread completed");
                if (e.Cancelled == true)
                {
                    return;
                }
                workerLighting.RunWorkerAsync();
            }
            catch (Exception exc)
            {
                RzLogger.WriteLine("Exception:" + exc);
            }
        }

        /// <summary>
        /// Unlike the other device handlers, this one does not filter by product ID. Invoke blocks
        /// the caller until the UI update finishes.
        /// </summary>
        private void Dec_OnGameModeStateChanged(Device device, bool value)
        {

            Application.Current.Dispatcher.Invoke(() =>
            {
                // The flag becomes state 1 for on and 0 for off.
                if (value)
                    objJamieChromaVM.GameModeVm.GamingModeModel.GamingModeState = 1;
                else
                    objJamieChromaVM.GameModeVm.GamingModeModel.GamingModeState = 0;

                objJamieChromaVM.GameModeVm.UpdateUi();

                // Disabled keys are recomputed with false as the game-running argument.
                UpdateDisabledKeys(false);

                // Any exception from rebinding is swallowed so the game mode update still
                // completes.
                try
                {
                    m_jamieChromaCustomizeViewControl.AssignmentBinding();
                }
                catch (Exception)
                {

                }

            });

        }

        /// <summary>
        /// The event's mappings argument is not used; the list is fetched again by device handle.
        /// BeginInvoke queues the refresh without blocking the event source.
        /// </summary>
        private void Dec_OnMappingsChanged(Mappings mappings)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
                // Reads objJamieChromaVM.SelectedProfile, not GetJamieChroma.SelectedProfile as
                // the workers do.
                LoadKeysStatus(objJamieChromaVM.SelectedProfile.IsDualMode);
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
            }));
        }

        private void Dec_OnEventResetOnboardMemChanged(Device device, bool success)
        {
            // Only events for this product are handled, and the success flag is not read.
            if (device.Product_ID == JAMIECHROMA_T1_PID)
            {

                Dispatcher.BeginInvoke(new Action(async () =>
                {

                    // Profiles are reloaded first so the active profile's name can be found in the
                    // refreshed dropdown.
                    this.ReloadProfiles();

                    Profile activeProfile = objProfileControllerClient.GetActiveProfileByDeviceHandle(device.Handle);
                    (DataContext as JamieChromaVM).GetJamieChroma.IsCallFromUI = false;
                    // IsCallFromUI is false only around this call, marking the selection as coming
                    // from the device rather than the user.
                    this.custProfile.SetProfile(activeProfile.Name);
                    (DataContext as JamieChromaVM).GetJamieChroma.IsCallFromUI = true;
                    // Onboard memory is set up again only after the profile dropdown has been
                    // updated.
                    await objJamieChromaVM.InitializeOBM();
                }));
            }
        }

        private void Dec_OnEventLoadingOnboardMemCompleted(Device device)
        {

            if (device.Product_ID == JAMIECHROMA_T1_PID)
            {
                Dispatcher.BeginInvoke(new Action(async () =>
                {
                    // After the device finishes loading onboard memory, the stored macro list is
                    // refreshed.
                    await objJamieChromaVM.UpdateStoredMacrosList();

                }));
            }
        }

        private async Task SetDefaultMappings()
        {
            // Runs on the thread pool from Worker_DoWork; the result is kept in _defaultMappings.
            _defaultMappings = await _defaultMappingsClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
        }


        private void MainControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Both cancels are only requests; each worker stops at its next CancellationPending
            // check.
            worker.CancelAsync();
            workerLighting.CancelAsync();


            // After a high contrast switch, only the flag is reset. The key view, subscriptions
            // and clients stay, and MainControl_Loaded sees the view still present and adds
            // nothing twice.
            if (ApplicationSetting.GetApplicationSettingInstance().WindowsHighContrastTheme)
            {
                ApplicationSetting.GetApplicationSettingInstance().WindowsHighContrastTheme = false;
                return;
            }

            // Matches the subscription made in MainControl_Loaded when the key view was inserted.
            ApplicationSetting.GetApplicationSettingInstance().PlugedDevices.CollectionChanged -= PlugedDevices_CollectionChanged;
            // Each open first-load popup is hidden and its flag is saved as false through
            // UpdateSetting, so it is not shown on the next load.
            if (popUpIxtelinHypershift.Visibility == Visibility.Visible)
            {
                popUpIxtelinHypershift.Visibility = Visibility.Hidden;
                animationIxtelinHypershift.Visibility = Visibility.Hidden;
                ApplicationSetting.GetApplicationSettingInstance().IsHypershiftFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }

            if (popUpHybirdStorage.Visibility == Visibility.Visible)
            {
                popUpHybirdStorage.Visibility = Visibility.Hidden;
                animationHybridStorage.Visibility = Visibility.Hidden;
                ApplicationSetting.GetApplicationSettingInstance().IsHybridStorageFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }

            if (popUpFirstLoad.Visibility == Visibility.Visible)
            {
                popUpFirstLoad.Visibility = Visibility.Collapsed;
                animationOnBoard.Visibility = Visibility.Hidden;
                ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad = false;
                UtilityFunctions.UpdateSetting();
            }

            ((StackPanel)this.FindName("MainStack")).Children.RemoveAt(0);
            // The brushes on every Border in the key view, and on the Key_Enter paths, are set to
            // transparent.
            foreach (Border border in Synapse3.Common.UtilityFunctions.FindVisualChildren<System.Windows.Controls.Border>((UIElement)m_jamieChromaCustomizeViewControl))
            {
                border.Background = Brushes.Transparent;
                border.BorderBrush = Brushes.Transparent;
            }

            foreach (Path path in Synapse3.Common.UtilityFunctions.FindVisualChildren<System.Windows.Shapes.Path>((UIElement)m_jamieChromaCustomizeViewControl).Where(p => p.Name.Equals("Key_Enter")))
            {
                path.Fill = Brushes.Transparent;
                path.Stroke = Brushes.Transparent;
            }

            selectedTabIndexInitialized = true;
            tbPluginSubMenu.SelectedIndex = -1;
            // Each flag is cleared before ShowHideButtonMapping reads it, so the panel is hidden
            // with the updated visibility state.
            if (((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible)
            {
                ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible = false;
                Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(this.pnlButtonListing, false, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, rectDummyButtonList, 227);
            }
            if (((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible)
            {
                ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible = false;
                Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(this.pnlButtonAssignments, false, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, rectDummyButtonList, 227);
            }

            CloseOBMPanel();

            // The edited and original assignment models are cleared together, since the dirty
            // checks compare them.
            this.getSetObjIBaseModel = null;
            oldButtonActionBaseModel = null;

            btnDualModeToggle.IsChecked = false;

            Ixtelin.Synapse3.Common.UtilityFunctions.LanguageChange -= UtilityFunctions_LanguageChanged;
            Application.Current.MainWindow.SizeChanged -= MainWindow_SizeChanged;

            objJamieChromaVM.UnsubscribeEvents();
            objJamieChromaVM.GameModeVm.UpdateDisableKeys -= GamingModeControl_UpdateDisableKeys;
            custProfile.ReloadProfiles -= ReloadProfiles;
            custProfile.InvokeProfileActions -= CustProfile_InvokeProfileActions;
            UtilityFunctions.RemoveCurrentPluginCallBack();
            // The null check guards removal of the same handlers added in InitializePlugin.
            if (this.dec != null)
            {
                dec.OnProfileChanged -= Dec_OnProfileChanged;
                dec.OnEventResetOnboardMemChanged -= Dec_OnEventResetOnboardMemChanged;
                dec.OnEventLoadingOnboardMemCompleted -= Dec_OnEventLoadingOnboardMemCompleted;
                dec.OnMappingsChanged -= Dec_OnMappingsChanged;
                dec.OnEventSetProfileChanged -= Dec_OnEventSetProfileChanged;
                dec.OnEventRenameProfileChanged -= Dec_OnEventRenameProfileChanged;
                dec.OnEventDeleteProfileChanged -= Dec_OnEventDeleteProfileChanged;
                dec.OnEventAddProfileChanged -= Dec_OnEventAddProfileChanged;
                dec.OnEventSetMappingsChanged -= Dec_OnEventSetMappingsChanged;
                dec.OnGameModeStateChanged -= Dec_OnGameModeStateChanged;
            }
            Synapse3.Common.UtilityFunctions.ThemeChange -= UtilityFunctions_ThemeChange;
            customizeTabErrorIcon.Visibility = Visibility.Collapsed;
            objJamieChromaVM.GetJamieChroma.PropertyChanged -= GetJamieChroma_PropertyChanged;
            bCustomizeTab = false;
            bLightingTab = false;
            // Each client is disposed and set to null; the null check skips clients already
            // released.
            if (objProfileControllerClient != null)
            {
                objProfileControllerClient.Dispose();
                objProfileControllerClient = null;
            }
            if (objMacroClient != null)
            {
                objMacroClient.Dispose();
                objMacroClient = null;
            }
            if (objMappingClient != null)
            {
                objMappingClient.Dispose();
                objMappingClient = null;
            }
            if (_defaultMappingsClient != null)
            {
                _defaultMappingsClient.Dispose();
                _defaultMappingsClient = null;
            }
            if (_keyLib != null)
            {
                _keyLib.Dispose();
                _keyLib = null;
            }
            if (_keyHelper != null)
            {
                _keyHelper.Dispose();
                _keyHelper = null;
            }
            if (effectsClient != null)
            {
                effectsClient.Dispose();
                effectsClient = null;
            }
            if (_mappingStateClient != null)
            {
                _mappingStateClient.Dispose();
                _mappingStateClient = null;
            }
            btnGroupListJson = string.Empty;
            LightingEffects?.Unload();
            BrightnessControl?.Unload();
            LightingControl?.Unload();
            // The child controls and game mode view model are unloaded before the key view's
            // DataContext is cleared.
            objJamieChromaVM.GameModeVm?.Unload();
            ((UserControl)m_jamieChromaCustomizeViewControl).DataContext = null;

            RemoveHooks();

            // The DataContext is cleared last because the steps above still read it.
            this.DataContext = null;
        }

        /// <summary>
        /// Collapses the onboard memory panel to zero width and, if its first-load popup is
        /// showing, dismisses it and saves the flag. An expanded macro list is collapsed to zero
        /// height and the expander icons are swapped back.
        /// </summary>
        private void CloseOBMPanel()
        {

            if (onBoardMemPanel.Visibility == Visibility.Visible)
            {
                if (popUpFirstLoad.Visibility == Visibility.Visible)
                {
                    popUpFirstLoad.Visibility = Visibility.Collapsed;
                    animationOnBoard.Visibility = Visibility.Hidden;
                    ApplicationSetting.GetApplicationSettingInstance().IsFirstLoad = false;
                    UtilityFunctions.UpdateSetting();
                }
                onBoardMemPanel.Width = 0;
                onBoardMemPanel.Visibility = Visibility.Collapsed;
            }

            if (expanderIconBottom.Visibility == Visibility.Visible)
            {
                expanderIconTop.Visibility = Visibility.Visible;
                expanderIconBottom.Visibility = Visibility.Collapsed;
                macrosListPanel.Height = 0;
                macrosListPanel.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Runs on every load, including after a high contrast switch, when the key view is still
        /// in MainStack.
        /// </summary>
        private void MainControl_Loaded(object sender, RoutedEventArgs e)
        {
            // After a high contrast theme switch the unload kept the key view and these
            // subscriptions, so they are not added a second time.
            if (!((StackPanel)this.FindName("MainStack")).Children.Contains((UIElement)m_jamieChromaCustomizeViewControl))
            {
                ApplicationSetting.GetApplicationSettingInstance().PlugedDevices.CollectionChanged += PlugedDevices_CollectionChanged;
                TabMainGrid.Height = MainPanel.ActualHeight - 48;
                ((StackPanel)this.FindName("MainStack")).Children.Insert(0, (UIElement)m_jamieChromaCustomizeViewControl);
                // Added only when the view is inserted, which matches the single removal in
                // MainControl_Unloaded.
                objJamieChromaVM.GameModeVm.UpdateDisableKeys += GamingModeControl_UpdateDisableKeys;
            }
            // The first visit to Customize, selected while the panel was built, is recorded here,
            // when the panel is loaded, once GetUiContent has handed over the plug-in model.
            if (isFirstVisitUnrecorded)
            {
                // The flag is cleared first so the history is recorded only once.
                isFirstVisitUnrecorded = false;
                UpdatePluginHistory();
            }

            // The popups are shown while their first-load flags remain true; dismissing them on
            // unload saves the flags as false.
            if (ApplicationSetting.GetApplicationSettingInstance().IsHybridStorageFirstLoad)
            {
                popUpHybirdStorage.Visibility = Visibility.Visible;
                animationHybridStorage.Visibility = Visibility.Visible;
            }

            if (ApplicationSetting.GetApplicationSettingInstance().IsHypershiftFirstLoad)
            {
                popUpIxtelinHypershift.Visibility = Visibility.Visible;
                animationIxtelinHypershift.Visibility = Visibility.Visible;
            }
        }

        private void ReloadProfiles()
        {
            // Adds each fetched profile not already in objJamieChromaVM.GetProfileList, compared
            // with Profile equality. Example: the list holds B and D and the fetch returns A, B
            // and D, so only A is added. The list is then rebuilt sorted by ProfileNameLocal as A,
            // B, D.
            objProfileList = objProfileControllerClient.GetProfilesByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
            foreach (Profile profile in objProfileList.Except(objJamieChromaVM.GetProfileList.Select(x => x.DeviceProfile)).ToList())
            {
                var jamieProfile = new Ixtelin.Synapse3.Model.JamieChromaProfile { DeviceProfile = profile, ProfileNameLocal = profile.Name };
                objJamieChromaVM.GetJamieChroma.GetProfileList.Add(jamieProfile);
            }

            objJamieChromaVM.GetProfileList = new ObservableCollection<Ixtelin.Synapse3.Model.JamieChromaProfile>(objJamieChromaVM.GetJamieChroma.GetProfileList.OrderBy(o => o.ProfileNameLocal));
        }

        private void GamingModeControl_UpdateDisableKeys(int state, bool windowsKey, bool appsKey, bool isAltTabKey, bool isAltF4Key, bool isGameRunning)
        {
            // appsKey is not stored; the state and the other flags are copied before
            // UpdateDisabledKeys uses them.
            objJamieChromaVM.GameModeVm.GamingModeModel.GamingModeState = state;
            objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableWindowsKey = windowsKey;
            objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableAltTab = isAltTabKey;
            objJamieChromaVM.GameModeVm.GamingModeModel.IsDisableAltF4 = isAltF4Key;
            UpdateDisabledKeys(isGameRunning);
            try
            {
                // Any exception from rebinding is swallowed so the key update still completes.
                m_jamieChromaCustomizeViewControl.AssignmentBinding();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Profile switch online handler
        /// </summary>
        /// <param name="device"></param>
        /// <param name="guid"></param>
        private void Dec_OnProfileChanged(Device device, Guid guid)
        {
            // Events for other products are ignored. Invoke blocks the caller until the UI is
            // updated.
            if (device.Product_ID != JAMIECHROMA_T1_PID) return;
            Application.Current.Dispatcher.Invoke(() =>
            {
                // Nothing happens while no tab is selected, or when no loaded profile has this
                // ProfileId.
                if (tbPluginSubMenu.SelectedItem != null)
                {
                    var profile = ((JamieChromaVM)this.DataContext).GetJamieChroma.GetProfileList.FirstOrDefault(p => p.DeviceProfile.ProfileId == guid);
                    if (profile != null)
                    {
                        ((JamieChromaVM)this.DataContext).GetJamieChroma.IsCallFromUI = false;
                        ((JamieChromaVM)this.DataContext).GetJamieChroma.SelectedProfile = profile;
                        ((JamieChromaVM)this.DataContext).GetJamieChroma.IsCallFromUI = true;

                        // The main dropdown is synced by name after the view model has selected
                        // the profile.
                        this.custProfile.SetProfile(profile.DeviceProfile.Name);

                        // The lighting dropdown has its own DataContext, so it is updated only
                        // when the Lighting tab is showing.
                        if ((tbPluginSubMenu.SelectedItem as TabItem).Name == "tabLighting")
                        {
                            ((JamieChromaVM)this.profileDropdownLighting.DataContext).GetJamieChroma.SelectedProfile = profile;
                            this.profileDropdownLighting.SetProfile(profile.DeviceProfile.Name);
                        }
                    }
                }
            });
        }




    }
}
