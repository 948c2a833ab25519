// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonResources.Common): the host's tab item.
using System.Windows.Controls;

namespace Ixtelin.Synapse3.CommonResources.Common
{
    /// <summary>
    /// The host's tab item: a plain TabItem.
    /// </summary>
    public class RzTabItem : TabItem
    {
    }
}
