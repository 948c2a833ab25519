// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the factory that gives the editor for a function category.
using System;
using System.Collections.Generic;
using System.Windows;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Creates the function editor for a category text (the localized "Function_*" resource texts).
    /// </summary>
    public static class ButtonAssignmentFactory
    {
        /// <summary>
        /// Resource key of each category text, with the editor it opens.
        /// </summary>
        private static readonly List<KeyValuePair<string, Func<BtnAssignmentScreenInterface>>> Editors =
            new List<KeyValuePair<string, Func<BtnAssignmentScreenInterface>>>
            {
                Editor("Function_DEFAULT", () => new DefaultButtonAssignment()),
                Editor("Function_MOUSE_FUNCTION", () => new MouseFunction()),
                Editor("Function_KEYBOARD_FUNCTION", () => new KeyboardFunction()),
                Editor("Function_Text", () => new TextFunction()),
                Editor("Function_INTERDEVICE", () => new InterDevice()),
                Editor("Function_MACRO", () => new AssignMacro()),
                Editor("Function_SWITCH_PROFILE", () => new SwitchProfile()),
                Editor("Function_Switch", () => new SwitchLighting()),
                Editor("Function_BRIGHTNESS", () => new LightingBrightness()),
                Editor("Function_LAUNCH_PROGRAM", () => new LaunchProgram()),
                Editor("Function_MULTIMEDIA", () => new MultiMedia()),
                Editor("Function_WINDOWS_8_CHARMS", () => new Windows8Charms()),
                Editor("Function_WINDOWS_SHORTCUTS", () => new WindowsShortCuts()),
                Editor("Function_DISABLE", () => new DisableControl()),
                Editor("Function_IXTELIN_HYPERSHIFT", () => new HypershiftControl()),
                Editor("Function_DIAL_MULTI_FUNCTION", () => new DialMultiFunctionControl())
            };

        /// <summary>
        /// Returns a new editor for the category text (compared without case with the resource texts), or null when
        /// no editor belongs to it.
        /// </summary>
        public static BtnAssignmentScreenInterface CreateandReturnObj(string category)
        {
            if (string.IsNullOrEmpty(category) || Application.Current == null)
            {
                return null;
            }

            foreach (var editor in Editors)
            {
                var text = Application.Current.TryFindResource(editor.Key) as string;
                if (text != null && string.Equals(text, category, StringComparison.OrdinalIgnoreCase))
                {
                    return editor.Value();
                }
            }
            return null;
        }

        private static KeyValuePair<string, Func<BtnAssignmentScreenInterface>> Editor(string resourceKey, Func<BtnAssignmentScreenInterface> create)
        {
            return new KeyValuePair<string, Func<BtnAssignmentScreenInterface>>(resourceKey, create);
        }
    }
}
