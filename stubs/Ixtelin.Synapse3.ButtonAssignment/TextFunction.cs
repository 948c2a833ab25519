// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the text function editor.
using System.Windows.Controls;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for a text function (TextFunctionModel.TextValue): the text the button types.
    /// </summary>
    public class TextFunction : UserControl, BtnAssignmentScreenInterface
    {
        private readonly TextBox _txtText;

        /// <summary>
        /// Builds the editor.
        /// </summary>
        public TextFunction()
        {
            _txtText = EditorParts.Input("TextValue");
            _txtText.AcceptsReturn = true;
            Content = EditorParts.Stack(EditorParts.Caption("Text to type:"), _txtText);
        }

        /// <summary>
        /// True while the text box has the keyboard focus.
        /// </summary>
        public bool IsTextBoxFocused()
        {
            return _txtText.IsKeyboardFocusWithin;
        }
    }
}
