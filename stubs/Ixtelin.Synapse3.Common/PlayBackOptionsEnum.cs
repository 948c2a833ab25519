// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the macro playback options.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The macro playback options (localized; the English text equals the string value).
    /// Names that stand for one option share its value.
    /// </summary>
    public enum PlayBackOptionsEnum
    {
        [StringValue("Default")]
        Default = 0,

        /// <summary>Plays the macro once, as recorded (the option of continuous macros).</summary>
        [StringValue("Play Sequence")]
        Once = 1,
        PlaySequence = Once,

        [StringValue("Repeat Count")]
        RepeatCount = 2,
        Repeat = RepeatCount,
        Times = RepeatCount,
        NTimes = RepeatCount,

        [StringValue("Repeat While Pressed")]
        RepeatWhileHeldDown = 3,
        RepeatWhilePressed = RepeatWhileHeldDown,
        While_Pressed = RepeatWhileHeldDown,
        WhilePressing = RepeatWhileHeldDown,

        [StringValue("Repeat While Released")]
        RepeatWhileHeldDownInverse = 4,

        [StringValue("Toggle On")]
        ToggleOn = 5,
        Toggle = ToggleOn,

        [StringValue("Toggle Off")]
        ToggleOff = 6,

        [StringValue("Hold")]
        Hold = 7,

        [StringValue("Repeat Sequence")]
        RepeatSequence = 8,

        [StringValue("While")]
        While = 9
    }
}
