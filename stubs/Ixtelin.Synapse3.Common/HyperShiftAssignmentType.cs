// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the Hypershift assignment.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The Hypershift assignment. Its string value is the Hypershift function's name.
    /// Both names stand for the one option.
    /// </summary>
    public enum HyperShiftAssignmentType
    {
        [StringValue("Ixtelin Hypershift")]
        Hypershift = 0,
        HYPERSHIFT = Hypershift
    }
}
