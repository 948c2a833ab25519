// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the multimedia assignments.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The multimedia assignments (localized). Names that stand for one option share its value.
    /// </summary>
    public enum MultimediaAssignmentType
    {
        [StringValue("Mute Volume")]
        Mute = 0,

        [StringValue("Volume Down")]
        VolumeDecrease = 1,
        VolumeDown = VolumeDecrease,

        [StringValue("Volume Up")]
        VolumeIncrease = 2,
        VolumeUp = VolumeIncrease,

        [StringValue("Play / Pause")]
        PlayPause = 3,
        StartStop = PlayPause,

        [StringValue("Pause")]
        Pause = 4,

        [StringValue("Previous Track")]
        PreviousTrack = 6,

        [StringValue("Next Track")]
        NextTrack = 7,

        [StringValue("Stop Track")]
        StopTrack = 8,
        Stop = StopTrack,

        [StringValue("Reserved 1")]
        Launch_Reserved1 = 9,

        [StringValue("Reserved 2")]
        Launch_Reserved2 = 10,

        [StringValue("Discord")]
        Discord = 11,

        [StringValue("Browser Back")]
        BrowserBack = 12,

        [StringValue("Browser Forward")]
        BrowserForward = 13
    }
}
