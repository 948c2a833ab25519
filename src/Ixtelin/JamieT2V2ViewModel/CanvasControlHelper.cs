using Ixtelin.Synapse3.Model;
using System.Linq;
using System.Windows;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// Redraws the items of the button assignment canvas.
    /// </summary>
    public class CanvasControlHelper
    {
        private static readonly CanvasControlHelper _Instance = new CanvasControlHelper();

        /// <summary>
        /// The single instance.
        /// </summary>
        public static CanvasControlHelper Instance
        {
            get { return _Instance; }
        }

        private CanvasControlHelper()
        {
        }

        /// <summary>
        /// Rebinds the items showing the button on the panel's view of that name, so that they show
        /// the button's current mapping. Nothing happens when the panel has no such view.
        /// </summary>
        public void UpdateCanvasItems(string viewName, ButtonModel button)
        {
            FrameworkElement panel = Ixtelin.JamieChroma.Common.Common.pCommonNavigationInterface as FrameworkElement;
            if (panel == null || button == null)
            {
                return;
            }
            FrameworkElement view = LogicalTreeHelper.FindLogicalNode(panel, viewName) as FrameworkElement;
            if (view == null)
            {
                return;
            }
            foreach (FrameworkElement item in LogicalTreeHelper.GetChildren(view).OfType<FrameworkElement>().Where(i => i.DataContext == button).ToList())
            {
                item.DataContext = null;
                item.DataContext = button;
            }
        }
    }
}
