// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the device's hardware keys as the device service names them.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A hardware key of the device. Its string value is the text of Mapping.DKMInput or
    /// Mapping.MouseInput for that key (the member name of the first name of each key).
    /// Names that stand for one key share its value.
    /// </summary>
    public enum HardwareKeyType
    {
        [StringValue("DK1")]
        DK1 = 1,

        [StringValue("DK2")]
        DK2 = 2,

        [StringValue("DK3")]
        DK3 = 3,

        [StringValue("DK4")]
        DK4 = 4,

        [StringValue("DK5")]
        DK5 = 5,

        [StringValue("DK6")]
        DK6 = 6,

        [StringValue("DKM_WHEEL_UP")]
        DKM_WHEEL_UP = 7,
        DIALUP = DKM_WHEEL_UP,

        [StringValue("DKM_WHEEL_DOWN")]
        DKM_WHEEL_DOWN = 8,
        DIALDOWN = DKM_WHEEL_DOWN,

        [StringValue("DKM_WHEEL_LEFT")]
        DKM_WHEEL_LEFT = 9,
        TILTLEFT = DKM_WHEEL_LEFT,

        [StringValue("DIAL_RIGHT_ROTATION")]
        DKM_WHEEL_RIGHT = 10,
        TILTRIGHT = DKM_WHEEL_RIGHT,

        [StringValue("DPILEFT")]
        DPILEFT = 11,

        [StringValue("DIAL_LEFT_ROTATION")]
        DKM_DIAL_3 = 12,

        [StringValue("DIAL_CLICK")]
        MouseMiddle = 13,

        [StringValue("DKM_PROFILE_1")]
        DKM_PROFILE_1 = 14,

        [StringValue("DKM_PROFILE_2")]
        DKM_PROFILE_2 = 15,

        [StringValue("DKM_PROFILE_3")]
        DKM_PROFILE_3 = 16,

        [StringValue("DKM_PROFILE_4")]
        DKM_PROFILE_4 = 17,

        [StringValue("DKM_PROFILE_5")]
        DKM_PROFILE_5 = 18,

        [StringValue("buttonindex1")]
        buttonindex1 = 19,

        [StringValue("buttonmiddle1")]
        buttonmiddle1 = 20,

        [StringValue("buttonring")]
        buttonring = 21,

        [StringValue("buttonpinkey")]
        buttonpinkey = 22,

        [StringValue("buttonthumb")]
        buttonthumb = 23,

        [StringValue("middle")]
        middle = 24,

        [StringValue("rightbutton")]
        rightbutton = 25,

        [StringValue("leftbutton")]
        leftbutton = 26,

        [StringValue("button3")]
        button3 = 27,

        [StringValue("button4")]
        button4 = 28,

        [StringValue("button5")]
        button5 = 29
    }
}
