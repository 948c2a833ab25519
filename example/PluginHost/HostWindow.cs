// The example host: its main window, holding the elements the plug-in looks up in it and the
// plug-in's content.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.DynamicTabMenuControl;
using Ixtelin.JamieChroma.UI;

namespace PluginHost
{
    /// <summary>
    /// The host's main window: the tab menu, the profile bar, the plug-in's content, the product
    /// cover and the overlay. It starts the plug-in when it opens and, once the plug-in lets it close,
    /// stops it when it closes.
    /// </summary>
    public class HostWindow : Window
    {
        private readonly JamieChroma _plugin;
        private readonly ContentControl _pluginContent;

        public HostWindow()
        {
            Title = "Plug-in host";
            Width = 1280;
            Height = 800;
            NameScope.SetNameScope(this, new NameScope());

            var tabMenu = Named(new TabMenu(), "MainTabMenu");
            var profileBar = new StackPanel { Orientation = Orientation.Horizontal };
            profileBar.Children.Add(Named(new ComboBox { Width = 200, Visibility = Visibility.Collapsed }, "cmbProfile"));
            profileBar.Children.Add(Named(new TextBox { Width = 200, Visibility = Visibility.Collapsed }, "txtEditProfile"));
            _pluginContent = Named(new ContentControl(), "pluginContent");

            var dock = new DockPanel();
            DockPanel.SetDock(tabMenu, Dock.Top);
            DockPanel.SetDock(profileBar, Dock.Top);
            dock.Children.Add(tabMenu);
            dock.Children.Add(profileBar);
            dock.Children.Add(_pluginContent);

            var root = new Grid();
            root.Children.Add(dock);
            root.Children.Add(Named(new Grid { Height = 40, VerticalAlignment = VerticalAlignment.Bottom, IsHitTestVisible = false }, "bottomProductCover"));
            root.Children.Add(Named(new Border { Visibility = Visibility.Collapsed, Opacity = 0.5, Background = System.Windows.Media.Brushes.Black }, "profilesOverlayBorder"));
            Content = root;

            // The host's menu lists the plug-in (entry 2: the device's customize screen).
            var pluginModel = new PluginModel { Name = "Customize", PluginCode = "JamieChroma", Type = "JamieChroma" };
            UtilityFunctions.pluginListDictionary[pluginModel.Type] = 2;
            _plugin = new JamieChroma { GetSetPluginModel = pluginModel };
            // The plug-in looks its elements up in the window's visual tree, which exists once the
            // window is loaded.
            Loaded += new RoutedEventHandler(HostWindow_Loaded);
        }

        /// <summary>
        /// Starts the plug-in and shows its content once the window is loaded.
        /// </summary>
        private void HostWindow_Loaded(object sender, RoutedEventArgs e)
        {
            _plugin.OnPluginStart();
            _pluginContent.Content = _plugin.GetUiContent();
            _plugin.GetCustomizeView();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (e.Cancel || _pluginContent.Content == null)
            {
                return;
            }
            // The plug-in's close callback answers true when the user cancels its save prompt:
            // the window then stays open.
            if (UtilityFunctions.InvokeCurrentPluginCallBack(CallBackType.RaichuCloseRequest, null))
            {
                e.Cancel = true;
                return;
            }
            // The plug-in is stopped and its content taken out while the application still runs, so that the
            // content gets its Unloaded event (none is raised once shutdown has begun); the window closes after.
            e.Cancel = true;
            _plugin.OnPluginStop();
            _pluginContent.Content = null;
            Dispatcher.BeginInvoke(new Action(Close), DispatcherPriority.Background);
        }

        /// <summary>
        /// Names the element and registers it in the window's name scope.
        /// </summary>
        private T Named<T>(T element, string name) where T : FrameworkElement
        {
            element.Name = name;
            RegisterName(name, element);
            return element;
        }
    }
}
