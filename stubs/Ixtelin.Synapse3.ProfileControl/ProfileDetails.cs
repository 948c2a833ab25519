// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ProfileControl): the profile box (switch and rename the device's profiles).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Contract.Common;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.ProfileControl
{
    /// <summary>
    /// The profile box: lists the current device's profiles from the device service, switches the active profile
    /// (after asking InvokeProfileActions) and renames the shown profile (then raises ReloadProfiles). Its
    /// DataContext is the plug-in's view model, whose SelectedProfile (DeviceProfile, ProfileNameLocal) is the
    /// profile a rename renames.
    /// </summary>
    public class ProfileDetails : UserControl
    {
        #region Fields

        /// <summary>
        /// The plug-in's selected profile as the device service knows it (SelectedProfile.DeviceProfile).
        /// </summary>
        private static readonly DependencyProperty ShownProfileProperty =
            DependencyProperty.Register("ShownProfile", typeof(Profile), typeof(ProfileDetails));

        /// <summary>
        /// The name the plug-in shows for its selected profile (SelectedProfile.ProfileNameLocal).
        /// </summary>
        private static readonly DependencyProperty ShownProfileNameProperty =
            DependencyProperty.Register("ShownProfileName", typeof(string), typeof(ProfileDetails));

        private readonly ComboBox _cmbProfiles;
        private readonly TextBox _txtProfileName;
        private bool _isSettingProfile;

        #endregion

        #region Events

        /// <summary>
        /// Raised after the box changed a profile (a rename), so the profile list is read again.
        /// </summary>
        public event Action ReloadProfiles;

        /// <summary>
        /// Asked before the box switches the profile; a handler returning true cancels the switch.
        /// </summary>
        public event Func<bool> InvokeProfileActions;

        #endregion

        /// <summary>
        /// Builds the box.
        /// </summary>
        public ProfileDetails()
        {
            _cmbProfiles = new ComboBox { DisplayMemberPath = "Name", MinWidth = 200, Margin = new Thickness(0, 2, 0, 2) };
            _cmbProfiles.SelectionChanged += CmbProfiles_SelectionChanged;

            _txtProfileName = new TextBox { MinWidth = 200, Margin = new Thickness(0, 2, 0, 2) };
            _txtProfileName.KeyDown += TxtProfileName_KeyDown;

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Profile", FontWeight = FontWeights.Bold });
            panel.Children.Add(_cmbProfiles);
            panel.Children.Add(new TextBlock { Text = "Name (Enter to rename)" });
            panel.Children.Add(_txtProfileName);
            Content = panel;

            SetBinding(ShownProfileProperty, new Binding("SelectedProfile.DeviceProfile") { Mode = BindingMode.OneWay });
            SetBinding(ShownProfileNameProperty, new Binding("SelectedProfile.ProfileNameLocal") { Mode = BindingMode.TwoWay });
        }

        #region Public methods

        /// <summary>
        /// Shows the profile of that name as the current one, with the list read again from the device service.
        /// </summary>
        public void SetProfile(string name)
        {
            _isSettingProfile = true;
            try
            {
                var profiles = LoadProfiles();
                _cmbProfiles.ItemsSource = profiles;
                _cmbProfiles.SelectedItem = profiles.FirstOrDefault(p => p.Name == name);
                _txtProfileName.Text = name;
            }
            finally
            {
                _isSettingProfile = false;
            }
        }

        /// <summary>
        /// True while the box (list or name box) has the keyboard focus or its list is open.
        /// </summary>
        public bool IsProfileWindowFocused()
        {
            return IsKeyboardFocusWithin || _cmbProfiles.IsDropDownOpen;
        }

        /// <summary>
        /// True while the name box has the keyboard focus.
        /// </summary>
        public bool IsEditProfileInFocus()
        {
            return _txtProfileName.IsKeyboardFocusWithin;
        }

        /// <summary>
        /// Ends the name edit: takes the name and moves the keyboard focus away from the box.
        /// </summary>
        public void LostProfileEditFocus()
        {
            RenameShownProfile();
            Keyboard.ClearFocus();
        }

        #endregion

        #region Private methods

        private static List<Profile> LoadProfiles()
        {
            var device = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice;
            if (device == null)
            {
                return new List<Profile>();
            }
            using (var client = new ProfileControllerClient())
            {
                return client.GetProfilesByDeviceHandle(device.Handle) ?? new List<Profile>();
            }
        }

        private void CmbProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var profile = _cmbProfiles.SelectedItem as Profile;
            if (_isSettingProfile || profile == null)
            {
                return;
            }

            if (IsCancelledByOwner())
            {
                // Back to the profile shown before.
                _isSettingProfile = true;
                _cmbProfiles.SelectedItem = e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null;
                _isSettingProfile = false;
                return;
            }

            // The service makes it the active profile and reports the change to the panel, which then calls
            // SetProfile; that is done after this selection change has finished.
            _txtProfileName.Text = profile.Name;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                using (var client = new ProfileControllerClient())
                {
                    client.Set(profile);
                }
            }));
        }

        private bool IsCancelledByOwner()
        {
            var handlers = InvokeProfileActions;
            if (handlers == null)
            {
                return false;
            }
            return handlers.GetInvocationList().Cast<Func<bool>>().Any(handler => handler());
        }

        private void TxtProfileName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                RenameShownProfile();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Gives the shown profile the name in the name box (the plug-in's selected profile first, then the device
        /// service) and asks for the list again.
        /// </summary>
        private void RenameShownProfile()
        {
            var shown = (Profile)GetValue(ShownProfileProperty);
            var profile = shown != null && shown.Equals(_cmbProfiles.SelectedItem) ? shown : _cmbProfiles.SelectedItem as Profile;
            string name = _txtProfileName.Text?.Trim();
            if (profile == null || string.IsNullOrEmpty(name) || name == profile.Name)
            {
                return;
            }

            profile.Name = name;
            if (profile == shown)
            {
                SetCurrentValue(ShownProfileNameProperty, name);
            }
            using (var client = new ProfileControllerClient())
            {
                client.Set(profile);
            }
            SetProfile(name);
            ReloadProfiles?.Invoke();
        }

        #endregion
    }
}
