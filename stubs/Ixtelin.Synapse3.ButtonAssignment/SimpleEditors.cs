// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the editors that hold no choice (default, disable, Hypershift).
using System.Windows.Controls;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for the default function: shows the button's default key (DefaultModel.DefaultKey).
    /// </summary>
    public class DefaultButtonAssignment : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public DefaultButtonAssignment()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("The button keeps its default function:"),
                EditorParts.BoundText("DefaultKey"));
        }
    }

    /// <summary>
    /// Editor for the disable function: the button sends nothing.
    /// </summary>
    public class DisableControl : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public DisableControl()
        {
            Content = EditorParts.Stack(EditorParts.Caption("The button is disabled and sends nothing when pressed."));
        }
    }

    /// <summary>
    /// Editor for the Hypershift function: holding the button switches to the Hypershift layer.
    /// </summary>
    public class HypershiftControl : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public HypershiftControl()
        {
            Content = EditorParts.Stack(EditorParts.Caption("While the button is held, the keys use their Hypershift assignments."));
        }
    }
}
