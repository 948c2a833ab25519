// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Lighting): the lighting box of a device's profile, with the basic/advanced effect switch.
using System;
using System.Windows;
using System.Windows.Controls;
using Contract.Common;
using Ixtelin.Synapse3.AdvancedLightingEffects;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Lighting
{
    /// <summary>
    /// The lighting box: names the device and profile whose lighting is shown, and switches between basic and
    /// advanced effects (EffectModeChanged).
    /// </summary>
    public class LightingControl : UserControl
    {
        #region Fields

        private readonly TextBlock _txtDevice;
        private readonly TextBlock _txtProfile;
        private readonly CheckBox _chkAdvanced;
        private DeviceInfo _device;
        private Profile _profile;

        #endregion

        /// <summary>
        /// Raised when the user switches between basic and advanced effects (and on load, with the current mode).
        /// </summary>
        public event EventHandler<EffectModeEventArgs> EffectModeChanged;

        /// <summary>
        /// Builds the box.
        /// </summary>
        public LightingControl()
        {
            _txtDevice = new TextBlock();
            _txtProfile = new TextBlock();
            _chkAdvanced = new CheckBox { Content = "Advanced effects", Margin = new Thickness(0, 4, 0, 2) };
            _chkAdvanced.Checked += new RoutedEventHandler(ChkAdvanced_CheckedChanged);
            _chkAdvanced.Unchecked += new RoutedEventHandler(ChkAdvanced_CheckedChanged);

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Lighting", FontWeight = FontWeights.Bold });
            panel.Children.Add(_txtDevice);
            panel.Children.Add(_txtProfile);
            panel.Children.Add(_chkAdvanced);
            Content = panel;
        }

        /// <summary>
        /// The profile whose lighting is shown.
        /// </summary>
        public Profile GetSetProfile
        {
            set
            {
                _profile = value;
                ShowNames();
            }
        }

        /// <summary>
        /// Takes the device whose lighting is shown. Callable from a worker thread: the box is updated on its thread.
        /// </summary>
        public void SetAndLoadDevice(DeviceInfo device)
        {
            _device = device;
            ShowNames();
        }

        /// <summary>
        /// Shows the current device and the host's active profile (the panel may have switched
        /// profiles since GetSetProfile) and reports the current effect mode.
        /// </summary>
        public void OnLoad()
        {
            _profile = ApplicationSetting.GetApplicationSettingInstance().ActiveProfile ?? _profile;
            ShowNames();
            Dispatcher.Invoke(RaiseEffectModeChanged);
        }

        /// <summary>
        /// Lets go of the device and profile.
        /// </summary>
        public void Unload()
        {
            _device = null;
            _profile = null;
            ShowNames();
        }

        private void ShowNames()
        {
            string deviceName = _device?.Name ?? string.Empty;
            string profileName = _profile?.Name ?? string.Empty;
            Dispatcher.Invoke(() =>
            {
                _txtDevice.Text = "Device: " + deviceName;
                _txtProfile.Text = "Profile: " + profileName;
            });
        }

        /// <summary>
        /// Reports the new effect mode when the user switches between basic and advanced effects.
        /// </summary>
        private void ChkAdvanced_CheckedChanged(object sender, RoutedEventArgs e)
        {
            RaiseEffectModeChanged();
        }

        private void RaiseEffectModeChanged()
        {
            EffectModeChanged?.Invoke(this, new EffectModeEventArgs(_chkAdvanced.IsChecked == true));
        }
    }
}
