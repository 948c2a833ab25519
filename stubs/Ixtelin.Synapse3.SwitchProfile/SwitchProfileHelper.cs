// Stand-in for the configurator host's framework (Ixtelin.Synapse3.SwitchProfile): turns a switch-profile button into the value its editor restores.
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.Synapse3.SwitchProfile
{
    /// <summary>
    /// Helpers for switch-profile assignments.
    /// </summary>
    public static class SwitchProfileHelper
    {
        /// <summary>
        /// The saved value of the button's switch-profile assignment: the localized action name
        /// for a profile navigation, "name|profile id[|lightpac id]" for a switch to one profile,
        /// or an empty string when nothing is set.
        /// </summary>
        public static string GetAssignmentFromSwitchProfileButtonModel(ButtonModel b)
        {
            SwitchProfileModel model = b?.ButtonAssignmentModel as SwitchProfileModel;
            if (model == null || (int)model.SelectedProfileAction == -1 || model.SelectedProfileAction == InterDevice_ProfileNavigationAssignment.None)
            {
                return string.Empty;
            }
            if (model.SelectedProfileAction != InterDevice_ProfileNavigationAssignment.LoadProfile)
            {
                return UtilityFunctions.GetLocalizedValue(model.SelectedProfileAction);
            }
            if (model.SelectedProfile == null)
            {
                return string.Empty;
            }
            string value = model.SelectedProfile.Name + "|" + model.SelectedProfile.ProfileId;
            if (model.SwitchLightpacsProfile && model.SelectedLightPac != null)
            {
                value += "|" + model.SelectedLightPac.Guid;
            }
            return value;
        }
    }
}
