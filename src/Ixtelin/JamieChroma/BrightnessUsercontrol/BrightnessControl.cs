using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixtelin.JamieChroma.BrightnessUsercontrol
{
    /// <summary>
    /// The brightness part of the Lighting tab. Its DataContext is the selected profile's
    /// brightness model; it shows the device and profile it works on and a busy bar while the
    /// model's IsAnimation is set.
    /// </summary>
    public class BrightnessControl : UserControl
    {
        #region Member Variable

        private readonly TextBlock _DeviceName = new TextBlock();
        private readonly TextBlock _ProfileName = new TextBlock();
        private DeviceInfo _Device;

        #endregion Member Variable

        /// <summary>
        /// Builds the control's content.
        /// </summary>
        public BrightnessControl()
        {
            ProgressBar busyBar = new ProgressBar { IsIndeterminate = true, Height = 4 };
            busyBar.SetBinding(VisibilityProperty, new Binding("IsAnimation") { Converter = new BooleanToVisibilityConverter(), FallbackValue = Visibility.Collapsed });

            StackPanel panel = new StackPanel();
            panel.Children.Add(new TextBlock { Text = "Brightness", FontWeight = FontWeights.Bold });
            panel.Children.Add(_DeviceName);
            panel.Children.Add(_ProfileName);
            panel.Children.Add(busyBar);
            Content = panel;
        }

        /// <summary>
        /// The profile whose brightness is shown.
        /// </summary>
        public Profile GetSetProfile { get; set; }

        /// <summary>
        /// Shows the device and the host's active profile (the panel may have switched profiles
        /// since GetSetProfile was set) when the Lighting tab is shown.
        /// </summary>
        public void OnLoad()
        {
            GetSetProfile = ApplicationSetting.GetApplicationSettingInstance().ActiveProfile ?? GetSetProfile;
            _DeviceName.Text = _Device == null ? string.Empty : _Device.Name;
            _ProfileName.Text = GetSetProfile == null ? string.Empty : GetSetProfile.Name;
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
            _Device = null;
            GetSetProfile = null;
            DataContext = null;
            _DeviceName.Text = string.Empty;
            _ProfileName.Text = string.Empty;
        }
    }
}
