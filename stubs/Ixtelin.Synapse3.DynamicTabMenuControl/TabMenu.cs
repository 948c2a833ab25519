// Stand-in for the configurator host's framework (Ixtelin.Synapse3.DynamicTabMenuControl): the host's main tab menu.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixtelin.Synapse3.DynamicTabMenuControl
{
    /// <summary>
    /// The host's main tab menu; its DataContext is a TabMenuVM and it shows the name of the current plug-in.
    /// </summary>
    public class TabMenu : UserControl
    {
        /// <summary>
        /// Builds the menu with its own view model.
        /// </summary>
        public TabMenu()
        {
            DataContext = new TabMenuVM();

            var current = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(4) };
            current.SetBinding(TextBlock.TextProperty, new Binding("CurentPlugin.Name") { Mode = BindingMode.OneWay });
            Content = current;
        }
    }
}
