// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the Windows 8 charms assignments.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The Windows 8 charms assignments (localized).
    /// </summary>
    public enum Windows8CharmsAssignmentType
    {
        [StringValue("Share")]
        Share = 0,

        [StringValue("Start")]
        Start = 1,

        [StringValue("Devices")]
        DevicesSearch = 2,

        [StringValue("Settings")]
        Settings = 3,

        [StringValue("Search")]
        Search = 4,

        [StringValue("Choose Distributed")]
        ChooseDistributed = 5,

        [StringValue("Reserved 1")]
        Launch_Reserved1 = 6,

        [StringValue("Reserved 2")]
        Launch_Reserved2 = 7,

        [StringValue("Reserved 3")]
        Launch_Reserved3 = 8,

        [StringValue("Reserved 4")]
        Launch_Reserved4 = 9,

        [StringValue("Reserved 5")]
        Launch_Reserved5 = 10,

        [StringValue("Reserved 6")]
        Launch_Reserved6 = 11,

        [StringValue("Reserved 7")]
        Launch_Reserved7 = 12
    }
}
