using System.Collections.ObjectModel;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The device's state shown by the panel: its profiles, the selected profile, the selected
    /// button and which side panels are open. The panel reacts to "SelectedProfile" and
    /// "ButtonActionName" changes.
    /// </summary>
    public class JamieChroma : ObservableObjectModel
    {
        #region Fields

        private JamieChromaProfile selectedProfile;
        private string buttonActionName = string.Empty;
        private bool isButtonListVisible;
        private bool isButtonActionVisible;
        private ObservableCollection<JamieChromaProfile> profileList = new ObservableCollection<JamieChromaProfile>();

        #endregion

        #region Flags

        /// <summary>
        /// True while the changes come from the macro side; the panel then ignores them.
        /// </summary>
        public bool IsFromMacro { get; set; }

        /// <summary>
        /// True while the selected profile changes because a profile is being removed.
        /// </summary>
        public bool IsCallFromRemoveProfile { get; set; }

        /// <summary>
        /// True when a profile change starts in the UI and must be sent to the device service;
        /// the panel clears it around changes that come from the device.
        /// </summary>
        public bool IsCallFromUI { get; set; } = true;

        #endregion

        #region Profiles

        /// <summary>
        /// The profiles of the device.
        /// </summary>
        public ObservableCollection<JamieChromaProfile> GetProfileList
        {
            get { return profileList; }
            set { SetProperty(ref profileList, value); }
        }

        /// <summary>
        /// The profile shown and edited by the panel.
        /// </summary>
        public JamieChromaProfile SelectedProfile
        {
            get { return selectedProfile; }
            set { SetProperty(ref selectedProfile, value); }
        }

        /// <summary>
        /// The five on-board memory slots of the device, in slot order.
        /// </summary>
        public ObservableCollection<JamieChromaOnBoardMemory> JamieChromaOnBoardMemoryList { get; } = new ObservableCollection<JamieChromaOnBoardMemory>();

        #endregion

        #region Buttons

        /// <summary>
        /// The ButtonKey of the button picked on the key layout view. Every set is announced, so
        /// picking the same button again opens it again.
        /// </summary>
        public string ButtonActionName
        {
            get { return buttonActionName; }
            set
            {
                buttonActionName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Whether the button list panel is open.
        /// </summary>
        public bool IsButtonListVisible
        {
            get { return isButtonListVisible; }
            set { SetProperty(ref isButtonListVisible, value); }
        }

        /// <summary>
        /// Whether the button assignment panel is open.
        /// </summary>
        public bool IsButtonActionVisible
        {
            get { return isButtonActionVisible; }
            set { SetProperty(ref isButtonActionVisible, value); }
        }

        #endregion
    }
}
