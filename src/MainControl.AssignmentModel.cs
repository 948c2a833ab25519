/*
 * Defines the assignment editor in MainControl. Setting GetSetObjIBaseModel copies the chosen
 * assignment model into a new instance of the same concrete type and binds that copy to
 * ButtonAssignmentContent. CheckInputAssignments then reads that model to decide whether the
 * cancel and save buttons start enabled. For the text and launch-program screens it also attaches
 * change handlers that re-check the buttons as the user edits. The model must therefore be set to
 * the type that matches the screen before CheckInputAssignments runs, because each branch casts it
 * to that type. Two mouse-wheel handlers scroll the assignment list and step the TextureGrid
 * margins.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ProfileControl;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Sets the type of Model to controls that will be shown in assignments
        /// </summary>
        public IBaseModel GetSetObjIBaseModel
        {
            // Returns the copy made by the setter, not the instance that was passed in.
            get
            {
                return getSetObjIBaseModel;
            }
            // Each branch matches the exact runtime type with GetType(), so a subclass of any
            // listed model matches none of them. An unmatched type leaves the previous copy in
            // place, although the DataContext is still reassigned below. A null value throws at
            // the first GetType() call. Only the listed properties are assigned onto the fresh
            // instance, so any other state on the source is not carried over.
            set
            {
                if (value.GetType() == typeof(DefaultModel))
                {
                    getSetObjIBaseModel = new DefaultModel();
                    ((DefaultModel)getSetObjIBaseModel).DefaultKey = ((DefaultModel)value).DefaultKey;
                }
                else if (value.GetType() == typeof(KeyboardFunctionModel))
                {
                    getSetObjIBaseModel = new KeyboardFunctionModel();
                    ((KeyboardFunctionModel)getSetObjIBaseModel).RebindKeyTo = ((KeyboardFunctionModel)value).RebindKeyTo;
                }
                else if (value.GetType() == typeof(TextFunctionModel))
                {
                    getSetObjIBaseModel = new TextFunctionModel();
                    ((TextFunctionModel)getSetObjIBaseModel).TextValue = ((TextFunctionModel)value).TextValue;
                }
                else if (value.GetType() == typeof(MouseFunctionModel))
                {
                    getSetObjIBaseModel = new MouseFunctionModel();
                    ((MouseFunctionModel)getSetObjIBaseModel).Functions = ((MouseFunctionModel)value).Functions;
                    ((MouseFunctionModel)getSetObjIBaseModel).SelectedFunction = ((MouseFunctionModel)value).SelectedFunction;
                }
                else if (value.GetType() == typeof(SensitivityModel))
                {
                    // The sensitivity copy also gets the stage's X/Y flag and values, then
                    // subscribes ObjSensitivityModel_PropertyChanged. That handler is what enables
                    // save and toggles the on-the-fly panel when the user changes the type.
                    getSetObjIBaseModel = new SensitivityModel(false);
                    ((SensitivityModel)getSetObjIBaseModel).SensitivityTypes = ((SensitivityModel)value).SensitivityTypes;
                    ((SensitivityModel)getSetObjIBaseModel).SelectedType = ((SensitivityModel)value).SelectedType;
                    ((SensitivityModel)getSetObjIBaseModel).Stage.IsXYSensitivityEnabled = ((SensitivityModel)value).Stage.IsXYSensitivityEnabled;
                    ((SensitivityModel)getSetObjIBaseModel).Stage.XValue = ((SensitivityModel)value).Stage.XValue;
                    ((SensitivityModel)getSetObjIBaseModel).Stage.YValue = ((SensitivityModel)value).Stage.YValue;
                    ((SensitivityModel)getSetObjIBaseModel).SensitivityStages = ((SensitivityModel)value).SensitivityStages;
                    ((SensitivityModel)getSetObjIBaseModel).PropertyChanged += ObjSensitivityModel_PropertyChanged;
                }
                else if (value.GetType() == typeof(MacrosConfigrationModel))
                {
                    // The macro copy subscribes NewOrSelectedMacro_PropertyChanged after its
                    // playback, selection, macro list and repeat count are assigned. Because of
                    // that order, those assignments do not raise the handler on this copy.
                    getSetObjIBaseModel = new MacrosConfigrationModel();
                    ((MacrosConfigrationModel)getSetObjIBaseModel).PlaybackOptions = ((MacrosConfigrationModel)value).PlaybackOptions;
                    ((MacrosConfigrationModel)getSetObjIBaseModel).SelectedPlybackOption = ((MacrosConfigrationModel)value).SelectedPlybackOption;
                    ((MacrosConfigrationModel)getSetObjIBaseModel).SelectedMacro = ((MacrosConfigrationModel)value).SelectedMacro;
                    ((MacrosConfigrationModel)getSetObjIBaseModel).AvailableMacros = ((MacrosConfigrationModel)value).AvailableMacros;
                    ((MacrosConfigrationModel)getSetObjIBaseModel).RepeatCount = ((MacrosConfigrationModel)value).RepeatCount;
                    ((MacrosConfigrationModel)getSetObjIBaseModel).PropertyChanged += NewOrSelectedMacro_PropertyChanged;
                }
                else if (value.GetType() == typeof(LaunchProgramsModel))
                {
                    getSetObjIBaseModel = new LaunchProgramsModel();
                    ((LaunchProgramsModel)getSetObjIBaseModel).ProgramPath = ((LaunchProgramsModel)value).ProgramPath;
                    ((LaunchProgramsModel)getSetObjIBaseModel).SiteAddress = ((LaunchProgramsModel)value).SiteAddress;
                }
                else if (value.GetType() == typeof(MultimediaModel))
                {
                    getSetObjIBaseModel = new MultimediaModel();
                    ((MultimediaModel)getSetObjIBaseModel).MultimediaFunctions = ((MultimediaModel)value).MultimediaFunctions;
                    ((MultimediaModel)getSetObjIBaseModel).SelectedFunction = ((MultimediaModel)value).SelectedFunction;
                }
                else if (value.GetType() == typeof(Windows8CharmsModel))
                {
                    getSetObjIBaseModel = new Windows8CharmsModel();
                    ((Windows8CharmsModel)getSetObjIBaseModel).CharmsList = ((Windows8CharmsModel)value).CharmsList;
                    ((Windows8CharmsModel)getSetObjIBaseModel).SelectedCharm = ((Windows8CharmsModel)value).SelectedCharm;
                }
                else if (value.GetType() == typeof(WindowsShortcutsModel))
                {
                    getSetObjIBaseModel = new WindowsShortcutsModel();
                    // AddMoreWindowsShortCut runs on the fresh instance before ShortcutsList and
                    // SelectedShortcut are assigned from the source.
                    AddMoreWindowsShortCut((WindowsShortcutsModel)getSetObjIBaseModel);
                    ((WindowsShortcutsModel)getSetObjIBaseModel).ShortcutsList = ((WindowsShortcutsModel)value).ShortcutsList;
                    ((WindowsShortcutsModel)getSetObjIBaseModel).SelectedShortcut = ((WindowsShortcutsModel)value).SelectedShortcut;
                }
                else if (value.GetType() == typeof(SwitchProfileModel))
                {
                    getSetObjIBaseModel = new SwitchProfileModel();
                    ((SwitchProfileModel)getSetObjIBaseModel).AllProfiles = ((SwitchProfileModel)value).AllProfiles;
                    ((SwitchProfileModel)getSetObjIBaseModel).SelectedProfile = ((SwitchProfileModel)value).SelectedProfile;
                    ((SwitchProfileModel)getSetObjIBaseModel).SelectedProfileAction = ((SwitchProfileModel)value).SelectedProfileAction;
                    ((SwitchProfileModel)getSetObjIBaseModel).SelectedLightPac = ((SwitchProfileModel)value).SelectedLightPac;
                    ((SwitchProfileModel)getSetObjIBaseModel).SwitchLightpacsProfile = ((SwitchProfileModel)value).SwitchLightpacsProfile;
                }
                else if (value.GetType() == typeof(SwitchLightingModel))
                {
                    getSetObjIBaseModel = new SwitchLightingModel();
                    ((SwitchLightingModel)getSetObjIBaseModel).AllLightpacs = ((SwitchLightingModel)value).AllLightpacs;
                    ((SwitchLightingModel)getSetObjIBaseModel).SelectedLightpac = ((SwitchLightingModel)value).SelectedLightpac;
                }
                else if (value.GetType() == typeof(LightingBrightnessModel))
                {
                    getSetObjIBaseModel = new LightingBrightnessModel();
                    ((LightingBrightnessModel)getSetObjIBaseModel).AllLightingAssignments = ((LightingBrightnessModel)value).AllLightingAssignments;
                    ((LightingBrightnessModel)getSetObjIBaseModel).SelectedLightingAssignment = ((LightingBrightnessModel)value).SelectedLightingAssignment;
                }
                else if(value.GetType()==typeof(DisableModel))
                {
                    // Disable and Hypershift copies carry no properties; only their type matters
                    // to the assignment screen.
                    getSetObjIBaseModel = new DisableModel();
                }
                else if (value.GetType() == typeof(HypershiftModel))
                {
                    getSetObjIBaseModel = new HypershiftModel();
                }
                else if (value.GetType() == typeof(InterdeviceModel))
                {
                    // The interdevice copy takes the connected devices, profile, keymap and
                    // lightpac selections, the sensitivity model, the options and the values to
                    // load from the source.
                    getSetObjIBaseModel = new InterdeviceModel(false);
                    ((InterdeviceModel)getSetObjIBaseModel).ConnectedDevices = ((InterdeviceModel)value).ConnectedDevices;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedDevice = ((InterdeviceModel)value).SelectedDevice;
                    ((InterdeviceModel)getSetObjIBaseModel).IsSelectedDeviceMapped = ((InterdeviceModel)value).IsSelectedDeviceMapped;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedProfile = ((InterdeviceModel)value).SelectedProfile;
                    ((InterdeviceModel)getSetObjIBaseModel).DeviceProfiles = ((InterdeviceModel)value).DeviceProfiles;
                    ((InterdeviceModel)getSetObjIBaseModel).KeyMappingProfiles = ((InterdeviceModel)value).KeyMappingProfiles;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedKeyMappingProfile = ((InterdeviceModel)value).SelectedKeyMappingProfile;
                    ((InterdeviceModel)getSetObjIBaseModel).ObjSensitivityModel = ((InterdeviceModel)value).ObjSensitivityModel;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedOption = ((InterdeviceModel)value).SelectedOption;
                    ((InterdeviceModel)getSetObjIBaseModel).ValuesToBeLoaded = ((InterdeviceModel)value).ValuesToBeLoaded;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedProfileAction = ((InterdeviceModel)value).SelectedProfileAction;
                    ((InterdeviceModel)getSetObjIBaseModel).SelectedLightPac = ((InterdeviceModel)value).SelectedLightPac;
                    ((InterdeviceModel)getSetObjIBaseModel).ShowKeymaps = ((InterdeviceModel)value).ShowKeymaps;
                    ((InterdeviceModel)getSetObjIBaseModel).SwitchLightpacsProfile = ((InterdeviceModel)value).SwitchLightpacsProfile;
                    ((InterdeviceModel)getSetObjIBaseModel).SwitchLightpacsKeymap = ((InterdeviceModel)value).SwitchLightpacsKeymap;
                    ((InterdeviceModel)getSetObjIBaseModel).Options = ((InterdeviceModel)value).Options;
                }
                else if (value.GetType() == typeof(DialMultiFunctionModel))
                {
                    getSetObjIBaseModel = new DialMultiFunctionModel();
                    ((DialMultiFunctionModel)getSetObjIBaseModel).DialMultiFunctions = ((DialMultiFunctionModel)value).DialMultiFunctions;
                    ((DialMultiFunctionModel)getSetObjIBaseModel).SelectedFunction = ((DialMultiFunctionModel)value).SelectedFunction;
                }
                // The copy is stored even when ButtonAssignmentContent is null; only the binding
                // is skipped in that case.
                if(ButtonAssignmentContent!=null)
                ButtonAssignmentContent.DataContext = getSetObjIBaseModel;
            }
        }

        /// <summary>
        /// Decides whether the cancel and save buttons start enabled for the given assignment
        /// screen. An empty assignment string takes the stricter path: the relevant list or
        /// selection in GetSetObjIBaseModel must be usable. A non-empty string enables the buttons
        /// for every screen except the catch-all branch. Each branch casts GetSetObjIBaseModel to
        /// its screen's model type, so a mismatched model throws InvalidCastException.
        /// </summary>
        private void CheckInputAssignments(BtnAssignmentScreenInterface ObjInterface, string assignment)
        {
            // Both configuration panels are hidden first, so the panel from an earlier screen
            // never stays visible. Only the macro and lighting branches show one again.
            configureLightpacs.Visibility = Visibility.Collapsed;
            configureMacros.Visibility = Visibility.Collapsed;
            // The early branches use "is", so screens derived from these types take these
            // branches. From KeyboardFunction onward the branches require the exact type.
            if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.DefaultButtonAssignment || ObjInterface is Ixtelin.Synapse3.ButtonAssignment.HypershiftControl || ObjInterface is Ixtelin.Synapse3.ButtonAssignment.DisableControl)
            {
                EnableCancelSaveButton();
            }
            else if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.MouseFunction)
            {
               // With no current assignment, save is allowed only when there are mouse functions
               // to choose from. For example, a Functions count of 0 disables the buttons and a
               // count of 3 enables them.
               if (assignment == string.Empty)
                {
                    if (((MouseFunctionModel)GetSetObjIBaseModel).Functions.Count == 0) 
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.MultiMedia)
            {
                // Same rule as the mouse branch, applied to the multimedia function list.
                if (assignment == string.Empty)
                {
                    if (((MultimediaModel)GetSetObjIBaseModel).MultimediaFunctions.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.DialMultiFunctionControl)
            {
                // Same rule, applied to the dial multi-function list.
                if (assignment == string.Empty)
                {
                    if (((DialMultiFunctionModel)GetSetObjIBaseModel).DialMultiFunctions.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();
                }
            }
            else if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.Windows8Charms)
            {
                // Same rule, applied to the charms list.
                if (assignment == string.Empty)
                {
                    if (((Windows8CharmsModel)GetSetObjIBaseModel).CharmsList.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface is Ixtelin.Synapse3.ButtonAssignment.WindowsShortCuts)
            {
                // Same rule, applied to the shortcuts list.
                if (assignment == string.Empty)
                {
                    if (((WindowsShortcutsModel)GetSetObjIBaseModel).ShortcutsList.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }

            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.KeyboardFunction))
            {
                // A keyboard assignment with no key yet cannot be saved, whatever lists the model
                // holds.
                if (assignment == string.Empty)
                {
                    DisableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
                // Focus is set in steps. First the keyboard control gets keyboard focus and runs
                // its own SetFocus. Then the key-code control becomes both the keyboard focus and
                // the logical focus of the StackPanel inside the presenter. These casts assume the
                // presenter's content is a KeyboardFunction whose Content is a StackPanel.
                Keyboard.Focus((Ixtelin.Synapse3.ButtonAssignment.KeyboardFunction)ButtonAssignmentContent.Content);
                ((Ixtelin.Synapse3.ButtonAssignment.KeyboardFunction)ButtonAssignmentContent.Content).SetFocus();
                Keyboard.Focus(GetKeyCodeControl());
                FocusManager.SetFocusedElement(((StackPanel)((Ixtelin.Synapse3.ButtonAssignment.KeyboardFunction)(UtilityFunctions.FindVisualChild<ContentPresenter>(ButtonAssignmentContent).Content)).Content), GetKeyCodeControl());

                // This loop runs after the key-code focus, so if a button is assigned the keyboard
                // function, keyboard focus ends on that list item. ContainerFromItem only returns
                // containers that are already generated: a group or button that is not shown (the
                // list hidden or the group filtered out) has none and is passed over, as it cannot
                // take focus.
                foreach (ButtonGroup item in ButtonAssignmentList.Items)
                {
                    ListBox buttonList = UtilityFunctions.FindVisualChild<ListBox>(ButtonAssignmentList.ItemContainerGenerator.ContainerFromItem(item) as ListBoxItem);
                    if (buttonList == null)
                    {
                        continue;
                    }
                    foreach (ButtonModel btn in buttonList.Items)
                    {
                        ListBoxItem btnItem = buttonList.ItemContainerGenerator.ContainerFromItem(btn) as ListBoxItem;
                        // Every generated button item whose assignment equals the
                        // keyboard-function string takes focus in turn. If two buttons match, the
                        // one visited last keeps keyboard focus.
                        if (btnItem != null && ((ButtonModel)btnItem.Content).Assignment == UtilityFunctions.GetStringValue(AssignmentType.KEYBOARD_FUNCTION))
                        {
                            btnItem.Focus();
                            Keyboard.Focus(btnItem);
                            FocusManager.SetFocusedElement(buttonList, btnItem);
                        }
                    }
                }
                bool isOnKeys = (Keyboard.FocusedElement.GetType() == typeof(ListBoxItem));

            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.AssignMacro))
            {
                // The macro panel is shown whether or not the button already has an assignment.
                // With an empty assignment, an empty macro list keeps save disabled.
                configureMacros.Visibility = Visibility.Visible;
                if (assignment == string.Empty)
                {
                    if (((MacrosConfigrationModel)GetSetObjIBaseModel).AvailableMacros.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.SwitchProfile))
            {
                if (assignment == string.Empty)
                {
                    // An empty profile list disables save. So does a SelectedProfileAction whose
                    // integer value is -1, even when profiles exist.
                    if (((SwitchProfileModel)GetSetObjIBaseModel).AllProfiles.Count == 0 || (int)((SwitchProfileModel)GetSetObjIBaseModel).SelectedProfileAction == -1)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.SwitchLighting))
            {
                // The lightpac panel is shown for every switch-lighting screen. With an empty
                // assignment, save then depends on AllLightpacs having at least one entry.
                configureLightpacs.Visibility = Visibility.Visible;
                if (assignment == string.Empty)
                {
                    if (((SwitchLightingModel)GetSetObjIBaseModel).AllLightpacs.Count == 0)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();
                }
            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.LightingBrightness))
            {
                if (assignment == string.Empty)
                {
                    // This branch tests the selected lighting assignment for null rather than
                    // counting AllLightingAssignments.
                    if (((LightingBrightnessModel)GetSetObjIBaseModel).SelectedLightingAssignment == null)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.InterDevice))
            {
                // As with switch profile, both an empty device list and an action value of -1 keep
                // save disabled.
                if (assignment == string.Empty)
                {
                    if (((InterdeviceModel)GetSetObjIBaseModel).ConnectedDevices.Count == 0 || (int)((InterdeviceModel)GetSetObjIBaseModel).SelectedProfileAction == -1)
                        DisableCancelSaveButton();
                    else
                        EnableCancelSaveButton();
                }
                else
                {
                    EnableCancelSaveButton();

                }
            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.LaunchProgram))
            {
                // The handler is attached in both cases, so later edits to the path, address or
                // selection re-run LaunchProgramsModel_PropertyChanged. A new launch assignment
                // starts disabled until that handler enables it.
                if (assignment == string.Empty)
                {
                    ((Ixtelin.Synapse3.Model.LaunchProgramsModel)GetSetObjIBaseModel).PropertyChanged += LaunchProgramsModel_PropertyChanged;
                    DisableCancelSaveButton();
                }
                else
                {
                    ((Ixtelin.Synapse3.Model.LaunchProgramsModel)GetSetObjIBaseModel).PropertyChanged += LaunchProgramsModel_PropertyChanged;
                    EnableCancelSaveButton();

                }

            }
            else if (ObjInterface.GetType() == typeof(Ixtelin.Synapse3.ButtonAssignment.TextFunction))
            {
                // Likewise, a new text assignment starts disabled, and
                // TextFunction_PropertyChanged enables save once text is entered.
                if (assignment == string.Empty)
                {
                    ((Ixtelin.Synapse3.Model.TextFunctionModel)GetSetObjIBaseModel).PropertyChanged += TextFunction_PropertyChanged;
                    DisableCancelSaveButton();
                }
                else
                {
                    ((Ixtelin.Synapse3.Model.TextFunctionModel)GetSetObjIBaseModel).PropertyChanged += TextFunction_PropertyChanged;
                    EnableCancelSaveButton();
                }
            }
            else
            {
                // Any screen type not matched above starts with cancel and save disabled.
                DisableCancelSaveButton();

            }
        }

        /// <summary>
        /// Re-evaluates save on every property change of the text model, not only TextValue
        /// changes. A null sender gives a null TextValue through "?.", which disables the buttons.
        /// A value of "abc" enables them, and clearing it back to "" disables them again.
        /// </summary>
        private void TextFunction_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(((TextFunctionModel)sender)?.TextValue))
            {
                EnableCancelSaveButton();
            }
            else
                DisableCancelSaveButton();
        }

        /// <summary>
        /// Save is enabled when a program is selected with a non-empty path, or when a website is
        /// selected with a non-empty address.
        /// </summary>
        private void LaunchProgramsModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // For example, with SelectedProgram true, ProgramPath "" and SelectedWebsite false,
            // both sides are false and save is disabled. Filling in the path alone then flips the
            // result to enabled.
            if ((!string.IsNullOrEmpty(((LaunchProgramsModel)sender)?.ProgramPath) && ((LaunchProgramsModel)sender).SelectedProgram) || (((LaunchProgramsModel)sender).SelectedWebsite && !string.IsNullOrEmpty(((LaunchProgramsModel)sender)?.SiteAddress)))
            {
                EnableCancelSaveButton();
            }
            else
                DisableCancelSaveButton();
        }

        /// <summary>
        /// Reacts only to SelectedType changes and ignores every other property. It reads
        /// GetSetObjIBaseModel rather than the sender, so the current model must still be a
        /// SensitivityModel when the event fires.
        /// </summary>
        private void ObjSensitivityModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedType")
            {
                EnableCancelSaveButton();
                // The match is made against the localized text of the on-the-fly type, so both
                // sides must come from the same localization.
                if (((SensitivityModel)GetSetObjIBaseModel).SelectedType.Type == UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.OnTheFly))
                {
                    onthefly.Visibility = Visibility.Visible;
                }
                else
                {
                    onthefly.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Scrolls the list by the raw wheel delta. One forward notch with a delta of 120 moves the
        /// offset up by 120 units. A backward notch with a delta of -120 moves it down by 120
        /// units.
        /// </summary>
        private void listScroller_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollviewer = (ScrollViewer)sender;
            scrollviewer.ScrollToVerticalOffset(scrollviewer.VerticalOffset - e.Delta);
            // Marking the preview event handled keeps the ScrollViewer from applying its own wheel
            // scrolling on top of this offset.
            e.Handled = true;
        }

        /// <summary>
        /// Steps TextureGrid's top and bottom margins as the wheel turns, except when the event
        /// comes from a ProfileDetails element. isFromWheel is set for other code to read.
        /// </summary>
        private void CustomiseScroller_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Source.GetType() != typeof(ProfileDetails))
            {
                ScrollViewer scrollviewer = (ScrollViewer)sender;
                isFromWheel = true;
                if (e.Delta < 0)
                {
                    // Scrolling down lowers the top margin by 25 (never below 0) and raises the
                    // bottom margin by 50, while the bottom is under 300. Starting from top 70 and
                    // bottom 100, four notches give the pairs 45/150, 20/200, 0/250 and 0/300, and
                    // later notches change nothing.
                    if (TextureGrid.Margin.Bottom < 300)
                    {
                        TextureGrid.Margin = new Thickness(TextureGrid.Margin.Left, (TextureGrid.Margin.Top - (25)) < 0 ? 0 : TextureGrid.Margin.Top - (25), TextureGrid.Margin.Right, TextureGrid.Margin.Bottom + 50);
                    }
                }
                else if (e.Delta > 0)
                {
                    // Scrolling up reverses the step: top +25 (capped at 70) and bottom -50, while
                    // the bottom is over 100. From top 0 and bottom 300, four notches give 25/250,
                    // 50/200, 70/150 and 70/100.
                    if (TextureGrid.Margin.Bottom > 100)
                    {
                        TextureGrid.Margin = new Thickness(TextureGrid.Margin.Left, ((TextureGrid.Margin.Top + (25)) < 70 ? (TextureGrid.Margin.Top + (25)) : 70), TextureGrid.Margin.Right, TextureGrid.Margin.Bottom - 50);
                    }
                }
            }
        }
    }
}
