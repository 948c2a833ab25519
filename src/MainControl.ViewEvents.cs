/*
 * Code-behind event handlers for the main control that keep parts of the view in step with shared
 * state and window size. An error icon and its tooltip follow the count in
 * UtilityFunctions.OBMErrorsInfoList. Looping animations start and stop with their element's
 * visibility. The customize wrap panel switches between 650 and 1260 wide depending on window
 * width and which side panels the JamieChromaVM reports as visible. A textured background grid
 * shifts its margins as the scroll viewer moves, unless the isFromWheel flag was set before that
 * scroll event. A helper appends four zoom shortcuts, Ids 15 to 18, to a shortcut model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.ViewModel;
using Ixtelin.Synapse3.ButtonAssignment;
using System.Threading;
using System.Globalization;
using Ixtelin.Synapse3.Logging;
using Synapse3.Macros.Common.Utilities;
using Ixtelin.Synapse3.Model;
using System.Windows.Shell;
using System.Resources;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Ixtelin.Synapse3.DynamicTabMenuControl;

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : CommonNavigationalPropertiesInterface, IMacro
    {
        /// <summary>
        /// Chooses by the error count: zero hides the icon, one shows it with a tooltip naming the
        /// slot colour, and more than one shows a generic tooltip. When the icon is hidden, the
        /// tooltip content is left unchanged.
        /// </summary>
        public void UpdateOBMErrorTooltip()
        {
            if (UtilityFunctions.OBMErrorsInfoList.Count == 0)
            {
                customizeTabErrorIcon.Visibility = Visibility.Collapsed;
            }
            else if (UtilityFunctions.OBMErrorsInfoList.Count == 1)
            {
                customizeTabErrorIcon.Visibility = Visibility.Visible;
                string toolTipText = Application.Current.TryFindResource("customizeTabErrorIconTooltipText2").ToString();
                // The list holds exactly one entry here, so FirstOrDefault returns that slot and
                // its default value is never used.
                int errorSlot = UtilityFunctions.OBMErrorsInfoList.FirstOrDefault();

                // Slots 0 to 4 map to colour names, so slot 2 turns "SlotColor" into "Lime". Any
                // other slot leaves the "SlotColor" placeholder in the text.
                switch (errorSlot)
                {
                    case 0: toolTipText = toolTipText.Replace("SlotColor", "White"); break;
                    case 1: toolTipText = toolTipText.Replace("SlotColor", "Red"); break;
                    case 2: toolTipText = toolTipText.Replace("SlotColor", "Lime"); break;
                    case 3: toolTipText = toolTipText.Replace("SlotColor", "Blue"); break;
                    case 4: toolTipText = toolTipText.Replace("SlotColor", "Cyan"); break;
                }

                customizeTabErrorIconToolTip.Content = toolTipText;
            }
            else if (UtilityFunctions.OBMErrorsInfoList.Count > 1)
            {
                customizeTabErrorIcon.Visibility = Visibility.Visible;
                customizeTabErrorIconToolTip.Content = Application.Current.TryFindResource("customizeTabErrorIconTooltipText1").ToString();
            }
        }

        /// <summary>
        /// Marking the preview event handled stops the End key before the matching KeyDown is
        /// raised on the submenu and its children.
        /// </summary>
        private void tbPluginSubMenu_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.End)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The element's Tag holds the resource key of a BeginStoryboard.
        /// </summary>
        private void animationIxtelin_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is FrameworkElement animationIxtelin)
            {
                BeginStoryboard story = (BeginStoryboard)this.TryFindResource(animationIxtelin.Tag.ToString());
                if (story != null)
                {
                    if ((bool)e.NewValue)
                    {
                        // Passing true begins the storyboard as controllable, which the Stop call
                        // below needs in order to halt it on this element.
                        story.Storyboard.Begin(animationIxtelin, true);
                    }
                    else
                    {
                        story.Storyboard.Stop(animationIxtelin);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a PluginModel for the macro module: its name is the localized resource text in
        /// upper case, and its Type is the first key in pluginListDictionary whose value is 21, or
        /// the default if none matches. The model is then set as CurentPlugin on the view model of
        /// the window's MainTabMenu.
        /// </summary>
        private void configureMacros_Click(object sender, RoutedEventArgs e)
        {
            ((TabMenuVM)((TabMenu)Window.GetWindow(this).FindName("MainTabMenu")).DataContext).CurentPlugin = new PluginModel() { Name = Application.Current.TryFindResource(Constants.IXTELIN_MACRO_MODULE).ToString().ToUpper(), PluginCode = Constants.IXTELIN_MACRO_MODULE, Type = UtilityFunctions.pluginListDictionary.Where(p => p.Value == 21).Select(p => p.Key).FirstOrDefault() };
        }

        private void pnlButtonAssignments_KeyDown(object sender, KeyEventArgs e)
        {
            // If the website box of a LaunchProgram or the text box of a TextFunction has focus,
            // the method returns early. This leaves R unhandled so it can still be typed there.
            if (ButtonAssignmentContent?.Content?.GetType() == typeof(LaunchProgram))
            {
                if ((ButtonAssignmentContent.Content as LaunchProgram).IsWebsiteBoxFocused())
                {
                    return;
                }
            }
            else if (ButtonAssignmentContent?.Content?.GetType() == typeof(TextFunction))
            {
                if ((ButtonAssignmentContent.Content as TextFunction).IsTextBoxFocused())
                {
                    return;
                }
            }

            if (e.Key == Key.R)
            {
                e.Handled = true;
            }
        }

        private void MainPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Reserves 48 units (4 × 12) below the tab grid: a panel 800 high gives the grid a
            // height of 752.
            TabMainGrid.Height = MainPanel.ActualHeight - 4 * 12;
        }

        private void StackPanel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A left click anywhere in this panel ends profile-name editing, but only while that
            // edit has focus.
            if (custProfile.IsEditProfileInFocus())
            {
                custProfile.LostProfileEditFocus();
            }
        }

        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The 1280 threshold matches the scroll handler below: narrower windows give a
            // 650-wide panel, and wider ones give 1260.
            if (Application.Current.MainWindow.ActualWidth < 1280)
            {
                GrdCustomizeWrapPanel.Width = 650;
            }
            else if (Application.Current.MainWindow.ActualWidth >= 1280)
            {
                GrdCustomizeWrapPanel.Width = 1260;
            }
        }

        private void RzScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewerWindow = sender as ScrollViewer;
            // First pass: if either side panel is visible or the window is under 1280, the panel
            // is 650 wide with a visible horizontal scrollbar. Otherwise it is 1260 wide and the
            // scrollbar is hidden.
            if (((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible || ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible || Application.Current.MainWindow.ActualWidth < 1280)
            {
                GrdCustomizeWrapPanel.Width = 650;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else if (!((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible && !((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible && Application.Current.MainWindow.ActualWidth >= 1280)
            {
                GrdCustomizeWrapPanel.Width = 1260;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            // Second pass, which can override the first: each visible side panel takes its own
            // width from the window before the 1280 test. With both panels visible the test is
            // width minus 690, and these two branches cover both outcomes. So the later list-only
            // (230) and action-only (460) branches run only when at most one panel is visible.
            // Example: with only the list visible and a window 1600 wide, the first pass sets 650,
            // then 1600 − 230 = 1370 ≥ 1280 resets it to 1260 with the scrollbar hidden.
            if (((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible && ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible && ((Application.Current.MainWindow.ActualWidth - 690) >= 1280))
            {
                GrdCustomizeWrapPanel.Width = 1260;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else if (((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible && ((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible && ((Application.Current.MainWindow.ActualWidth - 690) < 1280))
            {
                GrdCustomizeWrapPanel.Width = 650;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Visible;
            }
            else if ((((JamieChromaVM)DataContext).GetJamieChroma.IsButtonListVisible && (Application.Current.MainWindow.ActualWidth - 230) >= 1280))
            {
                GrdCustomizeWrapPanel.Width = 1260;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            else if ((((JamieChromaVM)DataContext).GetJamieChroma.IsButtonActionVisible && (Application.Current.MainWindow.ActualWidth - 460) >= 1280))
            {
                GrdCustomizeWrapPanel.Width = 1260;
                scrollViewerWindow.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
            }
            if (!isFromWheel)
            {
                // Scrolling down by d lowers the top margin by d, but not below 0, and raises the
                // bottom margin by d. Scrolling up raises the top margin, capped at 70, and lowers
                // the bottom margin, but not below 100. Example: top 70 and bottom 100, scroll
                // down 30 → 40 and 130; then scroll up 50 → top min(90, 70) = 70, bottom 80, which
                // is clamped to 100.
                if (e.VerticalChange > 0)
                {
                    TextureGrid.Margin = new Thickness(TextureGrid.Margin.Left, (TextureGrid.Margin.Top - e.VerticalChange) < 0 ? 0 : (TextureGrid.Margin.Top - e.VerticalChange), TextureGrid.Margin.Right, TextureGrid.Margin.Bottom + e.VerticalChange);
                }
                else if (e.VerticalChange < 0)
                {
                    TextureGrid.Margin = new Thickness(TextureGrid.Margin.Left, (TextureGrid.Margin.Top - e.VerticalChange) < 70 ? (TextureGrid.Margin.Top - e.VerticalChange) : 70, TextureGrid.Margin.Right, (TextureGrid.Margin.Bottom + e.VerticalChange) < 100 ? 100 : TextureGrid.Margin.Bottom + e.VerticalChange);
                }
            }
            // Cleared after every event, so a set flag skips the margin update for one
            // ScrollChanged event only.
            isFromWheel = false;
        }


        /// <summary>
        /// Adds shortcuts with Ids 15 to 18. Their captions come from EnglishDictionary when the
        /// application culture setting is "en-US", and from OthersDictionary otherwise. First()
        /// throws if a key is missing from the chosen dictionary.
        /// </summary>
        private void AddMoreWindowsShortCut(WindowsShortcutsModel shortcutFunction)
        {
            if (ApplicationSetting.GetApplicationSettingInstance().CurrentCulture == "en-US")
            {
                // The value is lower-cased before ToTitleCase because ToTitleCase leaves words
                // that are entirely upper case unchanged. A value such as "ZOOM IN" becomes "zoom
                // in" and then "Zoom In", using the thread's current culture.
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().EnglishDictionary.Where(x => x.Key == "Windows_Zoom_In").First().Value.ToLower()), Id = 15, Key = "Windows_Zoom_In" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().EnglishDictionary.Where(x => x.Key == "Windows_Zoom_Out").First().Value.ToLower()), Id = 16, Key = "Windows_Zoom_Out" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().EnglishDictionary.Where(x => x.Key == "Office_Zoom_In").First().Value.ToLower()), Id = 17, Key = "Office_Zoom_In" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().EnglishDictionary.Where(x => x.Key == "Office_Zoom_Out").First().Value.ToLower()), Id = 18, Key = "Office_Zoom_Out" });
            }
            else
            {
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().OthersDictionary.Where(x => x.Key == "Windows_Zoom_In").First().Value.ToLower()), Id = 15, Key = "Windows_Zoom_In" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().OthersDictionary.Where(x => x.Key == "Windows_Zoom_Out").First().Value.ToLower()), Id = 16, Key = "Windows_Zoom_Out" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().OthersDictionary.Where(x => x.Key == "Office_Zoom_In").First().Value.ToLower()), Id = 17, Key = "Office_Zoom_In" });
                shortcutFunction.ShortcutsList.Add(new WindowsShortcut() { Shourtcut = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(ApplicationSetting.GetApplicationSettingInstance().OthersDictionary.Where(x => x.Key == "Office_Zoom_Out").First().Value.ToLower()), Id = 18, Key = "Office_Zoom_Out" });
            }
        }

    }

}
