// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the switch profile editor.
using System.Windows.Controls;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for switching the profile (SwitchProfileModel: SelectedProfileAction, AllProfiles/SelectedProfile,
    /// SwitchLightpacsProfile with LightPacs/SelectedLightPac).
    /// </summary>
    public class SwitchProfile : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public SwitchProfile()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Profile action:"),
                // The actions the panel saves: next, previous, cycle up/down, or one chosen profile.
                EditorParts.EnumChoice("SelectedProfileAction",
                    InterDevice_ProfileNavigationAssignment.ProfileNext,
                    InterDevice_ProfileNavigationAssignment.ProfilePrevious,
                    InterDevice_ProfileNavigationAssignment.ProfileChecklist,
                    InterDevice_ProfileNavigationAssignment.ProfileChecklistReverse,
                    InterDevice_ProfileNavigationAssignment.SwitchGameProfile),
                EditorParts.Caption("Profile:"),
                EditorParts.Choice("AllProfiles", "SelectedProfile", "Name"),
                EditorParts.Check("Also switch the light pack", "SwitchLightpacsProfile"),
                EditorParts.Choice("LightPacs", "SelectedLightPac", "Name"));
        }
    }
}
