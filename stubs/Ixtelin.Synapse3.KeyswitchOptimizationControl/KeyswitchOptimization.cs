// Stand-in for the configurator host's framework (Ixtelin.Synapse3.KeyswitchOptimizationControl): the keyswitch optimization box.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixtelin.Synapse3.KeyswitchOptimizationControl
{
    /// <summary>
    /// The keyswitch optimization box: names the profile it is for (DataContext, a profile with Name) and offers
    /// the typing or gaming optimization.
    /// </summary>
    public class KeyswitchOptimization : UserControl
    {
        /// <summary>
        /// Builds the box.
        /// </summary>
        public KeyswitchOptimization()
        {
            var profileName = new TextBlock();
            profileName.SetBinding(TextBlock.TextProperty, new Binding("Name") { Mode = BindingMode.OneWay, StringFormat = "Profile: {0}" });

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Keyswitch optimization", FontWeight = FontWeights.Bold });
            panel.Children.Add(profileName);
            panel.Children.Add(new RadioButton { Content = "Typing", IsChecked = true, Margin = new Thickness(0, 2, 0, 2) });
            panel.Children.Add(new RadioButton { Content = "Gaming", Margin = new Thickness(0, 2, 0, 2) });
            Content = panel;
        }
    }
}
