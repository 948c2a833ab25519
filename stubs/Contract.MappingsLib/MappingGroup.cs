// Stand-in for the device service (Contract.MappingsLib): the kinds of assignment a mapping can hold.
namespace Contract.MappingsLib
{
    /// <summary>
    /// Which group of a mapping holds its assignment. Names that stand for one kind share a value.
    /// </summary>
    public enum MappingGroup
    {
        /// <summary>No valid assignment.</summary>
        inValid = 0,

        /// <summary>Mouse-button function (MouseGroup).</summary>
        MouseFunction = 1,
        Mouse = MouseFunction,
        MouseGroup = MouseFunction,

        /// <summary>Keyboard key (KeyGroup).</summary>
        KeyboardFunction = 2,
        Keyboard = KeyboardFunction,

        /// <summary>Text typed (TextBlockGroup).</summary>
        Text = 3,
        TextBlock = Text,

        /// <summary>Brightness function (LightingGroup).</summary>
        LightingManager = 4,
        Brightness = LightingManager,
        LightingEffect = LightingManager,
        LightingGroup = LightingManager,

        /// <summary>Switch lighting (LightpacGroup).</summary>
        LightpacIndicator = 5,
        LightPacks = LightpacIndicator,
        SwitchLightpac = LightpacIndicator,
        LightpacGroup = LightpacIndicator,

        /// <summary>Switch profile (ProfileGroup / ProfileNavigationGroup).</summary>
        ILAssignment = 6,
        ProfileNavigationAssignment = ILAssignment,
        LightpacAssignment = ILAssignment,
        Turbo = ILAssignment,
        ConfirmAction = ILAssignment,
        ExitAction = ILAssignment,

        /// <summary>Macro (MacroGroup).</summary>
        macros = 7,
        Macro = macros,
        Macros = macros,

        /// <summary>Action on another device (InterDeviceGroup).</summary>
        InterDevice = 8,
        InterDeviceGroup = InterDevice,

        /// <summary>Launch a program or web site (LaunchGroup).</summary>
        LaunchProgram = 9,
        Launch = LaunchProgram,

        /// <summary>Multimedia function (MultimediaGroup).</summary>
        Multimedia = 10,
        MultimediaGroup = Multimedia,

        /// <summary>Windows 8 charm (Windows8CharmsGroup).</summary>
        Windows8Charms = 11,
        Win8Charms = Windows8Charms,
        Win8CharmsGroup = Windows8Charms,

        /// <summary>Windows shortcut (WindowsShortcutGroup).</summary>
        WindowsShortcut = 12,
        WindowsShortcutGroup = WindowsShortcut,

        /// <summary>Sensitivity function (SensitivityGroup).</summary>
        Sensitivity = 13,

        /// <summary>The key does nothing.</summary>
        Disable = 14,

        /// <summary>The key holds the Hypershift layer.</summary>
        HyperShift = 15
    }
}
