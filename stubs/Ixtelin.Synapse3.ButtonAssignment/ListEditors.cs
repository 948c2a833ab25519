// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the editors that pick one item of their model's list.
using System.Windows.Controls;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for a mouse function (MouseFunctionModel: Functions, SelectedFunction).
    /// </summary>
    public class MouseFunction : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public MouseFunction()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Mouse function:"),
                EditorParts.Choice("Functions", "SelectedFunction", "Function"));
        }
    }

    /// <summary>
    /// Editor for a multimedia function (MultimediaModel: MultimediaFunctions, SelectedFunction).
    /// </summary>
    public class MultiMedia : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public MultiMedia()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Multimedia function:"),
                EditorParts.Choice("MultimediaFunctions", "SelectedFunction", "Function"));
        }
    }

    /// <summary>
    /// Editor for a Windows shortcut (WindowsShortcutsModel: ShortcutsList, SelectedShortcut).
    /// </summary>
    public class WindowsShortCuts : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public WindowsShortCuts()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Windows shortcut:"),
                EditorParts.Choice("ShortcutsList", "SelectedShortcut", "Shourtcut"));
        }
    }

    /// <summary>
    /// Editor for a Windows 8 charm (Windows8CharmsModel: CharmsList, SelectedCharm).
    /// </summary>
    public class Windows8Charms : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public Windows8Charms()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Windows 8 charm:"),
                EditorParts.Choice("CharmsList", "SelectedCharm", "Name"));
        }
    }

    /// <summary>
    /// Editor for switching the light pack (SwitchLightingModel: AllLightpacs, SelectedLightpac).
    /// </summary>
    public class SwitchLighting : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public SwitchLighting()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Switch to light pack:"),
                EditorParts.Choice("AllLightpacs", "SelectedLightpac", "Name"));
        }
    }

    /// <summary>
    /// Editor for a brightness function (LightingBrightnessModel: AllLightingAssignments, SelectedLightingAssignment).
    /// </summary>
    public class LightingBrightness : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public LightingBrightness()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Brightness function:"),
                EditorParts.Choice("AllLightingAssignments", "SelectedLightingAssignment", "Function"));
        }
    }

    /// <summary>
    /// Editor for a dial multi-function (DialMultiFunctionModel: DialMultiFunctions, SelectedFunction).
    /// </summary>
    public class DialMultiFunctionControl : UserControl, BtnAssignmentScreenInterface
    {
        /// <summary>
        /// Builds the editor.
        /// </summary>
        public DialMultiFunctionControl()
        {
            Content = EditorParts.Stack(
                EditorParts.Caption("Dial function:"),
                EditorParts.Choice("DialMultiFunctions", "SelectedFunction", "Function"));
        }
    }
}
