/*
 * Drives the sub-menu tab strip and the button-remapping panels of the control. LoadButtonGroups
 * caches a layout-specific JSON button list read from beside the assembly. RefresButtonGroup turns
 * that text into the selected profile's button groups and, for Hypershift, disables the Hypershift
 * function and hides blocked keys. The tab-header mouse handlers share the isMouseDown and
 * isMouseUp flags, dim and highlight header labels, and ask through ShowSaveRemappedWindow whether
 * to keep unsaved remaps before a tab changes; a Cancel keeps the current tab. Clicking a button
 * in the list focuses it, binds its function list and builds a pipe-joined value string that
 * DisplayUI uses to show the current assignment.
 */
using Newtonsoft.Json;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Logging;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl, CommonNavigationalPropertiesInterface, Ixtelin.Synapse3.Common.IMacro
    {
        /// <summary>
        /// Caches the whole button list for the current device layout as text in btnGroupListJson;
        /// the file sits in the executing assembly's folder and its name ends with the layout, so a
        /// layout of "US" reads ButtonAssignmentList_JamieChroma_US.txt. A missing file makes the
        /// StreamReader constructor throw, and nothing here catches it.
        /// </summary>
        private void LoadButtonGroups()
        {
            string fileDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // The using block disposes the reader even when ReadToEnd throws.
            using (StreamReader sr = new StreamReader(fileDir + "/ButtonAssignmentList_JamieChroma_" + Ixtelin.Synapse3.Common.ApplicationSetting._instance.CurrentDevice.Layout + ".txt"))
            {
                btnGroupListJson = sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Rebuilds the selected profile's button groups from the cached JSON text, so each call
        /// starts from newly built objects that carry no edits from earlier calls. When
        /// btnGroupListJson is null, the groups already on the profile stay and the later steps
        /// work on them. Passing true also puts every button into its Hypershift form.
        /// </summary>
        private void RefresButtonGroup(bool isHyperShift)
        {
            if (btnGroupListJson != null)
            {
                objJamieChromaVM.SelectedProfile.GetSetButtonGroup = JsonConvert.DeserializeObject<ObservableCollection<Ixtelin.Synapse3.Model.ButtonGroup>>(btnGroupListJson);
            }

            // Functions are hidden by installed modules before the Hypershift pass below, so that
            // pass works on the already trimmed function lists.
            Ixtelin.Synapse3.ButtonAssignmentFunctionHelper.ButtonAssignmentFunctionHelper.HideFunctionBasedOnModulesInstalled(objJamieChromaVM.SelectedProfile.GetSetButtonGroup);

            if (isHyperShift == true)
            {
                // SelectMany flattens every group's ButtonList into one sequence, so each button
                // in every group is visited exactly once.
                objJamieChromaVM.SelectedProfile.GetSetButtonGroup.SelectMany(x => x.ButtonList).ToList().ForEach(buttonModel =>
                {
                    // Both sides are upper-cased, so the name match ignores case. FirstOrDefault
                    // yields null for a button with no Hypershift function, and only the first
                    // match is disabled.
                    Ixtelin.Synapse3.Model.AssignmentFunctions hsModel = buttonModel.FunctionList.Where(r => r.FunctionName.ToUpper().ToString() == Ixtelin.Synapse3.Common.UtilityFunctions.GetStringValue(Ixtelin.Synapse3.Common.HyperShiftAssignmentType.HYPERSHIFT).ToUpper()).FirstOrDefault();
                    if (hsModel != null)
                    {
                        hsModel.IsDisabled = true;
                    }

                    // Only buttons that are still visible are checked, so a button hidden earlier
                    // stays hidden. A visible button is hidden when its key appears in
                    // keyDisabledOnHypershift.
                    if (buttonModel.IsVisible == true)
                    {
                        buttonModel.IsVisible = !keyDisabledOnHypershift.Contains(buttonModel.ButtonKey);
                    }
                });
            }
        }

        /// <summary>
        /// Acts only on selection changes whose source is a TabControl, because SelectionChanged
        /// also bubbles up from child selectors such as list boxes. It also acts only while
        /// selectedTabIndexInitialized is false. With no header press pending, it records the move
        /// in plugin history. While a press is pending, it forces the sub-menu back to the index
        /// stored in the current navigation history entry. Any exception is logged with the device
        /// name and then swallowed.
        /// </summary>
        private void PluginMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (e.Source is System.Windows.Controls.TabControl && (!this.selectedTabIndexInitialized))
                {
                    if (!this.IsMouseDown)
                    {
                        this.UpdatePluginHistory();
                    }
                    else
                    {
                        e.Handled = false;
                        // FirstOrDefault returns null when no history entry is current; the
                        // resulting exception lands in the catch below.
                        tbPluginSubMenu.SelectedIndex = Ixtelin.Synapse3.Common.UserNavigationHistory.GetInstance().UserNavigation.Where(p => p.IsCurrent.Equals(true)).FirstOrDefault().SubMenuItemIndex;

                    }

                }
            }
            catch (Exception ex)
            {
                // The log entry puts the current device's name before the full exception text.
                Contract.Common.Device activeDevice = Ixtelin.Synapse3.Common.ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
                RzLogger.WriteLogs("Device Name: " + activeDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }

        /// <summary>
        /// Intercepts a click on a sub-menu header before the TabControl acts on it. It maps the
        /// clicked Label or RzTabItem to a tab, asks whether to save unsaved remaps, and, unless
        /// the user cancels, collapses the panels, resets margins and popups, and selects the
        /// target tab with its one-time loaders. The method is async void, so code after the await
        /// resumes later on the UI thread; the try block still covers that code.
        /// </summary>
        private async void PluginMenu_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string clickedSubSubMenu = string.Empty;

                if ((e.Source is System.Windows.Controls.Label) || (e.Source is Ixtelin.Synapse3.CommonResources.Common.RzTabItem))
                {
                    // Upper-casing with the invariant culture on both sides of the comparison
                    // below makes "Lighting" match "LIGHTING" under any UI culture. An RzTabItem
                    // whose Header is not a Label gives null from the as cast, and the Content
                    // access then throws into the catch.
                    if (e.Source is System.Windows.Controls.Label) clickedSubSubMenu = (e.Source as System.Windows.Controls.Label).Content.ToString().ToUpper(CultureInfo.InvariantCulture);
                    else if (e.Source is Ixtelin.Synapse3.CommonResources.Common.RzTabItem) clickedSubSubMenu = ((e.Source as Ixtelin.Synapse3.CommonResources.Common.RzTabItem).Header as System.Windows.Controls.Label).Content.ToString().ToUpper(CultureInfo.InvariantCulture);

                    int index = 0;
                    // After the loop, index points at the first tab whose header text equals the
                    // clicked text. A label that names no tab leaves the click to its own control.
                    for (index = 0; index < tbPluginSubMenu.Items.Count; index++)
                    {
                        // Every item must be an RzTabItem with a Label header, or the casts yield
                        // null and the loop throws.
                        if (string.Equals(((tbPluginSubMenu.Items[index] as Ixtelin.Synapse3.CommonResources.Common.RzTabItem).Header as System.Windows.Controls.Label).Content.ToString().ToUpper(CultureInfo.InvariantCulture), clickedSubSubMenu))
                        {
                            break;
                        }
                    }
                    if (index == tbPluginSubMenu.Items.Count)
                        return;

                    // sti is the tab the click resolved to; the rest of the method switches to it.
                    TabItem sti = tbPluginSubMenu.Items[index] as TabItem;

                    //If the selected tab is the same as the current tab, return itself
                    if (sti == tbPluginSubMenu.SelectedItem as TabItem)
                        return;

                    string messageBoxResult = string.Empty;

				    // Tab switching runs only while selectedTabIndexInitialized is false;
				    // otherwise the click passes on untouched.
				    if (!this.selectedTabIndexInitialized)
                    {
                        // The prompt appears only when both the edited and the original assignment
                        // models exist, the change did not come through the remap flow
                        // (IsFromRemap), and Compare reports a difference.
                        if (this.oldButtonActionBaseModel != null && this.GetSetObjIBaseModel != null && !IsFromRemap && !this.GetSetObjIBaseModel.Compare(this.oldButtonActionBaseModel))
                        {
                            messageBoxResult = ShowSaveRemappedWindow();
                            // Cancel sets isCancelRemap and marks the event handled, so the
                            // TabControl never receives the press and the current tab stays
                            // selected.
                            if (messageBoxResult == "Cancel")
                            {
                                this.isCancelRemap = true;
                                e.Handled = true;
                                return;
                            }
                        }
                        // IsFromRemap is cleared on every pass that gets this far, so one remap
                        // exempts at most one click from the prompt.
                        IsFromRemap = false;
                     

                        // While a header press is marked in IsMouseDown, the switch is skipped and
                        // the selection is reset from navigation history instead (the else
                        // branch).
                        if (!this.IsMouseDown)
                        {

                            // The first tab's style is reset as well when IsMouseUp is still
                            // false.
                            if (!this.IsMouseUp)
                            {
                                updateTabStyle(tbPluginSubMenu.Items[0] as TabItem, false);
                            }

                            updateTabStyle(sti, false);

                            // Setting isMouseUp stops the first-tab restyle from running again on
                            // later clicks until the flag is cleared.
                            this.isMouseUp = true;

                            // Page Animation
                            if (((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible)
                            {
                                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible = false;
                                // Each open panel is marked hidden in the view model before
                                // ShowHideButtonMapping runs, because the call receives both
                                // visibility flags and must see the new value.
                                Ixtelin.Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(pnlButtonListing, false, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, null, 227);
                            }
                            if (((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible)
                            {
                                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible = false;
                                Ixtelin.Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(pnlButtonAssignments, false, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, null, 227);
                            }

                            // A visible Hypershift popup is hidden together with its animation,
                            // and IsHypershiftFirstLoad is cleared and written through
                            // UpdateSetting.
                            if (popUpIxtelinHypershift.Visibility == Visibility.Visible)
                            {
                                popUpIxtelinHypershift.Visibility = Visibility.Hidden;
                                animationIxtelinHypershift.Visibility = Visibility.Hidden;
                                Ixtelin.Synapse3.Common.ApplicationSetting.GetApplicationSettingInstance().IsHypershiftFirstLoad = false;
                                Ixtelin.Synapse3.Common.UtilityFunctions.UpdateSetting();
                            }

                            // GetWindow returns null while the control is not hosted in a window,
                            // so the application's main window is used instead.
                            Window objMainWindow = Window.GetWindow(this);
                            if (objMainWindow == null)
                            {
                                objMainWindow = Application.Current.MainWindow;
                            }

                            // The cast throws when no element named pluginContent is found; the
                            // catch logs it. The zero margin set here stays for every tab except
                            // Lighting.
                            ContentControl pluginContent = (ContentControl)(objMainWindow.FindName("pluginContent"));
                            Thickness margin = new Thickness(0, 0, 0, 0);
                            pluginContent.Margin = margin;

                            // Close OBM menu
                            CloseOBMPanel();

                            // After DontSave, focus is cleared on every button, so no button stays
                            // highlighted from the discarded edit.
                            if (messageBoxResult == "DontSave")
                            {
                                if (this.objJamieChromaVM?.SelectedProfile?.GetSetButtonGroup != null)
                                {
                                    foreach (Synapse3.Model.ButtonGroup objButtonGroup in objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                                    {
                                        objButtonGroup.ButtonList.ToList().ForEach(c => { c.IsFocused = false; });
                                    }
                                }
                            }
                            // Only the Customize and Lighting names have cases. Any other tab gets
                            // no explicit selection here, and because the event is not handled,
                            // the TabControl's own click handling still applies.
                            switch (sti.Name)
                            {
                                case "tabCustomize":
                                    tbPluginSubMenu.SelectedItem = tabCustomize;
                                    // bCustomizeTab gates the keyswitch, polling-rate and
                                    // profile-change loading, which then runs once until something
                                    // sets the flag to true again.
                                    if (this.bCustomizeTab == true)
                                    {
                                        this.objJamieChromaVM.LoadKeyswitchOptimization();
                                        // Awaiting the DispatcherOperation returns to the message
                                        // loop until the queued work has run, so bCustomizeTab is
                                        // cleared only after that work.
                                        await Dispatcher.BeginInvoke(new Action(() =>
                                        {
                                            this.PollingControl.LoadPollingRateList();
                                            CustomizeScreenActionOnProfileChanged(sender);
                                        }));
                                        this.bCustomizeTab = false;
                                    }
                                    break;

                                case "tabLighting":
                                    tbPluginSubMenu.SelectedItem = tabLighting;
                                    // Dropping lastSelectedButtonModel means no button carries
                                    // over as selected when the user returns from Lighting.
                                    lastSelectedButtonModel = null;
									
									// bLightingTab gates the OnLoad calls of the brightness,
									// lighting and effects controls in the same one-shot way as
									// bCustomizeTab.
									if (this.bLightingTab == true)
                                    {
                                        BrightnessControl.OnLoad();
                                        LightingControl.OnLoad();
                                        LightingEffects.OnLoad();

                                        this.bLightingTab = false;
                                    }

                                    // Closing button mapping
                                    margin.Bottom = 25;

                                    // Removing the handler before adding it keeps exactly one
                                    // ReloadProfiles subscription, however often the Lighting tab
                                    // is opened.
                                    profileDropdownLighting.ReloadProfiles -= this.ReloadProfiles;
                                    profileDropdownLighting.ReloadProfiles += this.ReloadProfiles;

                                    // Thickness is a value type, so the Bottom of 25 set above
                                    // reaches pluginContent only through this second assignment.
                                    pluginContent.Margin = margin;
                                    break;
                            }

                            // The bottom product cover's margin is reset for any tab other than
                            // Customize. Customize instead repositions the product name from the
                            // current list and action panel flags.
                            if (sti.Name != "tabCustomize")
                            {
                                Grid bottomProductCover = Ixtelin.Synapse3.Common.UtilityFunctions.FindElementByName<Grid>(System.Windows.Application.Current.MainWindow, "bottomProductCover");
                                bottomProductCover.Margin = new Thickness(0, 0, 0, 0);
                            }
                            else if (sti.Name == "tabCustomize")
                            {
                                Ixtelin.Synapse3.Common.UtilityFunctions.UpdateProductNamePosition(((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible);
                            }

                        }
                        else
                        {
                            // This is the same history-based reset as in
                            // PluginMenu_SelectionChanged; a null current entry throws into the
                            // catch.
                            e.Handled = false;
                            tbPluginSubMenu.SelectedIndex = Ixtelin.Synapse3.Common.UserNavigationHistory.GetInstance().UserNavigation.Where(p => p.IsCurrent.Equals(true)).FirstOrDefault().SubMenuItemIndex;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Contract.Common.Device activeDevice = Ixtelin.Synapse3.Common.ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
                RzLogger.WriteLogs("Device Name: " + activeDevice.Name + Environment.NewLine + "Exception: " + Environment.NewLine + ex.ToString());
            }
        }

        /// <summary>
        /// Completes a press begun in TabItem_MouseLeftButtonDown and does nothing unless
        /// isMouseDown is set. With changed assignment values, it shows the save prompt: Cancel
        /// clears both press flags and selects the first tab, while any other answer leaves
        /// isMouseDown set. Without changes, a TabItem sender has its header label restored,
        /// restyled and selected; a Label sender only gets its opacity back.
        /// </summary>
        private void TabItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isMouseDown)
            {
                if (Ixtelin.Synapse3.ButtonAssignmentFunctionHelper.ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel))
                {
                    if (ShowSaveRemappedWindow() == "Cancel")
                    {
                        isMouseDown = false;
                        isMouseUp = true;
                        (tbPluginSubMenu.Items[0] as TabItem).IsSelected = true;
                    }
                    e.Handled = false;
                }
                else
                {
                    if (sender is TabItem)
                    {
                        isMouseDown = false;
                        isMouseUp = true;

                        // Find out the last selected subsubmenu
                        TabItem tabItem = (TabItem)sender;
                        // The header must be a Label; any other header type throws
                        // InvalidCastException here.
                        Label label = (Label)(tabItem.Header);
                        label.Opacity = 1;

                        updateTabStyle(tabItem, false);

                        (sender as TabItem).IsSelected = true;
                        tbPluginSubMenu.SelectedItem = (TabItem)sender;
                    }
                    else if (sender is Label)
                    {
                        (sender as Label).Opacity = 1;
                    }

                }
            }
        }

        /// <summary>
        /// Marks a header press for the other handlers and dims the pressed header to half opacity
        /// unless it belongs to the selected tab. The sender must be a Label and a tab must be
        /// selected, or the casts throw. FindName resolves the label's Name within
        /// tbPluginSubMenu's namescope; no match leaves everything as it is.
        /// </summary>
        private void TabItem_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = true;

            Label selectedLabel = (Label)((tbPluginSubMenu.SelectedItem as TabItem).Header);
            // Get which Tab item is mouse clicked
            Label clickedLabel = (Label)sender;

            // Labels are compared by Name, so pressing the selected tab's own header never dims
            // it.
            if (clickedLabel.Name.ToString() != selectedLabel.Name.ToString())
            {
                Control ctrl = (Control)(tbPluginSubMenu.FindName(clickedLabel.Name.ToString()));

                if (ctrl != null)
                {
                    ctrl.Opacity = 0.5;
                }
            }
        }

        /// <summary>
        /// Highlights a hovered header in opaque white. Unlike the other handlers, it looks the
        /// element up by the label's displayed Content rather than its Name, so nothing changes
        /// when no element in the namescope carries that text as its name.
        /// </summary>
        private void TabItem_MouseEnter(object sender, MouseEventArgs e)
        {
            Label label = (Label)(sender);

            Control ctrl = (Control)(tbPluginSubMenu.FindName(label.Content.ToString()));

            if (ctrl != null)
            {
                ctrl.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }
        }

        /// <summary>
        /// Undoes both the hover highlight and a press dim on headers other than the selected one,
        /// restoring a translucent white foreground in WPF's #AARRGGBB form and full opacity. The
        /// selected tab keeps its current look.
        /// </summary>
        private void TabItem_MouseLeave(object sender, MouseEventArgs e)
        {

            // Find out wihch tab item is selected
            Label selectedLabel = (Label)((tbPluginSubMenu.SelectedItem as TabItem).Header);

            // Get which Tab item is mouse clicked
            Label hoveredLabel = (Label)sender;

            // The selected header is skipped, so its active styling is not overwritten on leave.
            if (hoveredLabel.Name.ToString() != selectedLabel.Name.ToString())
            {
                Control ctrl = (Control)(tbPluginSubMenu.FindName(hoveredLabel.Name.ToString()));

                if (ctrl != null)
                {
                    ctrl.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4CFFFFFF"));
                    ctrl.Opacity = 1;
                }
            }

        }
       
        /// <summary>
        /// Toggles the button list panel. The view model flag is flipped first, because
        /// ShowHideButtonMapping receives both panel flags and must see the new state.
        /// </summary>
        private void btnLeftMenuShow_Click(object sender, RoutedEventArgs e)
        {
            if (!((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible)
            {
                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible = true;
                Ixtelin.Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(this.pnlButtonListing, true, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, null, 227);

            }
            else
            {
                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible = false;
                Ixtelin.Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(this.pnlButtonListing, false, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, null, 227);
            }
        }

        /// <summary>
        /// Selects a button from the list for remapping. With unsaved changes on the current
        /// button, it only shows the save prompt and returns, so the clicked button is not taken up
        /// whatever the answer. Otherwise it records the button key, gives that button sole focus,
        /// binds its functions, marks the current function, opens the assignment panel, and hands
        /// DisplayUI a value string built from the button's assignment model.
        /// </summary>
        private void listBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Check if current selected button has any changes
            if (Ixtelin.Synapse3.ButtonAssignmentFunctionHelper.ButtonAssignmentFunctionHelper.IsButtonAssignmentValueChanged(getSetObjIBaseModel, oldButtonActionBaseModel))
            {
                ShowSaveRemappedWindow();
                return;
            }

            // Reset the ButtonAssignmentFunction selected item
            ButtonAssignmentFunctions.SelectedItem = null;

            // The sender's DataContext is cast directly, so any type other than ButtonModel
            // throws.
            Ixtelin.Synapse3.Model.ButtonModel buttonModel = (Ixtelin.Synapse3.Model.ButtonModel)((ListBoxItem)sender).DataContext;

            if (buttonModel != null)
            {
                Ixtelin.Synapse3.Common.ApplicationSetting._instance.ButtonAction = buttonModel.ButtonKey;

                // Clearing IsFocused on every button in every group leaves the clicked button as
                // the only focused one.
                foreach (Synapse3.Model.ButtonGroup objButtonGroup in this.objJamieChromaVM.SelectedProfile.GetSetButtonGroup)
                    objButtonGroup.ButtonList.ToList().ForEach(c => { c.IsFocused = false; });

                buttonModel.IsFocused = true;
                lastSelectedButtonModel = buttonModel;

                // Fired the AssignmentBinding to update the title and background image of topview panel
                try
                {
                    // Exceptions from AssignmentBinding are discarded, so a failure there does not
                    // stop the panel from being populated.
                    m_jamieChromaCustomizeViewControl.AssignmentBinding();
                }
                catch (Exception) { }
                // Show topview
                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.SelectedProfile.IsTopViewActive = true;

                // Remove all selected functions before binding it again
                ButtonAssignmentFunctions.ItemsSource = buttonModel.FunctionList;

                // Requirement: Keyboard default returns the first function basaaed on currently supported functions
                string keyboardCurrentAssignemntFuncton = "";
                // A keyboard assignment pre-selects the function named by the Function_DEFAULT
                // resource. Any other assignment pre-selects the function whose name equals
                // Assignment itself. The keyboard test compares against an upper-cased resource
                // value, so it matches only an upper-case Assignment.
                if (buttonModel.Assignment == Application.Current.TryFindResource("assignmentTypeKeyboard").ToString().ToUpper())
                {
                    keyboardCurrentAssignemntFuncton = Application.Current.TryFindResource("Function_DEFAULT").ToString().ToUpper();
                }
                else
                {
                    keyboardCurrentAssignemntFuncton = buttonModel.Assignment;
                }
                // Functions whose name equals the target exactly (case-sensitive) get IsSelected;
                // all others are cleared, so no stale selection survives from an earlier button.
                foreach (Ixtelin.Synapse3.Model.AssignmentFunctions fnc in buttonModel.FunctionList)
                {
                    if (fnc.FunctionName == keyboardCurrentAssignemntFuncton)
                    {
                        fnc.IsSelected = true;
                    }
                    else
                    {
                        fnc.IsSelected = false;
                    }
                }
            }

            // The assignment panel is opened only when it is hidden, so a repeated click does not
            // replay the show animation.
            if (!((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible)
            {
                ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible = true;

                Ixtelin.Synapse3.Common.UtilityFunctions.ShowHideButtonMapping(this.pnlButtonAssignments, true, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonListVisible, ((Ixtelin.Synapse3.ViewModel.JamieChromaVM)this.DataContext).GetJamieChroma.IsButtonActionVisible, null, 227);

            }

            if (buttonModel.ButtonAssignmentModel != null)
            {     
				// The on-the-fly control shows only for a sensitivity model whose value equals the
				// localized ON_THE_FLY text exactly; the preset test below ignores case.
				if ((buttonModel.ButtonAssignmentModel).GetType() == typeof(Ixtelin.Synapse3.Model.SensitivityModel) && buttonModel.AssignmentValue == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.SensitivityAssignmentType.ON_THE_FLY))
                {
                    onthefly.Visibility = Visibility.Visible;
                }
                else
                {
                    onthefly.Visibility = Visibility.Collapsed;
                }

                // A preset sensitivity sends value, XY flag, X and Y joined by "|". For example,
                // "Preset" with XY enabled, X 800 and Y 1200 gives "Preset|True|800|1200", since
                // bool formats as True or False.
                if ((buttonModel.ButtonAssignmentModel).GetType() == typeof(Ixtelin.Synapse3.Model.SensitivityModel) && buttonModel.AssignmentValue.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.SensitivityAssignmentType.PRESET).ToUpper())
                {
                    string assignmentValue = buttonModel.AssignmentValue;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.SensitivityModel)buttonModel.ButtonAssignmentModel).Stage.IsXYSensitivityEnabled;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.SensitivityModel)buttonModel.ButtonAssignmentModel).Stage.XValue;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.SensitivityModel)buttonModel.ButtonAssignmentModel).Stage.YValue;

                    DisplayUI(buttonModel.Assignment, assignmentValue);
                }
                else if ((buttonModel.ButtonAssignmentModel).GetType() == typeof(Ixtelin.Synapse3.Model.MacrosConfigrationModel))
                {
                    // A macro sends the value, playback option Id, playback Option and
                    // RepeatCount. For example, value "M1", Id 2, Option "A" and count 3 give
                    // "M1|2|A|3".
                    string assignmentValue = buttonModel.AssignmentValue;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.MacrosConfigrationModel)buttonModel.ButtonAssignmentModel).SelectedPlybackOption.Id;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.MacrosConfigrationModel)buttonModel.ButtonAssignmentModel).SelectedPlybackOption.Option;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.MacrosConfigrationModel)buttonModel.ButtonAssignmentModel).RepeatCount;

                    DisplayUI(buttonModel.Assignment, assignmentValue);
                }
                else if ((buttonModel.ButtonAssignmentModel).GetType() == typeof(Ixtelin.Synapse3.Model.SwitchProfileModel))
                {
                    // A profile-switch model's string is built entirely by SwitchProfileHelper.
                    String assignmentValue = Ixtelin.Synapse3.SwitchProfile.SwitchProfileHelper.GetAssignmentFromSwitchProfileButtonModel(buttonModel);
                    DisplayUI(buttonModel.Assignment, assignmentValue);
                }
                else if ((buttonModel.ButtonAssignmentModel).GetType() == typeof(Ixtelin.Synapse3.Model.InterdeviceModel))
                {
                    // An inter-device assignment starts with the target device's Product_ID,
                    // Edition_ID and selected option. Option-specific fields are then appended
                    // after matching the option against resource strings exactly.
                    string assignmentValue = ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedDevice.Device.Product_ID.ToString(); ;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedDevice.Device.Edition_ID.ToString(); ;
                    assignmentValue += "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedOption.Option;

                    if (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SENSITIVITY").ToString())
                    {
                        // The sensitivity option adds the button's value, plus XY flag, X and Y
                        // for a preset, giving Product_ID|Edition_ID|option|value|xy|x|y.
                        assignmentValue += "|" + buttonModel.AssignmentValue;
                        if (buttonModel.AssignmentValue.ToUpper() == Ixtelin.Synapse3.Common.UtilityFunctions.GetLocalizedValue(Ixtelin.Synapse3.Common.SensitivityAssignmentType.PRESET).ToUpper())
                        {
                            assignmentValue += "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.IsXYSensitivityEnabled;
                            assignmentValue += "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.XValue;
                            assignmentValue += "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).ObjSensitivityModel.Stage.YValue;
                        }
                    }
                    else if (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHKEYMAP").ToString())
                    {
                        // Only the listed SelectedProfileAction values append anything; any other
                        // value leaves the string at device and option.
                        switch (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedProfileAction)
                        {
                            // The next, previous, cycle and fixed keymap slots all send the
                            // KEYMAPNAVIGATION tag followed by the button's assignment value.
                            case InterDevice_ProfileNavigationAssignment.SwitchKeyMap_Next:
                            case InterDevice_ProfileNavigationAssignment.SwitchKeyMap_Previous:
                            case InterDevice_ProfileNavigationAssignment.SwitchKeyMap_Profile1:
                            case InterDevice_ProfileNavigationAssignment.SwitchKeyMap_Profile2:
                            case InterDevice_ProfileNavigationAssignment.KeyMapChecklist:
                            case InterDevice_ProfileNavigationAssignment.KeyMapChecklistReverse:
                                assignmentValue += "|" + "KEYMAPNAVIGATION" + "|" + buttonModel.AssignmentValue;
                                break;

                            case InterDevice_ProfileNavigationAssignment.SwitchKeyMap_ExactKeyMap:
                                // An exact keymap appends SWITCHKEYMAP and the keymap profile Id.
                                // The selected lighting pac's Guid goes last only when a pac is
                                // set and its Guid is not Guid.Empty.
                                if (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac != null && ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                {
                                    assignmentValue += "|" + "SWITCHKEYMAP" + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                }
                                else
                                {
                                    assignmentValue += "|" + "SWITCHKEYMAP" + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedKeyMappingProfile.Id;
                                }
                                break;
                        }
                    }
                    else if(((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedOption.Option == Application.Current.TryFindResource("INTERDEVICE_OPTION_SWITCHPROFILE").ToString())
                    {
                        // This mirrors the keymap switch for profile actions, using the
                        // PROFILENAVIGATION and SWITCHPROFILE tags.
                        switch (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedProfileAction)
                        {
                            // The next, previous, cycle and fixed profile slots all send the
                            // PROFILENAVIGATION tag followed by the button's assignment value.
                            case InterDevice_ProfileNavigationAssignment.Profile_Next:
                            case InterDevice_ProfileNavigationAssignment.Profile_Previous:
                            case InterDevice_ProfileNavigationAssignment.Profile_1:
                            case InterDevice_ProfileNavigationAssignment.Profile_2:
                            case InterDevice_ProfileNavigationAssignment.ProfileChecklist:
                            case InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse:
                                assignmentValue += "|" + "PROFILENAVIGATION" + "|" + buttonModel.AssignmentValue;
                                break;

                            case InterDevice_ProfileNavigationAssignment.Profile_Custom:
                                // A custom profile appends SelectedProfile.ProfileId, followed by
                                // the lighting pac Guid under the same condition as the exact
                                // keymap case.
                                if (((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac != null && ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac.Guid != Guid.Empty)
                                {
                                    assignmentValue += "|" + "SWITCHPROFILE" + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedProfile.ProfileId + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedLightPac.Guid;
                                }
                                else
                                {
                                    assignmentValue += "|" + "SWITCHPROFILE" + "|" + ((Ixtelin.Synapse3.Model.InterdeviceModel)buttonModel.ButtonAssignmentModel).SelectedProfile.ProfileId;
                                }

                                break;
                        }
                    }

                    // Every inter-device path reaches DisplayUI with the string built above.
                    DisplayUI(buttonModel.Assignment, assignmentValue);
                }
				else
				{
					// Other assignment model types pass the raw AssignmentValue without extra
					// fields.
					DisplayUI(buttonModel.Assignment, buttonModel.AssignmentValue);                        
				}
            }
            else
            {
              // A button with no assignment model also shows its raw AssignmentValue.
              DisplayUI(buttonModel.Assignment, buttonModel.AssignmentValue);                    
            }

        }

    }

}
