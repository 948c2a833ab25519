// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): a plug-in's customize view.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The customize view a plug-in shows for its device (a UserControl).
    /// </summary>
    public interface ICustomizeView
    {
        /// <summary>
        /// Refreshes the view's button assignment texts from its buttons.
        /// </summary>
        void AssignmentBinding();
    }
}
