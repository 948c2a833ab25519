// Stand-in for the device service (Contract.MappingsLib): the assignment groups a mapping carries, one per kind of assignment.
using System;

namespace Contract.MappingsLib
{
    /// <summary>
    /// Mouse-button assignment.
    /// </summary>
    public class MouseGroup
    {
        /// <summary>
        /// A mouse group with turbo off.
        /// </summary>
        public MouseGroup()
        {
            TurboMode = new TurboGroup();
        }

        /// <summary>
        /// Turbo setting of the button.
        /// </summary>
        public TurboGroup TurboMode { get; internal set; }

        /// <summary>
        /// The mouse function assigned.
        /// </summary>
        public MouseAssignment MouseAssignment { get; set; }

        internal MouseGroup Copy()
        {
            var copy = (MouseGroup)MemberwiseClone();
            copy.TurboMode = TurboMode?.Copy();
            return copy;
        }
    }

    /// <summary>
    /// Sensitivity (DPI) assignment.
    /// </summary>
    public class SensitivityGroup
    {
        /// <summary>
        /// The sensitivity function assigned.
        /// </summary>
        public SensitivityAssignment SensitivityAssignment { get; set; }

        /// <summary>
        /// Whether X and Y are set apart.
        /// </summary>
        public bool Independent { get; set; }

        /// <summary>
        /// Sensitivity on the X axis.
        /// </summary>
        public uint X { get; set; }

        /// <summary>
        /// Sensitivity on the Y axis.
        /// </summary>
        public uint Y { get; set; }

        internal SensitivityGroup Copy()
        {
            return (SensitivityGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Keymap switch of an inter-device assignment.
    /// </summary>
    public class KeymapGroup
    {
        /// <summary>
        /// How the keymap is switched.
        /// </summary>
        public KeymapAssignmentType KeymapAssignmentType { get; set; }

        /// <summary>
        /// Id of the keymap switched to.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Name of the keymap switched to.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Lightpack switched with the keymap; Guid.Empty for none.
        /// </summary>
        public Guid LightpackGuid { get; set; }

        internal KeymapGroup Copy()
        {
            return (KeymapGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Profile navigation assignment.
    /// </summary>
    public class ProfileNavigationGroup
    {
        /// <summary>
        /// The profile navigation assigned.
        /// </summary>
        public ProfileNavigationAssignment ProfileNavigationAssignment { get; set; }

        internal ProfileNavigationGroup Copy()
        {
            return (ProfileNavigationGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Macro assignment.
    /// </summary>
    public class MacroGroup
    {
        /// <summary>
        /// Guid of the macro played.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// How many times the macro is played for the repeat-count option.
        /// </summary>
        public int RepeatCount { get; set; }

        /// <summary>
        /// How the macro is played.
        /// </summary>
        public MacroPlaybackOption MacroPlaybackOption { get; set; }

        internal MacroGroup Copy()
        {
            return (MacroGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Program or web site launch assignment.
    /// </summary>
    public class LaunchGroup
    {
        /// <summary>
        /// Id of the launch entry.
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Path of the program launched.
        /// </summary>
        public string Path { get; set; } = string.Empty;

        /// <summary>
        /// Address of the web site launched.
        /// </summary>
        public string Url { get; set; } = string.Empty;

        internal LaunchGroup Copy()
        {
            return (LaunchGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Multimedia assignment.
    /// </summary>
    public class MultimediaGroup
    {
        /// <summary>
        /// The multimedia function assigned.
        /// </summary>
        public MultimediaAssignment MultimediaAssignment { get; set; }

        internal MultimediaGroup Copy()
        {
            return (MultimediaGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Windows shortcut assignment.
    /// </summary>
    public class WindowsShortcutGroup
    {
        /// <summary>
        /// The Windows shortcut assigned.
        /// </summary>
        public WindowsShortcutAssignment WindowsShortcutAssignment { get; set; }

        internal WindowsShortcutGroup Copy()
        {
            return (WindowsShortcutGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Windows 8 charms assignment.
    /// </summary>
    public class Windows8CharmsGroup
    {
        /// <summary>
        /// The charm assigned.
        /// </summary>
        public Windows8CharmsAssignment Windows8CharmsAssignment { get; set; }

        internal Windows8CharmsGroup Copy()
        {
            return (Windows8CharmsGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Lighting (brightness) assignment.
    /// </summary>
    public class LightingGroup
    {
        /// <summary>
        /// The lighting function assigned.
        /// </summary>
        public LightingAssignment LightingAssignment { get; set; }

        internal LightingGroup Copy()
        {
            return (LightingGroup)MemberwiseClone();
        }
    }

    /// <summary>
    /// Text typed by the key.
    /// </summary>
    public class TextBlockGroup
    {
        /// <summary>
        /// The text typed.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Id of the text entry.
        /// </summary>
        public Guid Id { get; set; }

        internal TextBlockGroup Copy()
        {
            return (TextBlockGroup)MemberwiseClone();
        }
    }
}
