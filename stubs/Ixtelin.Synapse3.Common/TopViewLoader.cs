// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's shared top views.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Gives the host's shared customize (top) view of a device, when the host has one.
    /// </summary>
    public static class TopViewLoader
    {
        /// <summary>
        /// The host's shared top view for device <paramref name="d"/>, or null when there is none.
        /// The host stand-in ships no shared top views, so each plug-in shows its own.
        /// </summary>
        public static ICustomizeView GetCommonTopViewControl(DeviceInfo d)
        {
            return null;
        }
    }
}
