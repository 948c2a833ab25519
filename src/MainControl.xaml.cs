/*
 * Code-behind for a WPF user control that shows and edits key assignments, macros and on-board
 * memory profiles for one device, identified by a fixed product id. It holds shared state: service
 * clients for profiles, mappings, macros and lighting, a view model, two background workers, and
 * the current and previous button assignment models. The parameterless constructor only builds the
 * UI and wires the Loaded, Unloaded and worker handlers. The macro constructor builds the view
 * model, clients and customize view, loads button groups, then loads profiles and mappings on a
 * background worker and raises the macro-data-loaded event when that finishes. The device event
 * handlers ignore other products, switch to the UI thread, clear the operation's guid from the
 * shared pending set, hide the busy animation once it is empty, and update the shared error list
 * and tooltips.
 */
#region

using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using Contract.Common;
using Contract.DefaultMappingsLib;
using Contract.LightingEffectsLib;
using Contract.MappingsLib;
using Gma.System.MouseKeyHook;
using Ixtelin.Synapse3.Model;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Ixtelin.Synapse3.ButtonAssignment;
using Ixtelin.Synapse3.CommonViews.GameMode;
using Ixtelin.JamieChromaT1.UI;
using static Ixtelin.Synapse3.Common.UtilityFunctions;
using ViewModel = Ixtelin.Synapse3.ViewModel;

#endregion

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    ///     Interaction logic for MainControl.xaml
    /// </summary>
    /// 
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {


        #region fileds

        #region const
        
        /// <summary>
        /// Each device event handler compares the device's Product_ID with this value and ignores
        /// any other device; topViewImage also formats it into its resource URI.
        /// </summary>
        private const int JAMIECHROMA_T1_PID = 620;

        #endregion

        /// <summary>
        /// Key names held as plain strings, so they can be checked against key-name strings by
        /// value.
        /// </summary>
        private List<string> keyDisabledOnHypershift = new List<string>
            {"F1", "F2", "F3", "F4", "F5", "F6", "F7", "F8", "F9", "F10", "F11", "F12", "Key_Menu", "PAUSE", "PRT_SC", "SCR_LK" };
        /// <summary>
        /// The six DK hardware keys, turned into strings once per instance through GetStringValue
        /// so that comparisons use the same string form the enum yields.
        /// </summary>
        private List<string> dkmkeys = new List<string>
            { UtilityFunctions.GetStringValue(HardwareKeyType.DK1),
            UtilityFunctions.GetStringValue(HardwareKeyType.DK2),
            UtilityFunctions.GetStringValue(HardwareKeyType.DK3),
            UtilityFunctions.GetStringValue(HardwareKeyType.DK4),
            UtilityFunctions.GetStringValue(HardwareKeyType.DK5),
            UtilityFunctions.GetStringValue(HardwareKeyType.DK6)};

        /// <summary>
        /// Backing field for IsBackForward.
        /// </summary>
        private int isBackForward;


        private bool isMouseUp;
        private bool isMouseDown;

        /// <summary>
        /// The resource assembly name contains the product id, so with PID 620 this resolves to the
        /// Ixtelin.Synapse3_620_0.Resources assembly.
        /// </summary>
        private string topViewImage = string.Format("pack://application:,,,/Ixtelin.Synapse3_{0}_0.Resources;component/Images/JamieT1-1-NoRest.png", JAMIECHROMA_T1_PID);
        private BrushConverter converter;
        private UserNavigationHistory objUserNavigationHistory;

        /// <summary>
        /// Scan code, virtual key, extended-key flag and modifier are stored as separate fields
        /// rather than as one key object.
        /// </summary>
        private ushort scanCode;
        private ushort virtualKey;
        private ExtendedKey extendedKey;
        private Modifier modifier;

        private string originalCombination;
        private string pressedKeyName="";

        private List<Profile> objProfileList = new List<Profile>();

        /// <summary>
        /// Media and dial key names listed by string; turbo settings are kept away from these keys.
        /// </summary>
        private List<string> _keysofNotSupportedForTurbo = new List<string>{ "MEDIA_PREV", "MEDIA_PAUSE_PLAY", "MEDIA_NEXT", "DIAL_CLICK", "DIAL_RIGHT_ROTATION", "DIAL_LEFT_ROTATION" };

        private bool selectedTabIndexInitialized;
        private bool bCustomizeTab;
        private bool bLightingTab;
        private ICustomizeView m_jamieChromaCustomizeViewControl;
        private List<LightingEffects> objLightPacks = new List<LightingEffects>();
        private IBaseModel getSetObjIBaseModel;

        private IBaseModel oldButtonActionBaseModel;

        private DeviceEventsClient dec;

        /// <summary>
        /// Supports cancellation; its DoWork and RunWorkerCompleted handlers are attached only in
        /// the parameterless constructor, so under the macro constructor this worker has no
        /// handlers.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker
        {
            WorkerSupportsCancellation = true
        };

        public bool IsFirstRun
        {
            get; set;
        }

        public bool IsMouseDown
        {
            get
            {
                return isMouseDown;
            }
            set
            {
                isMouseDown = value;
            }
        }

        public bool IsMouseUp
        {
            get
            {
                return isMouseUp;
            }
            set
            {
                isMouseUp = value;
            }
        }

        /// <summary>
        /// Write-only; it just moves the sub-menu tab control to the given index, and an index
        /// outside the tab range is handled by the TabControl itself.
        /// </summary>
        public int SelectedTab
        {
            set
            {
                tbPluginSubMenu.SelectedIndex = value;
            }
        }

        public string SelectedGrid
        {
            set
            {
            }
        }

        private bool IsFromRemap;
        private bool isCancelRemap;
        private bool isFromWheel;

        private ProfileControllerClient objProfileControllerClient;
        private MappingClient objMappingClient;
        private MacroClient objMacroClient;

        private IKeyboardMouseEvents globalHook;

        private DefaultMappings _defaultMappings;
        private DefaultMappingClient _defaultMappingsClient;
        private KeyHelper _keyHelper;

        /// <summary>
        /// Lighting counterpart of worker, with handlers likewise attached only by the
        /// parameterless constructor.
        /// </summary>
        private BackgroundWorker workerLighting = new BackgroundWorker
        {
            WorkerSupportsCancellation = true
        };
        private string btnGroupListJson;

        private Mappings objKeyMappingList;
        private Profile objCurrentSelectedProfile;

        private LightingEffectsClient effectsClient;

   
        /// <summary>
        ///     To check which part of the Plugin is clicked at the moment
        /// </summary>
        public int IsBackForward
        {
            get { return isBackForward; }
            set
            {
                isBackForward = value;
            }
        }

        public PluginModel PluginModelObject { get; set; }

        /// <summary>
        ///     to cross check at the time of Reset button clicking
        /// </summary>
        private TurboModeModel objLocalMouseModel;

        private TurboModeModel objLocalKeyboardModel;

        private ViewModel.JamieChromaVM objJamieChromaVM;
        private MappingStateClient _mappingStateClient;
        private KeyboardKeysClient _keyLib;
        private ButtonModel lastSelectedButtonModel;

        private bool IsAnimationOnGoing;

        private KeyboardFunctionCommon _keyboardFunctionCommon;

        /// <summary>
        /// Uses System.Timers.Timer, whose Elapsed event runs on a thread-pool thread, so any UI
        /// work it triggers must go through the Dispatcher.
        /// </summary>
        private System.Timers.Timer _timer;

        /// <summary>
        /// Win32 call that returns the handle of the window currently in the foreground, or zero if
        /// there is none.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Win32 call that gives the id of the process owning a window handle through the out
        /// parameter; used with GetForegroundWindow it tells which process is in front.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int GetWindowThreadProcessId(IntPtr handle, out int processId);

        /// <summary>
        /// Creates no view model or clients; these fields stay null until set elsewhere, so code
        /// that runs on this path must not assume them.
        /// </summary>
        public MainControl()
        {
            InitializeComponent();
            InitializeCommonNavigation();

            // The Loaded and Unloaded handlers are wired only here, not in the macro constructor.
            Loaded += MainControl_Loaded;
            Unloaded += MainControl_Unloaded;

            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;

            workerLighting.DoWork += WorkerLighting_DoWork;
            workerLighting.RunWorkerCompleted += WorkerLighting_RunWorkerCompleted;
        }

        /// <summary>
        /// Used when the control is hosted for macro editing. It builds its view, its own view
        /// model and clients, without wiring the Loaded and Unloaded handlers that the
        /// parameterless constructor sets up.
        /// </summary>
        public MainControl(string forMacro)
        {
            InitializeComponent();
            InitializeCommonNavigation();

            // The two callbacks let the shared keyboard helper switch the Cancel and Save buttons
            // on and off.
            _keyboardFunctionCommon = new KeyboardFunctionCommon(EnableCancelSaveButton, DisableCancelSaveButton);
            lastSelectedButtonModel = null;
            // The same view model becomes the control's DataContext, which is what
            // PlugedDevices_CollectionChanged checks for null and casts back to the view model.
            objJamieChromaVM = new ViewModel.JamieChromaVM(customizeTabBusyAnimation, this, memoryIcon);
            DataContext = objJamieChromaVM;

            // Every client and model is created before LoadButtonGroups and the background load,
            // so both can use them.
            objProfileControllerClient = new ProfileControllerClient();
            objMappingClient = new MappingClient();
            objKeyMappingList = new Mappings();
            objCurrentSelectedProfile = new Profile();
            objMacroClient = new MacroClient();
            objLightPacks = new List<LightingEffects>();
            objLocalMouseModel = new TurboModeModel();
            objLocalKeyboardModel = new TurboModeModel();
            _keyHelper = new KeyHelper();
            _defaultMappingsClient = new DefaultMappingClient();
            effectsClient = new LightingEffectsClient();
            _mappingStateClient = new MappingStateClient();
            _keyLib = new KeyboardKeysClient();
            // Dereferences Application.Current.MainWindow, so that window must already exist when
            // this constructor runs.
            Application.Current.MainWindow.SizeChanged += MainWindow_SizeChanged;

            // The factory picks the customize view for the current device, and giving it the same
            // view model means both views bind to one shared state.
            m_jamieChromaCustomizeViewControl = TopViewFactory.GetObject(ApplicationSetting._instance.CurrentDevice);
            ((UserControl)m_jamieChromaCustomizeViewControl).DataContext = objJamieChromaVM;
     
            // Runs synchronously on the constructing thread, so the button groups exist before the
            // background load starts.
            LoadButtonGroups();

            // A local worker, separate from the worker field, moves profile and mapping loading
            // off the UI thread; because it is started from the UI thread, its completion handler
            // runs back on that thread.
            var bgWorker = new BackgroundWorker();
            bgWorker.DoWork += Worker_LoadMacroData;
            bgWorker.RunWorkerCompleted += Worker_MacroDataLoaded;
            bgWorker.RunWorkerAsync();
        }

        public ICustomizeView GetCustomizeView
        {
            get { return m_jamieChromaCustomizeViewControl; }
        }

        /// <summary>
        /// RunWorkerCompleted fires even when Worker_LoadMacroData returned early or caught an
        /// exception, so the event is raised in every case, possibly with no mappings loaded.
        /// </summary>
        private void Worker_MacroDataLoaded(object sender, RunWorkerCompletedEventArgs e)
        {
            RaiseMacroDataLoadedEvent();
        }

        private void Worker_LoadMacroData(object sender, DoWorkEventArgs e)
        {
            try
            {
                LoadProfiles();
                // With no selected profile the active profile, default mappings and key status are
                // all left unset.
                if (objJamieChromaVM.GetJamieChroma.SelectedProfile == null)
                {
                    return;
                }
                // Unsubscribing a handler that was never attached does nothing, so this is
                // harmless on the first run.
                ApplicationSetting.GetApplicationSettingInstance().PlugedDevices.CollectionChanged -= PlugedDevices_CollectionChanged;
                ApplicationSetting._instance.ActiveProfile = objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile;
                // Default mappings load on the thread pool and are not awaited; the mapping fetch
                // below does not wait for them.
                _ = Task.Run(() => SetDefaultMappings());
                // Mappings come from the mapping service by the current device's handle, not by
                // the selected profile.
                objKeyMappingList = objMappingClient.GetByDeviceHandle(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle);
                // The selected profile's buttons take their mappings before MacroDataLoaded is
                // raised, so the macro host's calls find them and the key view shows them.
                Dispatcher.Invoke(() => LoadKeysStatus(objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode));
            }
            catch (Exception exception)
            {
                // The exception is logged and not rethrown, so the completion handler sees no
                // error and still raises the event.
                RzLogger.WriteLine("exception:" + exception);
            }
        }

        /// <summary>
        /// On a theme change only the memory icon is recolored from the selected profile.
        /// </summary>
        private void UtilityFunctions_ThemeChange(SynapseUiTheme obj)
        {
            objJamieChromaVM.SetMemoryIconColor(objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile);
        }

        private void UtilityFunctions_LanguageChanged()
        {
            // Key status is rebuilt first so that the key labels are in the new language before
            // the assignment models are translated.
            LoadKeysStatus(objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode);
            objJamieChromaVM.SetMemoryIconColor(objJamieChromaVM.GetJamieChroma.SelectedProfile.DeviceProfile);
            // Whenever the current assignment model is set, oldButtonActionBaseModel is translated
            // too, so the two must be set together. A DefaultModel takes the ButtonAction text
            // from the application settings.
            if (GetSetObjIBaseModel != null)
            {
                if (GetSetObjIBaseModel.GetType() != typeof(DefaultModel))
                {
                    GetSetObjIBaseModel.UpdateTranslations();
                    oldButtonActionBaseModel.UpdateTranslations();
                }
                else if (GetSetObjIBaseModel is DefaultModel)
                {
                    string buttonActionMsg = ApplicationSetting.GetApplicationSettingInstance().ButtonAction;
                    (GetSetObjIBaseModel as DefaultModel).UpdateTranslations(buttonActionMsg);
                    (oldButtonActionBaseModel as DefaultModel).UpdateTranslations(buttonActionMsg);
                }
                else if (GetSetObjIBaseModel is InterdeviceModel)
                {
                    (GetSetObjIBaseModel as InterdeviceModel).UpdateTranslations();
                }
            }

            objJamieChromaVM.AddDragHereText();

            // Each on-board memory profile is translated, not only the selected one.
            foreach (JamieChromaOnBoardMemory objProfile in objJamieChromaVM.GetJamieChroma.JamieChromaOnBoardMemoryList)
            {
                objProfile.Profile.UpdateTranslations();
            }

            // Static call, so lighting effect texts are refreshed for every instance at once.
            LightingEffects.UtilityFunctions_LanguageChanged();
        }
        /// <summary>
        /// Runs when the list of plugged devices changes, because assignments that target another
        /// device depend on whether that device is present.
        /// </summary>
        private void PlugedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // DataContext is still null under the parameterless constructor until the view model
            // is assigned, so changes in that window are ignored.
            if (DataContext == null)
            {
                return;
            }
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // On Add, a reload is needed only if some button is marked as pointing to an
                    // unconnected device, since the new device may be that target; the return
                    // after the first match keeps it to one reload.
                    foreach (var item in ((ViewModel.JamieChromaVM)DataContext).GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                    {
                        foreach (var model in item.ButtonList)
                        {
                            if (model.IsInterDeviceNotConnected)
                            {
                                LoadKeysStatus(objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode);
                                m_jamieChromaCustomizeViewControl.AssignmentBinding();
                                return;
                            }

                        }

                    }

                    break;
                // On any other action, such as Remove or Reset, any button with an inter-device
                // assignment may have lost its target, so the first such button triggers one
                // reload.
                default:
                    foreach (var item in ((ViewModel.JamieChromaVM)DataContext).GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                    {
                        foreach (var model in item.ButtonList)
                        {
                            if (model.ButtonAssignmentModel is InterdeviceModel)
                            {
                                LoadKeysStatus(objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode);
                                m_jamieChromaCustomizeViewControl.AssignmentBinding();
                                return;
                            }
                        }
                    }

                    break;
            }
        }


        /// <summary>
        /// Result of writing mappings to an on-board memory slot. OBMProcessingProfilesIds holds
        /// the guids of pending operations: with two pending, the first result leaves one and the
        /// animation stays, and the second empties it and hides the animation.
        /// </summary>
        private void Dec_OnEventSetMappingsChanged(Device device, int index, Guid guid, Mappings mappings, bool success)
        {
            if (device.Product_ID != JAMIECHROMA_T1_PID)
            {
                return;
            }
            // Device events come from outside the UI thread; Invoke runs the body on the UI thread
            // and blocks the caller until it finishes.
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    UtilityFunctions.OBMProcessingProfilesIds.Remove(guid);
                    if (UtilityFunctions.OBMProcessingProfilesIds.Count == 0)
                        customizeTabBusyAnimation.Visibility = Visibility.Hidden;

                    if (success)
                    {
                        // The Contains check means the tooltip is refreshed only when this slot
                        // had a recorded error.
                        if (UtilityFunctions.OBMErrorsInfoList.Contains(index))
                        {
                            UtilityFunctions.OBMErrorsInfoList.Remove(index);
                            UpdateOBMErrorTooltip();
                        }
                    }
                    else
                    {
                        // On failure the slot index goes into the shared error list, and the
                        // tooltip for that slot is shown.
                        UtilityFunctions.OBMErrorsInfoList.Add(index);
                        ShowOBMErrorTooltip(index);
                    }
                }
                catch (Exception) {}

                finally
                {
                    // In finally, so the stored macros list is refreshed even if the bookkeeping
                    // above throws.
                    objJamieChromaVM.UpdateStoredMacrosList();
                }

            });
        }

        /// <summary>
        /// Result of adding a profile to an on-board memory slot, reported with its slot index.
        /// </summary>
        private void Dec_OnEventAddProfileChanged(Device device, int index, Guid guid, bool success)
        {
            if (device.Product_ID != JAMIECHROMA_T1_PID)
            {
                return;
            }

            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    UtilityFunctions.OBMProcessingProfilesIds.Remove(guid);
                    if (UtilityFunctions.OBMProcessingProfilesIds.Count == 0)
                        customizeTabBusyAnimation.Visibility = Visibility.Hidden;

                    if (success)
                    {
                        if (UtilityFunctions.OBMErrorsInfoList.Contains(index))
                        {
                            UtilityFunctions.OBMErrorsInfoList.Remove(index);
                            UpdateOBMErrorTooltip();

                        }
                        // On success the first slot with the matching index is enabled again, and
                        // the stored macros list is refreshed only on this path.
                        var obmModel = objJamieChromaVM.GetJamieChroma.JamieChromaOnBoardMemoryList.FirstOrDefault(d => d.Index == index);
                        if (obmModel != null)
                        {
                            obmModel.IsEnabled = true;
                        }

                        objJamieChromaVM.UpdateStoredMacrosList();
                    }
                    else
                    {
                        // On failure the matching slot is enabled again too, so in both outcomes
                        // the slot ends enabled; only the failure path records the error.
                        var obmModel = objJamieChromaVM.GetJamieChroma.JamieChromaOnBoardMemoryList.FirstOrDefault(d => d.Index == index);

                        if (obmModel != null)
                        {
                            objJamieChromaVM.GetJamieChroma.JamieChromaOnBoardMemoryList.Where(d => d.Index == index).FirstOrDefault().IsEnabled = true;

                        }


                        UtilityFunctions.OBMErrorsInfoList.Add(index);
                        ShowOBMErrorTooltip(index);
                    }
                }
                catch (Exception) {  }

            });
        }


        /// <summary>
        /// Result of deleting a profile from a slot; it does only the pending-guid and error-list
        /// bookkeeping and leaves the slot list unchanged.
        /// </summary>
        private void Dec_OnEventDeleteProfileChanged(Device device, int index, Guid guid, bool success)
        {
            if (device.Product_ID != JAMIECHROMA_T1_PID)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    UtilityFunctions.OBMProcessingProfilesIds.Remove(guid);
                    if (UtilityFunctions.OBMProcessingProfilesIds.Count == 0)
                        customizeTabBusyAnimation.Visibility = Visibility.Hidden;

                    if (success)
                    {
                        if (UtilityFunctions.OBMErrorsInfoList.Contains(index))
                        {
                            UtilityFunctions.OBMErrorsInfoList.Remove(index);
                            UpdateOBMErrorTooltip();
                        }
                    }
                    else
                    {
                        UtilityFunctions.OBMErrorsInfoList.Add(index);
                        ShowOBMErrorTooltip(index);
                    }
                }
                catch (Exception) {  }
            });
        }

        /// <summary>
        /// This event carries no slot index, so success and failure are recorded in the error list
        /// under index 0.
        /// </summary>
        private void Dec_OnEventRenameProfileChanged(Device device, Guid guid, bool success)
        {
            if (device.Product_ID != JAMIECHROMA_T1_PID)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    int index = 0;
                    UtilityFunctions.OBMProcessingProfilesIds.Remove(guid);
                    if (UtilityFunctions.OBMProcessingProfilesIds.Count == 0)
                        customizeTabBusyAnimation.Visibility = Visibility.Hidden;

                    if (success)
                    {
                        if (UtilityFunctions.OBMErrorsInfoList.Contains(index))
                        {
                            UtilityFunctions.OBMErrorsInfoList.Remove(index);
                            UpdateOBMErrorTooltip();
                        }
                    }
                    else
                    {
                        UtilityFunctions.OBMErrorsInfoList.Add(index);
                        ShowOBMErrorTooltip(index);
                    }

                    // The on-board entry is found by comparing ProfileId with the event guid; its
                    // names and DeviceProfile are copied from the view model's selected profile,
                    // not from the device.
                    foreach (JamieChromaOnBoardMemory objProfile in objJamieChromaVM.GetJamieChroma.JamieChromaOnBoardMemoryList)
                    {
                        if (guid == objProfile.Profile.DeviceProfile.ProfileId)
                        {
                            objProfile.Profile.DeviceProfile.Name = ((ViewModel.JamieChromaVM)DataContext).SelectedProfile.ProfileNameLocal;
                            objProfile.Profile.ProfileNameLocal = ((ViewModel.JamieChromaVM)DataContext).SelectedProfile.ProfileNameLocal;
                            objProfile.Profile.DeviceProfile = ((ViewModel.JamieChromaVM)DataContext).SelectedProfile.DeviceProfile;

                        }
                    }
                }
                catch (Exception exception)
                {
                    RzLogger.WriteLine("exception:" + exception);
                }
            });
        }


        /// <summary>
        /// Result of making a profile active on the device; like the rename handler it records
        /// errors under index 0.
        /// </summary>
        private void Dec_OnEventSetProfileChanged(Device device, Guid guid, bool success)
        {
            if (device.Product_ID != JAMIECHROMA_T1_PID)
            {
                return;
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                try
                {
                    int index = 0;
                    UtilityFunctions.OBMProcessingProfilesIds.Remove(guid);
                    if (UtilityFunctions.OBMProcessingProfilesIds.Count == 0)
                        customizeTabBusyAnimation.Visibility = Visibility.Hidden;


                    if (success)
                    {
                        if (UtilityFunctions.OBMErrorsInfoList.Contains(index))
                        {
                            UtilityFunctions.OBMErrorsInfoList.Remove(index);
                            UpdateOBMErrorTooltip();
                        }
                        // On success the whole on-board memory view is rebuilt through
                        // InitializeOBM, so slot states match the device after the change.
                        objJamieChromaVM.InitializeOBM();
                    }
                    else
                    {
                        UtilityFunctions.OBMErrorsInfoList.Add(index);
                        ShowOBMErrorTooltip(index);
                    }
                }
                catch (Exception) { }
            });
        }
        #endregion  END
    }
}
