/*
 * Projects the stored key mappings of one layer, normal or Hypershift, onto the button models that
 * the main control displays. LoadKeysStatus first refreshes the button groups. It then matches
 * each mapping's hardware input to a button by its ButtonKey, gives that button a title taken from
 * _defaultMappings, and turns the mapping's group into a display text, a selected entry in the
 * button's FunctionList and a ButtonAssignmentModel. It reads shared fields of the control:
 * objKeyMappingList, _defaultMappings, objLightPacks, objMacroClient, _keyHelper, _keyLib and the
 * profile in objJamieChromaVM. Afterwards it restores focus and function selection for
 * lastSelectedButtonModel and calls UpdateDisabledKeys.
 */
#region Using Directives

using Contract.Common;
using Contract.KeymappingsLib;
using Contract.LightingEffectsLib;
using Contract.MappingsLib;
using Gma.System.MouseKeyHook;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Configurator.Plugins;
using Ixtelin.Synapse3.Model;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using Ixtelin.Synapse3.ViewModel;
using Synapse3.Macros.Common.Utilities;
using Contract.MacroLib;
using Ixtelin.Synapse3.ViewModel;
using Ixtelin.Synapse3.ButtonAssignmentFactory;
using System.Xml.Serialization;
using Ixtelin.Synapse3.Logging;
using KEYBOARDENUM = Ixtelin.Synapse3.Model.KeyboardFunctionModel.KEYBOARDENUM;
using Ixtelin.Synapse3.AdvancedLightingEffects;
using Ixtelin.Synapse3.SaveRemappedButton;

#endregion Using Directives

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, IMacro
    {
        #region Public Methods

        /// <summary>
        /// Rebuilds the assignment state of the buttons for the layer given by isHyperShift. It
        /// writes into the ButtonModel objects of the selected profile and returns nothing.
        /// Mappings, defaults and button groups are all read from fields, so objKeyMappingList,
        /// _defaultMappings and the selected profile must be set before the call. A mapping whose
        /// input matches no ButtonKey in any group changes nothing, and a button that no mapping
        /// reaches keeps the state RefresButtonGroup gave it.
        /// </summary>
        public void LoadKeysStatus(bool isHyperShift)
        {
            // Runs before any mapping is applied, with the same layer flag. The loops below only
            // find and update existing buttons and never add one, so the groups must already hold
            // every button a mapping can reach.
            RefresButtonGroup(isHyperShift);

            // Only mappings of the requested layer are taken, so the normal and Hypershift layers
            // are loaded by separate calls. The list is walked in its stored order. When two
            // mappings reach the same button, the later one writes last, though a default mapping
            // writes fewer fields than a custom one.
            foreach (Mapping objMapping in objKeyMappingList.MappingList.Where(m => m.IsHyperShift == isHyperShift))
            {
                // Each mapping is tried against every button group in turn. A custom mapping stops
                // at the first group holding its button, through the break at the end of the
                // custom branch. A default mapping has no break and is applied to every group that
                // holds a matching button.
                foreach (ButtonGroup objButtonGroup in objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                {
                    // Starts empty for each group. Every branch below, except the two that skip,
                    // replaces it with the buttons of this group whose ButtonKey matches the
                    // mapping.
                    List<ButtonModel> objButton = new List<ButtonModel>();
                    // Inputs are compared as text: DKMInput or MouseInput is turned into a string
                    // and checked against the string value of a HardwareKeyType member. The chain
                    // is ordered, so all DKMInput tests run before the MouseInput tests, and a
                    // mapping that matches an early test is never checked against a later one.
                    if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonindex1))
                    {
                        // Mappings on this input are passed over in every group, so they never
                        // reach a button and leave it as RefresButtonGroup left it.
                        continue;
                    }
                    else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonmiddle1))
                    {
                        // As above, this input is skipped in every group and updates no button.
                        continue;
                    }
                    else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonring))
                    {
                        // The hardware names of these inputs differ from the keys used on screen,
                        // so each is translated to a fixed ButtonKey. For example, a mapping on
                        // buttonring updates the button whose key is RING.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "RING").ToList();
                    }
                    else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonpinkey))
                    {
                        // Pinky input goes to the button keyed PINKY. Every match in this group is
                        // kept, but only the first one is used later.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "PINKY").ToList();
                    }
                    else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonthumb))
                    {
                        // Thumb input goes to the button keyed THUMB.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "THUMB").ToList();
                    }
                    else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.middle))
                    {
                        // Here the mapping is matched on its DKMInput against the middle value,
                        // while the title lookup further down searches the defaults by MouseInput.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "MIDDLE").ToList();
                    }
                    else if (objMapping.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.rightbutton))
                    {
                        // Right and left are checked on MouseInput rather than DKMInput, and only
                        // after every DKMInput test above has failed.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "RIGHT").ToList();
                    }
                    else if (objMapping.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.leftbutton))
                    {
                        // Left mouse input goes to the button keyed LEFT.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == "LEFT").ToList();
                    }
                    else
                    {
                        // Any other input needs no translation. The button is found when its
                        // ButtonKey equals the text of DKMInput exactly, and string == is ordinal
                        // and case-sensitive, so a difference in case or spelling leaves the
                        // mapping without a button.
                        objButton = objButtonGroup.ButtonList.Where(e => e.ButtonKey == objMapping.DKMInput.ToString()).ToList();
                    }

                    // With no matching button in this group, nothing is written and the loop goes
                    // on to the next group.
                    if (objButton.Count() > 0)
                    {
                        #region Set Title

                        // Index into _defaultMappings.MappingList of the default mapping that
                        // supplies the button's title. It stays -1 when no branch finds one,
                        // because FindIndex returns -1 on no match.
                        int objIndex = -1;
                        // The title lookup repeats the input tests above because the default list
                        // stores some inputs under other names than the current mapping uses.
                        if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonring))
                        {
                            // The ring button's default is the mapping whose DKMInput is button3.
                            // Pinky and thumb below use button4 and button5 in the same way.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.button3)); ;
                        }
                        else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonpinkey))
                        {
                            // Pinky's default is looked up under button4.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.button4)); ;
                        }
                        else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.buttonthumb))
                        {
                            // Thumb's default is looked up under button5.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.button5));
                        }
                        else if (objMapping.DKMInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.middle))
                        {
                            // For middle, the default mapping is searched by its MouseInput, not
                            // by its DKMInput.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.middle));
                        }
                        else if (objMapping.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.rightbutton))
                        {
                            // Right and left defaults are found under the same MouseInput value
                            // that the current mapping was matched on.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.rightbutton));
                        }
                        else if (objMapping.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.leftbutton))
                        {
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.MouseInput.ToString() == UtilityFunctions.GetStringValue(HardwareKeyType.leftbutton));
                        }
                        else
                        {
                            // In the fallback case the button's key equals the mapping's DKMInput
                            // text, so this finds the default mapping on the same input. objButton
                            // is known to be non-empty here, so FirstOrDefault returns a button.
                            objIndex = _defaultMappings.MappingList.FindIndex(e => e.DKMInput.ToString() == objButton.FirstOrDefault().ButtonKey);
                        }

                        // Only a found default can give a title. With -1 the button keeps whatever
                        // DefaultValue it already had.
                        if (objIndex >= 0)
                        {
                            ButtonModel obj = objButton.FirstOrDefault();
                            // The title is the text that _keyHelper builds for the default
                            // mapping, not for the mapping being loaded, so it describes the
                            // input's default assignment.
                            string strTitle = _keyHelper.GetAssignmentText(_defaultMappings.MappingList[objIndex]);

                            // The scroll-up, scroll-down, scroll-left and scroll-right buttons and
                            // both wheel-tilt buttons are excluded, so their DefaultValue is never
                            // replaced here.
                            if (obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollUp) &&
                                obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollDown) &&
                                obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollLeft) &&
                                obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollRight) &&
                                obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.wheeltiltup) &&
                                obj.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.wheeltiltdown))
                            {
                                obj.DefaultValue = strTitle;
                            }

                        }

                        #endregion

                        #region Set Button Assignment

                        // Reset before the assignment is decided. Only the Macro branch below sets
                        // it back to true, so a button that held a macro loses the flag when it is
                        // loaded with any other mapping.
                        objButton.FirstOrDefault().IsMacro = false;
                        // Marks the button when UtilityFunctions.IsValid rejects the mapping. The
                        // Macro branch computes this flag again from both the macro and the
                        // mapping.
                        objButton.FirstOrDefault().IsInvalidForOBM = !UtilityFunctions.IsValid(objMapping);

                        // A deferred query: it is evaluated again at each Count and FirstOrDefault
                        // call below, so it sees the IsSelected values as they are at that moment.
                        IEnumerable<AssignmentFunctions> objFunctionList = objButton.FirstOrDefault().FunctionList.Where(e => e.IsSelected == true);

                        // A default mapping keeps the button's currently selected function and
                        // only refreshes its text. It does not set Assignment, IsMapped or any
                        // turbo setting, all of which the custom branch handles.
                        if (objMapping.IsDefault)
                        {
                            // If no function is selected on the button, a default mapping changes
                            // nothing more.
                            if (objFunctionList.Count() > 0)
                            {
                                // A default mapping in the Disable group shows the localized
                                // Disable text and gets a DefaultModel, where a custom Disable
                                // mapping gets a DisableModel and sets IsDisabled.
                                if (objMapping.MappingGroup == MappingGroup.Disable)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(DisableAssignmentType.Disable);
                                    // The entry was already selected, since the query yields only
                                    // selected entries, so the selection stays as it was.
                                    objFunctionList.FirstOrDefault().IsSelected = true;
                                    objButton.FirstOrDefault().ButtonAssignmentModel = new DefaultModel();
                                }
                                else
                                {
                                    objFunctionList.FirstOrDefault().IsSelected = true;
                                    // The text comes from the same helper that builds the default
                                    // title, here applied to the mapping being loaded.
                                    var assignValue = _keyHelper.GetAssignmentText(objMapping);
                                    var objButtonModel = objButton.FirstOrDefault();
                                    // The same six scroll and tilt buttons are skipped, so their
                                    // AssignmentValue stays as it was.
                                    if (objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollUp) &&
                                 objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollDown) &&
                                 objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollLeft) &&
                                 objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.scrollRight) &&
                                 objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.wheeltiltup) &&
                                 objButtonModel.ButtonKey != UtilityFunctions.GetStringValue(ButtonKeyType.wheeltiltdown))
                                    {
                                        objButtonModel.AssignmentValue = assignValue;
                                    }
                                }
                            }
                        }
                        else
                        {
                            #region ScreenButtonAssignment:Check IsDefult->ButtonAssignmentScreen:CheckMacros->MainMenu:ShortCut
                            // Custom mappings are handled by MappingGroup. Most branches follow
                            // one pattern: set AssignmentValue as the visible text, leave selected
                            // only the FunctionList entry whose FunctionKey names the group, store
                            // a ButtonAssignmentModel and set Assignment to the string of an
                            // AssignmentType. A group with no branch here gets only the IsMapped
                            // step at the end.
                            if (objMapping.MappingGroup == MappingGroup.Sensitivity)
                            {
                                // Each SensitivityAssignment value maps to one localized label.
                                // NextSensitivity and PreviousSensitivity, which the inter-device
                                // branch does label, have no case here, so they keep the button's
                                // previous text, which is then title-cased.
                                if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.Both)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityBoth);
                                }
                                else if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.Decrease)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityDecrease);
                                }
                                else if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.Increase)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityIncrease);
                                }
                                else if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.CycleUp)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityUp);
                                }
                                else if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.CycleDown)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityDown);
                                }
                                else if (objMapping.SensitivityGroup.SensitivityAssignment == SensitivityAssignment.Cycle)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityCycle);
                                }
                                // Selection is exclusive: every entry is rewritten, so only
                                // SENSITIVITY ends up selected and any function selected earlier
                                // is cleared.
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "SENSITIVITY";
                                }
                                // The model is rebuilt from the stored group. Independent turns on
                                // separate X and Y values, and X and Y are converted to int for
                                // the stage.
                                var objModel = new SensitivityModel(false);
                                objModel.Stage.IsXYSensitivityEnabled = objMapping.SensitivityGroup.Independent;
                                objModel.Stage.XValue = Convert.ToInt32(objMapping.SensitivityGroup.X);
                                objModel.Stage.YValue = Convert.ToInt32(objMapping.SensitivityGroup.Y);
                                // The model is attached before Assignment and the title-casing,
                                // and none of these steps reads the others.
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.SENSITIVITY);
                                // ToTitleCase with the current culture capitalises the first
                                // letter of each word and lowercases the rest, but leaves words
                                // written wholly in capitals unchanged. For example, "sensitivity
                                // up" becomes "Sensitivity Up".
                                objButton.FirstOrDefault().AssignmentValue = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(objButton.FirstOrDefault().AssignmentValue);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Mouse)
                            {
                                // The function selection is made before the label is chosen. Only
                                // MOUSE FUNCTION remains selected.
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "MOUSE FUNCTION";
                                }
                                // An assignment with no case in this chain keeps the button's
                                // previous AssignmentValue, which is then title-cased.
                                if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.Click) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Click); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.DoubleClick) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.DoubleClick); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.WinLock) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.ClickLock); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.MouseForward) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.MouseForward); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.MouseBackward) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.MouseBackward); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.AutoLine) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.AutoLine); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.AutoMove) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.AutoMove); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.ScrollUp) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.ScrollUp); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.ScrollDown) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.ScrollDown); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.ScrollLeft) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.ScrollLeft); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.MouseRight) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Right); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.MouseMiddle) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.Middle); }
                                else if (objMapping.MouseGroup.MouseAssignment == MouseAssignment.MouseWheelRight) { objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MouseAssignmentType.WheelRight); }
                                // The turbo on/off state and its keys-per-second rate are copied
                                // from the mapping's mouse group onto the button's TurboModeMouse.
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Mouse);
                                objButton.FirstOrDefault().TurboModeMouse.IsEnabled = objMapping.MouseGroup.TurboMode.IsTurbo;
                                objButton.FirstOrDefault().TurboModeMouse.TurboSpeed = objMapping.MouseGroup.TurboMode.KeysPerSecond;
                                // Same title-casing as in the sensitivity branch, applied to
                                // whatever text the chain above left.
                                objButton.FirstOrDefault().AssignmentValue = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(objButton.FirstOrDefault().AssignmentValue);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.WindowsShortcut)
                            {

                                #region   Get Window Short Cut Localized String
                                // Each WindowsShortcutAssignment has its own localized label. A
                                // value with no case keeps the button's previous AssignmentValue,
                                // which is title-cased at the end of the branch.
                                if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.EaseOfAccess)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.EaseOfAccess);

                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.GameMode)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.GameMode);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Search)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Search);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.AppSwitcher)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.AppSwitcher);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Share)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Share);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Start)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Start);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Settings)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Settings);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Devices)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Devices);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.ConnectDisplay)
                                {
                                    // ConnectDisplay uses the Display label, one of several cases
                                    // here whose label member is named differently from the
                                    // assignment.
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Display);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.CharmBar)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.CharmBar);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Run)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Run);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.TaskView)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Taskview);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.ShowDesktop)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.ShowDestop);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Minimize)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Minimize);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.FileExplorer)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.FileExplorer);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Narrator)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Naarator);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.WindowExplode)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.WindowExplode);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.WindowSettle)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.WindowSettle);
                                }

                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.DisplayMinMax)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.DisplayMinMax);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.DisplayMaxMin)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.DisplayMaxMin);
                                }

                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.SnapTop)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.SnapTop);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.SnapBottom)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.SnapBottom);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.SnapLeft)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.SnappLeft);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.SnapRight)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.SnapRight);

                                }

                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.SnapReStore)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.SnapReStore);

                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Cut)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Cut);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Copy)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Copy);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Paste)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Paste);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Previous)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Previous);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Next)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Next);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Undo)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Undo);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Source)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Source);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Target)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Target);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved1)
                                {
                                    // The reserved launch entries 1 to 5 and 12 to 15 each take
                                    // the label of the same number.
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved1);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved2)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved2);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved3)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved3);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved4)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved4);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved5)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved5);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved15)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved15);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved14)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved14);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved13)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved13);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Reserved12)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.Reserved12);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_HMC)
                                {
                                    // The launch entries for HMC, mail, the three Pik values,
                                    // calculator, web browser and lock work station each map to
                                    // the label of the same name.
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchHMC);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Mail)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchMail);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Pik3)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik3);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Pik2)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik2);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Pik1)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchPik1);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_Calculator)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchCalculator);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_WebBrowser)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchWebBrowser);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.Launch_LockWorkStation)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(WindowsShortcutAssignmentType.LaunchLockWorkStation);
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.ZoomIn)
                                {
                                    // The four zoom shortcuts read their text from application
                                    // resources by key instead of from GetLocalizedValue.
                                    // TryFindResource returns null when the key is absent, and the
                                    // string cast keeps that null.
                                    objButton.FirstOrDefault().AssignmentValue = (string)Application.Current.TryFindResource("Windows_Zoom_In");
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.ZoomOut)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = (string)Application.Current.TryFindResource("Windows_Zoom_Out");
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.OfficeZoomIn)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = (string)Application.Current.TryFindResource("Office_Zoom_In");
                                }
                                else if (objMapping.WindowsShortcutGroup.WindowsShortcutAssignment == WindowsShortcutAssignment.OfficeZoomOut)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = (string)Application.Current.TryFindResource("Office_Zoom_Out");
                                }
                                #endregion

                                // Only WINDOWS SHORTCUTS remains selected. The model is a fresh
                                // WindowsShortcutsModel with no data copied from the mapping.
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "WINDOWS SHORTCUTS";
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = new WindowsShortcutsModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.WindowsShortcuts);
                                // Title-cased like the sensitivity and mouse texts, after
                                // Assignment is set.
                                objButton.FirstOrDefault().AssignmentValue = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(objButton.FirstOrDefault().AssignmentValue);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.InterDevice)
                            {
                                #region SetButtonvalue

                                // Inter-device mappings set Assignment first and build an
                                // InterdeviceModel that names another device by product and
                                // edition ID. Unlike the sensitivity, mouse and shortcut branches,
                                // this text is not title-cased.
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.InterDevice);
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "INTER-DEVICE";
                                }

                                // Constructed with false, as the SensitivityModel above is.
                                // IsSelectedDeviceMapped is set to true for every inter-device
                                // mapping loaded here.
                                var objModel = new InterdeviceModel(false); ;
                                objModel.SelectedDevice.Device.Product_ID = objMapping.InterDeviceGroup.PID;
                                objModel.SelectedDevice.Device.Edition_ID = objMapping.InterDeviceGroup.EID;
                                objModel.IsSelectedDeviceMapped = true;
                                // The target counts as connected only when a plugged device
                                // matches both PID and EID. Otherwise the button is flagged as not
                                // connected, and this method never clears the flag.
                                if (ApplicationSetting.GetApplicationSettingInstance().PlugedDevices.Where(e => e.Product_ID == objMapping.InterDeviceGroup.PID && e.Edition_ID == objMapping.InterDeviceGroup.EID).Count() == 0)
                                {
                                    objButton.FirstOrDefault().IsInterDeviceNotConnected = true;
                                }
                                // Each case reads its option text from application resources and
                                // calls ToString on the result directly, so every resource key
                                // used below must exist.
                                switch (objMapping.InterDeviceGroup.InterDeviceType)
                                {
                                    case InterDeviceType.Sensitivity:
                                        {
                                            objModel.SelectedOption = new InterdeviceOptions() { Option = Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString() };

                                            // Every listed sensitivity kind gets a label. Only
                                            // Both copies the Independent flag and the X and Y
                                            // values into the nested sensitivity model; the other
                                            // kinds leave its stage as constructed.
                                            switch (objMapping.InterDeviceGroup.SensitivityGroup.SensitivityAssignment)
                                            {
                                                case SensitivityAssignment.Both:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityBoth);
                                                    objModel.ObjSensitivityModel.Stage.IsXYSensitivityEnabled = objMapping.InterDeviceGroup.SensitivityGroup.Independent;
                                                    objModel.ObjSensitivityModel.Stage.XValue = Convert.ToInt32(objMapping.InterDeviceGroup.SensitivityGroup.X);
                                                    objModel.ObjSensitivityModel.Stage.YValue = Convert.ToInt32(objMapping.InterDeviceGroup.SensitivityGroup.Y);
                                                    break;
                                                case SensitivityAssignment.Decrease:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityDecrease);
                                                    break;
                                                case SensitivityAssignment.Increase:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityIncrease);
                                                    break;
                                                case SensitivityAssignment.CycleUp:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityUp);
                                                    break;
                                                case SensitivityAssignment.CycleDown:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityDown);
                                                    break;
                                                case SensitivityAssignment.Cycle:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.SensitivityCycle);
                                                    break;
                                                case SensitivityAssignment.NextSensitivity:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.NextSensitivityLevel);
                                                    break;
                                                case SensitivityAssignment.PreviousSensitivity:
                                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(SensitivityAssignmentType.PreviousSensitivityLevel);
                                                    break;
                                            }
                                            break;
                                        }
                                    // ProfileSelect and Profile are loaded the same way: the
                                    // switch-profile option, the stored profile group, and the
                                    // text "Switch Profile " plus the profile name. A lightpack is
                                    // appended only when its Guid is non-empty and found in
                                    // objLightPacks. For a profile named Work and a lightpack
                                    // named Blue, the text becomes "Switch Profile Work , Blue".
                                    case InterDeviceType.ProfileSelect:
                                        objModel.SelectedOption = new InterdeviceOptions() { Option = Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString() };
                                        objModel.SelectedProfile = objMapping.InterDeviceGroup.ProfileGroup;
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.SelectedProfile;
                                        objButton.FirstOrDefault().AssignmentValue = "Switch Profile " + objMapping.InterDeviceGroup.ProfileGroup.Name;
                                        // The lightpack is searched three times with the same
                                        // condition. The Count test ensures the later
                                        // FirstOrDefault calls find it, so reading Name on the
                                        // result is covered.
                                        if (objMapping.InterDeviceGroup.LightpackGuid != Guid.Empty && objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).Count() > 0)
                                        {
                                            objModel.SelectedLightPac = objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).FirstOrDefault();
                                            objButton.FirstOrDefault().AssignmentValue = objButton.FirstOrDefault().AssignmentValue + " , " + objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).FirstOrDefault().Name;
                                        }
                                        break;
                                    // Handled exactly like ProfileSelect above.
                                    case InterDeviceType.Profile:
                                        objModel.SelectedOption = new InterdeviceOptions() { Option = Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString() };
                                        objModel.SelectedProfile = objMapping.InterDeviceGroup.ProfileGroup;
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.SelectedProfile;
                                        objButton.FirstOrDefault().AssignmentValue = "Switch Profile " + objMapping.InterDeviceGroup.ProfileGroup.Name;
                                        if (objMapping.InterDeviceGroup.LightpackGuid != Guid.Empty && objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).Count() > 0)
                                        {
                                            objModel.SelectedLightPac = objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).FirstOrDefault();
                                            objButton.FirstOrDefault().AssignmentValue = objButton.FirstOrDefault().AssignmentValue + " , " + objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.LightpackGuid).FirstOrDefault().Name;

                                        }
                                        break;
                                    // TriCycle also uses the switch-profile option but stores a
                                    // navigation action instead of a profile. An action with no
                                    // case leaves SelectedProfileAction unset and the text
                                    // unchanged.
                                    case InterDeviceType.TriCycle:
                                        objModel.SelectedOption = new InterdeviceOptions() { Option = Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString() };
                                        switch (objMapping.InterDeviceGroup.ProfileNavigationGroup.ProfileNavigationAssignment)
                                        {
                                            case ProfileNavigationAssignment.PreviousProfile:
                                                objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.PreviousProfile;
                                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.PreviousProfile);
                                                break;
                                            case ProfileNavigationAssignment.NextProfile:
                                                objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.NextProfile;
                                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.NextProfile);
                                                break;
                                            case ProfileNavigationAssignment.DefaultProfile:
                                                objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.DefaultProfile;
                                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.DefaultProfile);
                                                break;
                                            case ProfileNavigationAssignment.CycleProfile:
                                                objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleProfile;
                                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleProfile);
                                                break;
                                            case ProfileNavigationAssignment.ProfileChecklistReverse:
                                                objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse;
                                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse);
                                                break;
                                        }
                                        break;
                                    // Key-map switching. Both selected kinds store a new
                                    // Keymapping holding only the stored Id, with the text "Switch
                                    // Keymap " plus the key-map name. The optional lightpack
                                    // suffix is read from the key-map group, not from the
                                    // inter-device group.
                                    case InterDeviceType.KeyMap:
                                        {
                                            objModel.SelectedOption = new InterdeviceOptions() { Option = Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString() };

                                            switch (objMapping.InterDeviceGroup.KeymapGroup.KeymapAssignmentType)
                                            {
                                                case KeymapAssignmentType.SelectedKeymapping:
                                                    {
                                                        objModel.SelectedKeyMappingProfile = new Keymapping();
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.SelectedKeyMapping;
                                                        objModel.SelectedKeyMappingProfile.Id = objMapping.InterDeviceGroup.KeymapGroup.Id;
                                                        objButton.FirstOrDefault().AssignmentValue = "Switch Keymap " + objMapping.InterDeviceGroup.KeymapGroup.Name;
                                                        if (objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid != Guid.Empty && objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).Count() > 0)
                                                        {
                                                            objModel.SelectedLightPac = objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).FirstOrDefault();
                                                            objButton.FirstOrDefault().AssignmentValue = objButton.FirstOrDefault().AssignmentValue + " , " + objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).FirstOrDefault().Name;
                                                        }

                                                        break;

                                                    }
                                                // SelectedKeymappingBoth is loaded exactly like
                                                // SelectedKeymapping, so the model does not tell the
                                                // two apart.
                                                case KeymapAssignmentType.SelectedKeymappingBoth:
                                                    {
                                                        objModel.SelectedKeyMappingProfile = new Keymapping();
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.SelectedKeyMapping;
                                                        objModel.SelectedKeyMappingProfile.Id = objMapping.InterDeviceGroup.KeymapGroup.Id;
                                                        objButton.FirstOrDefault().AssignmentValue = "Switch Keymap " + objMapping.InterDeviceGroup.KeymapGroup.Name;
                                                        if (objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid != Guid.Empty && objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).Count() > 0)
                                                        {
                                                            objModel.SelectedLightPac = objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).FirstOrDefault();
                                                            objButton.FirstOrDefault().AssignmentValue = objButton.FirstOrDefault().AssignmentValue + " , " + objLightPacks.Where(ee => ee.Id == objMapping.InterDeviceGroup.KeymapGroup.LightpackGuid).FirstOrDefault().Name;
                                                        }
                                                        break;
                                                    }
                                                // The cycle and move kinds store only a navigation
                                                // action and its localized text. No Keymapping is
                                                // created for them.
                                                case KeymapAssignmentType.CycleUpKeymapping:
                                                    {
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleUpKeyMapping;
                                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleUpKeyMapping);
                                                        break;
                                                    }

                                                case KeymapAssignmentType.CycleDownKeymapping:
                                                    {
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleDownKeyMapping;
                                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleDownKeyMapping);
                                                        break;
                                                    }

                                                case KeymapAssignmentType.MoveToNextKeymapping:
                                                    {
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.MoveToNextKeyMapping;
                                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.MoveToNextKeyMapping);
                                                        break;
                                                    }
                                                case KeymapAssignmentType.MoveToPreviousKeymapping:
                                                    {
                                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.MoveToPreviousKeyMapping;
                                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.MoveToPreviousKeyMapping);
                                                        break;
                                                    }
                                            }
                                        }
                                        break;

                                }
                                // Stored after the switch, so the model is attached even when the
                                // inter-device type has no case and holds only the device IDs and
                                // the mapped flag.
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;
                                #endregion
                            }
                            else if (objMapping.MappingGroup == MappingGroup.TextBlock)
                            {
                                var objModel = new TextFunctionModel();
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "TEXT FUNCTION";
                                }
                                // The stored text itself is the visible value, with no
                                // localisation or title-casing.
                                objButton.FirstOrDefault().AssignmentValue = objMapping.TextBlockGroup.Text;
                                objButton.FirstOrDefault().ButtonAssignmentModel = new TextFunctionModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Text);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Turbo ||
                                objMapping.MappingGroup == MappingGroup.ConfirmAction ||
                                objMapping.MappingGroup == MappingGroup.ExitAction)
                            {
                                #region ScreenButtonAssignment:Check IsDefult->ButtonAssignmentScreen:CheckMacros->MainMenu:ShortCut

                                // Turbo, ConfirmAction and ExitAction mappings are all shown as
                                // profile switches, with SWITCH PROFILE selected and a
                                // SwitchProfileModel.
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.SwitchProfile);
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "SWITCH PROFILE";
                                }

                                var objModel = new SwitchProfileModel();
                                objModel.SelectedProfile = objMapping.ProfileGroup;
                                // A non-empty ProfileId gives a named-profile action and the
                                // profile's name as text. The navigation switch below overrides
                                // both when the mapping's navigation value matches one of its
                                // cases.
                                if (objModel.SelectedProfile.ProfileId != Guid.Empty)
                                {
                                    objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.SelectedProfile;
                                    objButton.FirstOrDefault().AssignmentValue = objModel.SelectedProfile.Name;
                                }

                                switch (objMapping.ProfileNavigationGroup.ProfileNavigationAssignment)
                                {
                                    case ProfileNavigationAssignment.PreviousProfile:
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.PreviousProfile;
                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.PreviousProfile);
                                        break;

                                    case ProfileNavigationAssignment.NextProfile:
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.NextProfile;
                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.NextProfile);
                                        break;

                                    case ProfileNavigationAssignment.DefaultProfile:
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.DefaultProfile;
                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.DefaultProfile);
                                        break;

                                    case ProfileNavigationAssignment.CycleProfile:
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.CycleProfile;
                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.CycleProfile);
                                        break;

                                    case ProfileNavigationAssignment.ProfileChecklistReverse:
                                        objModel.SelectedProfileAction = InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse;
                                        objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse);
                                        break;
                                }
                                // Unlike the inter-device cases, this branch reads the lightpack
                                // from LightpacGroup and also sets SwitchLightpacsProfile. For a
                                // profile named Work and a lightpack named Blue, the text becomes
                                // "Work , Blue".
                                if (objMapping.LightpacGroup.Guid != Guid.Empty && objLightPacks.Where(ee => ee.Id == objMapping.LightpacGroup.Guid).Count() > 0)
                                {
                                    objModel.SwitchLightpacsProfile = true;
                                    objModel.SelectedLightPac = objLightPacks.Where(ee => ee.Id == objMapping.LightpacGroup.Guid).FirstOrDefault();
                                    objButton.FirstOrDefault().AssignmentValue = objButton.FirstOrDefault().AssignmentValue + " , " + objLightPacks.Where(ee => ee.Id == objMapping.LightpacGroup.Guid).FirstOrDefault().Name;
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;

                                #endregion ScreenButtonAssignment:Check IsDefult->ButtonAssignmentScreen:CheckMacros->MainMenu:ShortCut
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Brightness)
                            {
                                // The text is the enum name of the lighting assignment, not a
                                // localized label.
                                objButton.FirstOrDefault().AssignmentValue = objMapping.LightingGroup.LightingAssignment.ToString();
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "BRIGHTNESS";
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = new LightingBrightnessModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.BRIGHTNESS);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.LightPacks)
                            {
                                // The lightpack's stored name is shown. The SwitchLightingModel
                                // below gets no data from the mapping.
                                objButton.FirstOrDefault().AssignmentValue = objMapping.LightpacGroup.Name;

                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "SWITCH LIGHTING";
                                }
                                var objModel = new SwitchLightingModel();
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.SwitchLighting);

                            }
                            else if (objMapping.MappingGroup == MappingGroup.Macro)
                            {
                                // The macro is fetched through objMacroClient by the stored Id,
                                // and its Name becomes the text. Name is read directly, so the Id
                                // must resolve to a macro.
                                Macro objMacro = objMacroClient.Get(objMapping.MacroGroup.Id);
                                objButton.FirstOrDefault().AssignmentValue = objMacro.Name;
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "MACRO";
                                }
                                // RepeatCount is copied. The playback option is kept both as its
                                // numeric enum value in Id and as the string value of the matching
                                // PlayBackOptionsEnum member in Option.
                                var objModel = new MacrosConfigrationModel() { RepeatCount = objMapping.MacroGroup.RepeatCount };
                                objModel.SelectedPlybackOption.Id = (int)objMapping.MacroGroup.MacroPlaybackOption;
                                // An option with no case keeps the Id set above but leaves Option
                                // as constructed.
                                switch (objMapping.MacroGroup.MacroPlaybackOption)
                                {
                                    case MacroPlaybackOption.Default:
                                        objModel.SelectedPlybackOption.Option = UtilityFunctions.GetStringValue(PlayBackOptionsEnum.Default);
                                        break;

                                    case MacroPlaybackOption.Once:
                                        objModel.SelectedPlybackOption.Option = UtilityFunctions.GetStringValue(PlayBackOptionsEnum.Once);
                                        break;

                                    case MacroPlaybackOption.Repeat:
                                        objModel.SelectedPlybackOption.Option = UtilityFunctions.GetStringValue(PlayBackOptionsEnum.Repeat);
                                        break;

                                    case MacroPlaybackOption.While:
                                        objModel.SelectedPlybackOption.Option = UtilityFunctions.GetStringValue(PlayBackOptionsEnum.While);
                                        break;

                                    case MacroPlaybackOption.While_Pressed:
                                        objModel.SelectedPlybackOption.Option = UtilityFunctions.GetStringValue(PlayBackOptionsEnum.While_Pressed);
                                        break;
                                }
                                UtilityFunctions.ConvertDevice(ApplicationSetting.GetApplicationSettingInstance().CurrentDevice);
                                // Set only in this branch; every other mapping leaves the false
                                // given at the start.
                                objButton.FirstOrDefault().IsMacro = true;
                                // Replaces the flag set at the start. The button is invalid when
                                // the macro fails validation, and the mapping is checked only when
                                // the macro passes, so either failure marks it.
                                objButton.FirstOrDefault().IsInvalidForOBM = !UtilityFunctions.IsValid(objMacro);
                                if (!objButton.FirstOrDefault().IsInvalidForOBM)
                                {
                                    objButton.FirstOrDefault().IsInvalidForOBM = !UtilityFunctions.IsValid(objMapping);
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Macro);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Multimedia)
                            {
                                #region SetButtonvalue

                                // Each multimedia assignment maps to one localized label. Previous
                                // and PreviousTrack share the PreviousTrack label, and a value
                                // with no case keeps the previous text.
                                if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.Discord)
                                {

                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Discord);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.BrowserBack)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.BrowserBack);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.BrowserForward)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.BrowserForward);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.VolumeUp)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.VolumeUp);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.VolumeDown)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.VolumeDown);
                                }

                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.PlayPause)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.PlayPause);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.Next)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.NextTrack);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.Previous ||
                                    objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.PreviousTrack)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.PreviousTrack);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.Mute)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Mute);
                                }
                                else if (objMapping.MultimediaGroup.MultimediaAssignment == MultimediaAssignment.Stop)
                                {
                                    objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(MultimediaAssignmentType.Stop);
                                }
                                #endregion
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "MULTIMEDIA";
                                }

                                // The MultimediaModel is new and carries nothing from the mapping;
                                // only the label above reflects it. This text is not title-cased.
                                objButton.FirstOrDefault().ButtonAssignmentModel = new MultimediaModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Multimedia);
                            }

                            else if (objMapping.MappingGroup == MappingGroup.Keyboard)
                            {
                                // Keyboard mappings show a modifier prefix followed by the key
                                // name.
                                string strVirtualKey = string.Empty;
                                // With no KeyGroup the text stays empty, and the turbo settings at
                                // the end of this branch are left as they are.
                                if (objMapping.KeyGroup != null)
                                {
                                    // GetRzModifierName turns the modifier flags, cast to int,
                                    // into text. GetKeyName appends the name for the scan code and
                                    // receives whether the Imitate flag is set and the current
                                    // device's layout. The two parts are joined with no separator
                                    // added here.
                                    strVirtualKey = RzKeyConverter.GetRzModifierName((int)objMapping.KeyGroup.KeyAssignment.Modifier);
                                    strVirtualKey += _keyLib.GetKeyName(objMapping.KeyGroup.KeyAssignment.Scancode, objMapping.KeyGroup.KeyAssignment.Modifier.HasFlag(Modifier.Imitate), ApplicationSetting._instance.CurrentDevice.Layout);
                                }
                                objButton.FirstOrDefault().AssignmentValue = strVirtualKey;
                                // Receives the mapping, the built text and the button key. It runs
                                // after AssignmentValue is set and before the function selection
                                // and model are replaced.
                                _keyboardFunctionCommon.SetKeyboardFunctionAssignmentValue(objMapping, strVirtualKey, objButton.FirstOrDefault().ButtonKey);
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "KEYBOARD FUNCTION";
                                }


                                // A fresh KeyboardFunctionModel is stored. The key itself is kept
                                // only in the text built above and in the mapping.
                                objButton.FirstOrDefault().ButtonAssignmentModel = new KeyboardFunctionModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Keyboard);
                                if (objMapping.KeyGroup != null)
                                {
                                    objButton.FirstOrDefault().TurboModeKeyboard.IsEnabled = objMapping.KeyGroup.TurboMode.IsTurbo;
                                    objButton.FirstOrDefault().TurboModeKeyboard.TurboSpeed = objMapping.KeyGroup.TurboMode.KeysPerSecond;
                                }
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Disable)
                            {
                                // A custom Disable mapping gets the same label as the default case
                                // but a DisableModel. Besides HyperShift in dual mode, it is the
                                // only branch that sets IsDisabled.
                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetLocalizedValue(DisableAssignmentType.Disable);
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "DISABLE";
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = new DisableModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Disable);
                                objButton.FirstOrDefault().IsDisabled = true;
                            }
                            else if (objMapping.MappingGroup == MappingGroup.Launch)
                            {
                                // Launch mappings show either a file name or a URL. A non-empty
                                // Path wins over Url. With both empty, the text stays as it was
                                // and neither SelectedProgram nor SelectedWebsite is set.
                                LaunchProgramsModel objModel = new LaunchProgramsModel();
                                if (objMapping.LaunchGroup.Path != "")
                                {
                                    // The file name is the part after the last backslash. For
                                    // example, C:\Tools\app.exe gives app.exe, and a path with no
                                    // backslash is used whole.
                                    string objFileName = objMapping.LaunchGroup.Path.Split('\\')[objMapping.LaunchGroup.Path.Split('\\').Length - 1];
                                    objButton.FirstOrDefault().AssignmentValue = objFileName;
                                    objModel.SelectedProgram = true;
                                }
                                else if (objMapping.LaunchGroup.Url != "")
                                {
                                    objButton.FirstOrDefault().AssignmentValue = objMapping.LaunchGroup.Url;
                                    objModel.SelectedWebsite = true;
                                }
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    objAssignment.IsSelected = objAssignment.FunctionKey == "LAUNCH PROGRAM";
                                }
                                objButton.FirstOrDefault().ButtonAssignmentModel = objModel;
                                // Launch mappings are recorded with the Customized assignment
                                // type.
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Customized);
                            }
                            else if (objMapping.MappingGroup == MappingGroup.HyperShift)
                            {
                                #region SetButtonvalue

                                // The text is the string value of the Hypershift enum member, not
                                // a localized label.
                                objButton.FirstOrDefault().AssignmentValue = UtilityFunctions.GetStringValue(HyperShiftAssignmentType.Hypershift);

                                // Every entry except IXTELIN HYPERSHIFT is deselected and skipped.
                                // That entry is selected, and when the profile is in dual mode the
                                // button is also disabled.
                                foreach (var objAssignment in objButton.FirstOrDefault().FunctionList)
                                {
                                    if (objAssignment.FunctionKey != "IXTELIN HYPERSHIFT")
                                    {
                                        objAssignment.IsSelected = false;
                                        continue;
                                    }

                                    if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
                                    {
                                        objButton.FirstOrDefault().IsDisabled = true;
                                    }
                                    objAssignment.IsSelected = true;
                                }

                                // Disables the button in dual mode even when its FunctionList has
                                // no IXTELIN HYPERSHIFT entry.
                                if (objJamieChromaVM.GetJamieChroma.SelectedProfile.IsDualMode)
                                {
                                    objButton.FirstOrDefault().IsDisabled = true;
                                }

                                objButton.FirstOrDefault().ButtonAssignmentModel = new HypershiftModel();
                                objButton.FirstOrDefault().Assignment = UtilityFunctions.GetStringValue(AssignmentType.Hypershift);

                                #endregion
                            }

                            #endregion

                            // Every custom mapping whose group is not inValid marks the button as
                            // mapped, including groups that have no branch above.
                            if (objMapping.MappingGroup != MappingGroup.inValid)
                            {
                                objButton.FirstOrDefault().IsMapped = true;
                            }
                            // Ends the group loop for this mapping, so a custom mapping updates
                            // only the first group that holds its button. The default branch does
                            // not reach this break.
                            break;
                        }

                        #endregion
                    }
                }
            }

            // After all mappings are applied, the last selected button is matched again by
            // ButtonKey rather than by reference.
            if (lastSelectedButtonModel != null)
            {
                // There is no break, so every group holding that key gets a focused button, and
                // ButtonAssignmentFunctions ends up showing the FunctionList of the last such
                // group.
                foreach (var objButtonGroup in objJamieChromaVM.GetJamieChroma.SelectedProfile.GetSetButtonGroup)
                {
                    var obj = objButtonGroup.ButtonList.FirstOrDefault(e => e.ButtonKey == lastSelectedButtonModel.ButtonKey);

                    if (obj != null)
                    {
                        obj.IsFocused = true;
                        ButtonAssignmentFunctions.ItemsSource = obj.FunctionList;
                        // The selection is taken from the remembered model, so the function chosen
                        // before the reload replaces the one the mapping pass chose. When nothing
                        // is selected there, the pass's choice stays.
                        var objAssignmentFunction = lastSelectedButtonModel.FunctionList.FirstOrDefault(e => e.IsSelected == true);

                        if (objAssignmentFunction != null)
                        {
                            foreach (var objAssignment in obj.FunctionList)
                            {
                                // Matches by FunctionKey, so only entries with the remembered key
                                // stay selected.
                                objAssignment.IsSelected = objAssignment.FunctionKey == objAssignmentFunction.FunctionKey;
                            }
                        }
                    }
                }

            }
            // Called once with false, after every button has been updated.
            UpdateDisabledKeys(false);
        }

        #endregion
    }
}
