// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignmentFactory.Contracts): names a button and its layer for an assignment lookup.
namespace Ixtelin.Synapse3.ButtonAssignmentFactory.Contracts
{
    /// <summary>
    /// A button on one layer, for looking up its assignment.
    /// </summary>
    public interface IButtonKeyAssignment
    {
        /// <summary>
        /// The button's key name.
        /// </summary>
        string ButtonKey { get; }

        /// <summary>
        /// Whether the hypershift layer is meant.
        /// </summary>
        bool IsHyperShift { get; }
    }
}
