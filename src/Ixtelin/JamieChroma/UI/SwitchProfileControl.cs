using Ixtelin.JamieT2V2ViewModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.JamieChroma.UI
{
    /// <summary>
    /// Gives the profile selection of the panel: its selected profile is the panel's selected
    /// profile.
    /// </summary>
    public class SwitchProfileControl
    {
        #region Member Variable

        private static readonly SwitchProfileControl _Instance = new SwitchProfileControl();

        /// <summary>
        /// The panel whose profile selection is given.
        /// </summary>
        private CommonNavigationalPropertiesInterface _Panel;

        #endregion Member Variable

        /// <summary>
        /// The single instance.
        /// </summary>
        public static SwitchProfileControl Instance
        {
            get { return _Instance; }
        }

        private SwitchProfileControl()
        {
        }

        /// <summary>
        /// Takes the profile information from the current panel (Common.pCommonNavigationInterface).
        /// </summary>
        public void SetProfileInformation()
        {
            _Panel = Common.Common.pCommonNavigationInterface;
        }

        /// <summary>
        /// The id of the panel's selected profile, or null when no profile is selected.
        /// </summary>
        public string GetSelectedProfileID()
        {
            JamieChromaProfile profile = UIHelper.Instance.GetSelectedProfile(_Panel);
            if (profile == null || profile.DeviceProfile == null)
            {
                return null;
            }
            return profile.DeviceProfile.ProfileId.ToString();
        }
    }
}
