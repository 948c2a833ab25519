// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonResources.Common): the host's scroll viewer.
using System.Windows.Controls;

namespace Ixtelin.Synapse3.CommonResources.Common
{
    /// <summary>
    /// The host's scroll viewer: a ScrollViewer that scrolls its content vertically.
    /// </summary>
    public class RzScrollViewer : ScrollViewer
    {
        /// <summary>
        /// Creates the scroll viewer.
        /// </summary>
        public RzScrollViewer()
        {
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;
        }
    }
}
