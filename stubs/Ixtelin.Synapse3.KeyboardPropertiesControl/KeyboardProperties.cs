// Stand-in for the configurator host's framework (Ixtelin.Synapse3.KeyboardPropertiesControl): the keyboard properties box.
using System.Windows;
using System.Windows.Controls;

namespace Ixtelin.Synapse3.KeyboardPropertiesControl
{
    /// <summary>
    /// The keyboard properties box: shows the system's key repeat delay and repeat speed.
    /// </summary>
    public class KeyboardProperties : UserControl
    {
        /// <summary>
        /// Builds the box.
        /// </summary>
        public KeyboardProperties()
        {
            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Keyboard properties", FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = "Repeat delay (0 short – 3 long): " + SystemParameters.KeyboardDelay });
            panel.Children.Add(new TextBlock { Text = "Repeat rate (0 slow – 31 fast): " + SystemParameters.KeyboardSpeed });
            Content = panel;
        }
    }
}
