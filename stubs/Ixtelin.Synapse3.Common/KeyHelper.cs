// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the texts of mapped assignments.
using System;
using System.Text;
using Contract.Common;
using Contract.MappingsLib;
using Synapse3.Macros.Common.Utilities;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Gives the text a button shows for a mapping's assignment.
    /// </summary>
    public class KeyHelper : IDisposable
    {
        private readonly KeyboardKeysClient keyboardKeys = new KeyboardKeysClient();

        /// <summary>
        /// The text of the assignment <paramref name="m"/> holds: the key (with its modifiers)
        /// for a keyboard key, the text, macro name, program or site, profile or light pack name,
        /// or the name of the function for the other groups.
        /// </summary>
        public string GetAssignmentText(Mapping m)
        {
            if (m == null)
            {
                return string.Empty;
            }
            switch (m.MappingGroup)
            {
                case MappingGroup.KeyboardFunction:
                    return KeyText(m.KeyGroup?.KeyAssignment);
                case MappingGroup.MouseFunction:
                    return m.MouseGroup != null ? Spaced(m.MouseGroup.MouseAssignment) : string.Empty;
                case MappingGroup.Text:
                    return m.TextBlockGroup?.Text ?? string.Empty;
                case MappingGroup.LightingManager:
                    return m.LightingGroup != null ? Spaced(m.LightingGroup.LightingAssignment) : string.Empty;
                case MappingGroup.LightpacIndicator:
                    return m.LightpacGroup?.Name ?? string.Empty;
                case MappingGroup.ILAssignment:
                    if (m.ProfileGroup != null && m.ProfileGroup.ProfileId != Guid.Empty)
                    {
                        return m.ProfileGroup.Name ?? string.Empty;
                    }
                    return m.ProfileNavigationGroup != null ? Spaced(m.ProfileNavigationGroup.ProfileNavigationAssignment) : string.Empty;
                case MappingGroup.macros:
                    return m.MacroGroup != null ? new MacroClient().Get(m.MacroGroup.Id)?.Name ?? string.Empty : string.Empty;
                case MappingGroup.InterDevice:
                    return m.InterDeviceGroup != null ? Spaced(m.InterDeviceGroup.InterDeviceType) : string.Empty;
                case MappingGroup.LaunchProgram:
                    return !string.IsNullOrEmpty(m.LaunchGroup?.Path) ? m.LaunchGroup.Path : m.LaunchGroup?.Url ?? string.Empty;
                case MappingGroup.Multimedia:
                    return m.MultimediaGroup != null ? Spaced(m.MultimediaGroup.MultimediaAssignment) : string.Empty;
                case MappingGroup.Windows8Charms:
                    return m.Windows8CharmsGroup != null ? Spaced(m.Windows8CharmsGroup.Windows8CharmsAssignment) : string.Empty;
                case MappingGroup.WindowsShortcut:
                    return m.WindowsShortcutGroup != null ? Spaced(m.WindowsShortcutGroup.WindowsShortcutAssignment) : string.Empty;
                case MappingGroup.Sensitivity:
                    return m.SensitivityGroup != null ? Spaced(m.SensitivityGroup.SensitivityAssignment) : string.Empty;
                case MappingGroup.Disable:
                    return DisableAssignmentType.Disable.GetLocalizedValue();
                case MappingGroup.HyperShift:
                    return HyperShiftAssignmentType.Hypershift.GetStringValue();
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Releases the key name client.
        /// </summary>
        public void Dispose()
        {
            keyboardKeys.Dispose();
        }

        /// <summary>
        /// "Ctrl + A" style text of a keyboard key with its modifiers.
        /// </summary>
        private string KeyText(KeyAssignment key)
        {
            if (key == null)
            {
                return string.Empty;
            }
            string layout = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice?.Layout;
            string prefix = RzKeyConverter.GetRzModifierName((int)key.Modifier);
            return prefix + keyboardKeys.GetKeyName(key.Scancode, key.Modifier.HasFlag(Modifier.NUMPAD), layout);
        }

        /// <summary>
        /// An enum member's name as words: "MouseLeftClick" gives "Mouse Left Click".
        /// </summary>
        private static string Spaced(Enum value)
        {
            string name = value.ToString().Replace('_', ' ');
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && char.IsLower(name[i - 1]))
                {
                    text.Append(' ');
                }
                text.Append(name[i]);
            }
            return text.ToString();
        }
    }
}
