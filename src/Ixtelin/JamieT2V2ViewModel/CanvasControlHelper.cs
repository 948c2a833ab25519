using Ixtelin.JamieChroma.UI;
using Ixtelin.Synapse3.Common;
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
        /// Rebinds the items showing the button on the panel's customize view when that view has
        /// this name, wherever the host shows it, so that they show the button's current mapping.
        /// Nothing happens when the panel's view has another name.
        /// </summary>
        public void UpdateCanvasItems(string viewName, ButtonModel button)
        {
            MainControl panel = Ixtelin.JamieChroma.Common.Common.pCommonNavigationInterface as MainControl;
            FrameworkElement view = panel?.GetCustomizeView as FrameworkElement;
            if (view == null || button == null || view.Name != viewName)
            {
                return;
            }
            foreach (FrameworkElement item in UtilityFunctions.FindVisualChildren<FrameworkElement>(view).Where(i => i.ReadLocalValue(FrameworkElement.DataContextProperty) == button).ToList())
            {
                item.DataContext = null;
                item.DataContext = button;
            }
        }
    }
}
