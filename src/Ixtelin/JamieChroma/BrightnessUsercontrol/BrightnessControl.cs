using Contract.Common;
using Ixtelin.JamieT2V2ViewModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Ixtelin.JamieChroma.BrightnessUsercontrol
{
    /// <summary>
    /// The brightness part of the Lighting tab. Its DataContext is the shown profile's
    /// brightness model: a slider shows and sets the profile's brightness (0 to 100 percent),
    /// which the device service keeps per profile. It also shows the device and profile it works
    /// on and a busy bar while the model's IsAnimation is set.
    /// </summary>
    public class BrightnessControl : UserControl
    {
        #region Member Variable

        private readonly TextBlock _DeviceName = new TextBlock();
        private readonly TextBlock _ProfileName = new TextBlock();
        private readonly Slider _BrightnessSlider = new Slider { Minimum = 0, Maximum = 100, TickFrequency = 1, IsSnapToTickEnabled = true };
        private DeviceInfo _Device;
        private JamieChromaBrightness _LoadedBrightness;

        #endregion Member Variable

        /// <summary>
        /// Builds the control's content.
        /// </summary>
        public BrightnessControl()
        {
            ProgressBar busyBar = new ProgressBar { IsIndeterminate = true, Height = 4 };
            busyBar.SetBinding(VisibilityProperty, new Binding("IsAnimation") { Converter = new BooleanToVisibilityConverter(), FallbackValue = Visibility.Collapsed });

            _BrightnessSlider.SetBinding(RangeBase.ValueProperty, new Binding("Brightness") { Mode = BindingMode.TwoWay });
            _BrightnessSlider.ValueChanged += BrightnessSlider_ValueChanged;
            TextBlock brightnessValue = new TextBlock { Width = 40, TextAlignment = TextAlignment.Right };
            brightnessValue.SetBinding(TextBlock.TextProperty, new Binding("Brightness") { StringFormat = "{0} %" });
            DockPanel brightnessRow = new DockPanel();
            DockPanel.SetDock(brightnessValue, Dock.Right);
            brightnessRow.Children.Add(brightnessValue);
            brightnessRow.Children.Add(_BrightnessSlider);

            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "Brightness", FontWeight = FontWeights.Bold });
            panel.Children.Add(_DeviceName);
            panel.Children.Add(_ProfileName);
            panel.Children.Add(brightnessRow);
            panel.Children.Add(busyBar);
            Content = panel;
        }

        /// <summary>
        /// The profile whose brightness is shown.
        /// </summary>
        public Profile GetSetProfile { get; set; }

        /// <summary>
        /// Shows the device and the panel's selected profile (the panel may have switched
        /// profiles since GetSetProfile was set) when the Lighting tab is shown: the profile's
        /// brightness model becomes the DataContext, holding the brightness the device service
        /// keeps for the profile. Without a selected profile, the host's active profile is named.
        /// </summary>
        public void OnLoad()
        {
            _LoadedBrightness = null;
            JamieChromaProfile profile = UIHelper.Instance.GetSelectedProfile(Common.Common.pCommonNavigationInterface);
            GetSetProfile = profile?.DeviceProfile ?? ApplicationSetting.GetApplicationSettingInstance().ActiveProfile ?? GetSetProfile;
            _DeviceName.Text = _Device == null ? string.Empty : _Device.Name;
            _ProfileName.Text = GetSetProfile == null ? string.Empty : GetSetProfile.Name;
            if (profile?.DeviceProfile == null)
            {
                return;
            }
            using (ProfileControllerClient client = new ProfileControllerClient())
            {
                profile.GetBrightness.Brightness = client.GetBrightness(GetSetProfile);
            }
            DataContext = profile.GetBrightness;
            _LoadedBrightness = profile.GetBrightness;
        }

        /// <summary>
        /// Takes the device to work on and shows it; the loading is then over, so the brightness
        /// model's busy animation stops. Called from a worker thread: the view is updated through
        /// the Dispatcher.
        /// </summary>
        public void SetAndLoadDevice(DeviceInfo device)
        {
            Dispatcher.Invoke(() =>
            {
                _Device = device;
                OnLoad();
                JamieChromaBrightness brightness = DataContext as JamieChromaBrightness;
                if (brightness != null)
                {
                    brightness.IsAnimation = false;
                }
            });
        }

        /// <summary>
        /// Releases the device, the profile and the brightness model (the panel is unloaded).
        /// </summary>
        public void Unload()
        {
            _LoadedBrightness = null;
            _Device = null;
            GetSetProfile = null;
            DataContext = null;
            _DeviceName.Text = string.Empty;
            _ProfileName.Text = string.Empty;
        }

        /// <summary>
        /// Hands the brightness the user sets to the device service for the shown profile. Only
        /// the model OnLoad read for GetSetProfile is written, so a model shown before it is
        /// loaded (or after Unload) never overwrites a profile's kept brightness.
        /// </summary>
        private void BrightnessSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_LoadedBrightness == null || DataContext != _LoadedBrightness)
            {
                return;
            }
            using (ProfileControllerClient client = new ProfileControllerClient())
            {
                client.SetBrightness(GetSetProfile, (int)e.NewValue);
            }
        }
    }
}
