using System.Collections.ObjectModel;
using System.Windows;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// A profile of the device as the panel shows it: the device service's profile, its shown
    /// name, its button groups and the models of its brightness, lighting and polling controls.
    /// </summary>
    public class JamieChromaProfile : ObservableObjectModel
    {
        #region Fields

        private Contract.Common.Profile deviceProfile;
        private string profileNameLocal;
        private bool isDualMode;
        private bool isTopViewActive;
        private ObservableCollection<ButtonGroup> buttonGroups = new ObservableCollection<ButtonGroup>();

        #endregion

        #region Properties

        /// <summary>
        /// The profile as the device service stores it.
        /// </summary>
        public Contract.Common.Profile DeviceProfile
        {
            get { return deviceProfile; }
            set { SetProperty(ref deviceProfile, value); }
        }

        /// <summary>
        /// The name shown for the profile.
        /// </summary>
        public string ProfileNameLocal
        {
            get { return profileNameLocal; }
            set { SetProperty(ref profileNameLocal, value); }
        }

        /// <summary>
        /// Whether the Hypershift layer of the profile is shown and edited.
        /// </summary>
        public bool IsDualMode
        {
            get { return isDualMode; }
            set { SetProperty(ref isDualMode, value); }
        }

        /// <summary>
        /// Whether the key layout view is the active view.
        /// </summary>
        public bool IsTopViewActive
        {
            get { return isTopViewActive; }
            set { SetProperty(ref isTopViewActive, value); }
        }

        /// <summary>
        /// The button groups of the device with this profile's assignments.
        /// </summary>
        public ObservableCollection<ButtonGroup> GetSetButtonGroup
        {
            get { return buttonGroups; }
            set { SetProperty(ref buttonGroups, value); }
        }

        /// <summary>
        /// The model of the brightness control.
        /// </summary>
        public JamieChromaBrightness GetBrightness { get; } = new JamieChromaBrightness();

        /// <summary>
        /// The model of the lighting control.
        /// </summary>
        public JamieChromaLighting GetLighting { get; } = new JamieChromaLighting();

        /// <summary>
        /// The model of the polling rate control.
        /// </summary>
        public JamieChromaSensitivityPollingRate GetSensitivityPollingRate { get; } = new JamieChromaSensitivityPollingRate();

        #endregion

        #region Methods

        /// <summary>
        /// Shows the profile's name in the current language: a name that is a text resource key
        /// (such as a default profile's name) shows that text, any other name shows as it is.
        /// </summary>
        public void UpdateTranslations()
        {
            string name = DeviceProfile?.Name;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            ProfileNameLocal = Application.Current?.TryFindResource(name) as string ?? name;
        }

        #endregion
    }
}
