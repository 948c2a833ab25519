// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the assignment categories of a button.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The category of a button's assignment. Its string value is what ButtonModel.Assignment
    /// holds: the upper-case function key of the category (the text the "Function_*" resources
    /// give, compared without case). Names that stand for one category share its value.
    /// </summary>
    public enum AssignmentType
    {
        [StringValue("DEFAULT")]
        Default = 0,

        [StringValue("SWITCH PROFILE")]
        SwitchProfile = 1,

        [StringValue("SWITCH LIGHTING")]
        SwitchLighting = 2,

        [StringValue("BRIGHTNESS")]
        LightingBrightness = 3,
        BRIGHTNESS = LightingBrightness,

        [StringValue("TEXT FUNCTION")]
        Text = 4,

        [StringValue("KEYBOARD FUNCTION")]
        Keyboard = 5,
        KEYBOARD_FUNCTION = Keyboard,

        [StringValue("MOUSE FUNCTION")]
        Mouse = 6,

        [StringValue("SENSITIVITY")]
        Sensitivity = 7,
        SENSITIVITY = Sensitivity,

        [StringValue("INTER-DEVICE")]
        Interdevice = 8,
        InterDevice = Interdevice,

        [StringValue("LAUNCH PROGRAM")]
        LaunchProgram = 9,
        Customized = LaunchProgram,

        [StringValue("MULTIMEDIA")]
        Multimedia = 10,

        [StringValue("WINDOWS 8 CHARMS")]
        Windows8Charms = 11,

        [StringValue("WINDOWS SHORTCUTS")]
        WindowsShortcuts = 12,

        [StringValue("DISABLE")]
        Disable = 13,

        [StringValue("IXTELIN HYPERSHIFT")]
        Hypershift = 14,

        [StringValue("MACRO")]
        Macro = 15
    }
}
