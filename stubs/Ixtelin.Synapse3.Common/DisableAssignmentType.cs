// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the disable assignment.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The disable assignment (localized). Both names stand for the one option.
    /// </summary>
    public enum DisableAssignmentType
    {
        [StringValue("Disable")]
        Disable = 0,
        Disabled = Disable
    }
}
