// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the mouse function assignments.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The mouse function assignments (localized). Names that stand for one option share its value.
    /// </summary>
    public enum MouseAssignmentType
    {
        [StringValue("Left Click")]
        Left = 0,
        LeftClick = Left,
        Click = Left,

        [StringValue("Right Click")]
        Right = 1,
        RightClick = Right,

        [StringValue("Middle Click")]
        Middle = 2,

        [StringValue("Scroll Up")]
        WheelUp = 3,
        ScrollUp = WheelUp,

        [StringValue("Scroll Down")]
        WheelDown = 4,
        ScrollDown = WheelDown,

        [StringValue("Scroll Left")]
        WheelLeft = 5,
        ScrollLeft = WheelLeft,

        [StringValue("Scroll Right")]
        WheelRight = 6,

        [StringValue("Double Click")]
        DoubleClick = 7,

        [StringValue("Button 4")]
        Side1 = 8,
        MouseBackward = Side1,

        [StringValue("Button 5")]
        Side2 = 9,
        MouseForward = Side2,

        [StringValue("Click Lock")]
        ClickLock = 10,

        [StringValue("Auto Line")]
        AutoLine = 13,

        [StringValue("Auto Move")]
        AutoMove = 14
    }
}
