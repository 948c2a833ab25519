// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignmentFactory): a button on one layer, for an assignment lookup.
using Ixtelin.Synapse3.ButtonAssignmentFactory.Contracts;

namespace Ixtelin.Synapse3.ButtonAssignmentFactory
{
    /// <summary>
    /// A button on the base or the hypershift layer.
    /// </summary>
    public class ButtonKeyAssignment : IButtonKeyAssignment
    {
        /// <summary>
        /// The button's key name.
        /// </summary>
        public string ButtonKey { get; set; }

        /// <summary>
        /// Whether the hypershift layer is meant.
        /// </summary>
        public bool IsHyperShift { get; set; }
    }
}
