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
        /// for next, previous, first, last or cycle up/down profiles, "name|profile id[|lightpac id]" for a switch
        /// to one profile, or an empty string otherwise (nothing set, or an action the editor
        /// cannot restore from a value).
        /// </summary>
        public static string GetAssignmentFromSwitchProfileButtonModel(ButtonModel b)
        {
            SwitchProfileModel model = b?.ButtonAssignmentModel as SwitchProfileModel;
            if (model == null)
            {
                return string.Empty;
            }
            switch (model.SelectedProfileAction)
            {
                // The navigations the editor restores from their localized name.
                case InterDevice_ProfileNavigationAssignment.NextProfile:
                case InterDevice_ProfileNavigationAssignment.PrevProfile:
                case InterDevice_ProfileNavigationAssignment.FirstProfile:
                case InterDevice_ProfileNavigationAssignment.LastProfile:
                case InterDevice_ProfileNavigationAssignment.CYCLENEXT:
                case InterDevice_ProfileNavigationAssignment.CYCLEPREVIOUS:
                    return UtilityFunctions.GetLocalizedValue(model.SelectedProfileAction);
                case InterDevice_ProfileNavigationAssignment.LoadProfile:
                    break;
                // Any other value would be read back as "name|profile id".
                default:
                    return string.Empty;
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
