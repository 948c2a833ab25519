// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignmentBaseModel): marks the assignment editor screens.
namespace Ixtelin.Synapse3.ButtonAssignmentBaseModel
{
    /// <summary>
    /// An assignment editor screen (a UserControl that edits one kind of assignment model).
    /// </summary>
    public interface BtnAssignmentScreenInterface
    {
    }
}
