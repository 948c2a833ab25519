// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): mouse function ids.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Mouse function ids beyond the plain mouse functions (ids 0 to 9), localized; compared
    /// with MouseFunctionModel.SelectedFunction.Id.
    /// </summary>
    public enum MouseFunctionEnum : byte
    {
        /// <summary>Cycles the device's on-board modes.</summary>
        [StringValue("On-Board Mode Cycling")]
        ONBOARD_MODE_CYCLING = 10
    }
}
