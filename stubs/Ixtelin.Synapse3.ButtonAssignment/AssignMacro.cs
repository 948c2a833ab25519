// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the macro editor.
using System.Windows.Controls;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for a macro (MacrosConfigrationModel: AvailableMacros/SelectedMacro, PlaybackOptions/SelectedPlybackOption, RepeatCount).
    /// </summary>
    public class AssignMacro : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public AssignMacro()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Macro:"),
                EditorParts.Choice("AvailableMacros", "SelectedMacro", "Name"),
                EditorParts.Caption("Playback:"),
                EditorParts.Choice("PlaybackOptions", "SelectedPlybackOption", "Option"),
                EditorParts.Caption("Repeat count:"),
                EditorParts.Input("RepeatCount"));
        }
    }
}
