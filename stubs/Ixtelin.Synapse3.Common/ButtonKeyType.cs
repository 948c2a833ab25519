// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the on-screen button keys.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// An on-screen button. Its string value is the button's ButtonModel.ButtonKey. A button that
    /// stands for a dial, wheel or profile key carries the name of that hardware key (the string
    /// value of its HardwareKeyType), so that ButtonKey and Mapping.DKMInput give the same text.
    /// Names that stand for one button share its value.
    /// </summary>
    public enum ButtonKeyType
    {
        [StringValue("BUTTON13")]
        BUTTON13 = 1,

        [StringValue("BUTTON14")]
        BUTTON14 = 2,

        [StringValue("BUTTON15")]
        BUTTON15 = 3,

        [StringValue("BUTTON16")]
        BUTTON16 = 4,

        [StringValue("BUTTON17")]
        BUTTON17 = 5,

        [StringValue("DKM_WHEEL_UP")]
        wheelup = 6,
        UP = wheelup,

        [StringValue("DKM_WHEEL_DOWN")]
        wheeldown = 7,
        DOWN = wheeldown,

        [StringValue("DKM_WHEEL_LEFT")]
        wheelleft = 8,
        TILT_LEFT = wheelleft,

        [StringValue("DIAL_RIGHT_ROTATION")]
        wheelright = 9,
        TILT_RIGHT = wheelright,

        [StringValue("DPILEFT")]
        DPI_HORIZONTAL_LEFT = 10,

        [StringValue("DIAL_LEFT_ROTATION")]
        clickButtonMR = 11,

        [StringValue("DIAL_CLICK")]
        clickButtonMMR = 12,

        [StringValue("DKM_PROFILE_1")]
        KeyboardPro12 = 13,

        [StringValue("DKM_PROFILE_2")]
        KeyboardPro13 = 14,

        [StringValue("DKM_PROFILE_3")]
        KeyboardPro14 = 15,

        [StringValue("DKM_PROFILE_4")]
        KeyboardPro15 = 16,

        [StringValue("DKM_PROFILE_5")]
        KeyboardPro16 = 17,

        [StringValue("scrollUp")]
        scrollUp = 18,

        [StringValue("scrollDown")]
        scrollDown = 19,

        [StringValue("scrollLeft")]
        scrollLeft = 20,

        [StringValue("scrollRight")]
        scrollRight = 21,

        [StringValue("wheeltiltup")]
        wheeltiltup = 22,

        [StringValue("wheeltiltdown")]
        wheeltiltdown = 23
    }
}
