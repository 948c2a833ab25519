// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CommonViews.GameMode): the game mode box.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Ixtelin.Synapse3.CommonViews.GameMode
{
    /// <summary>
    /// The game mode box: game mode on/off and the keys it disables, bound to the DataContext's
    /// GameModeVm.GamingModeModel (the panel's view model is inherited as DataContext).
    /// </summary>
    public class GameMode : UserControl
    {
        private const string ModelPath = "GameModeVm.GamingModeModel.";

        /// <summary>
        /// Builds the box.
        /// </summary>
        public GameMode()
        {
            var chkGameMode = new CheckBox { Content = "Game mode", FontWeight = FontWeights.Bold, Margin = new Thickness(0, 2, 0, 4) };
            chkGameMode.SetBinding(ToggleButton.IsCheckedProperty, new Binding(ModelPath + "GamingModeState")
            {
                Mode = BindingMode.TwoWay,
                Converter = new StateToBoolConverter()
            });

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(chkGameMode);
            panel.Children.Add(Option("Disable the Windows key", "IsDisableWindowsKey"));
            panel.Children.Add(Option("Disable Alt + Tab", "IsDisableAltTab"));
            panel.Children.Add(Option("Disable Alt + F4", "IsDisableAltF4"));
            Content = panel;
        }

        private static CheckBox Option(string caption, string property)
        {
            var check = new CheckBox { Content = caption, Margin = new Thickness(16, 2, 0, 2) };
            check.SetBinding(ToggleButton.IsCheckedProperty, new Binding(ModelPath + property) { Mode = BindingMode.TwoWay });
            return check;
        }

        /// <summary>
        /// Game mode state 1/0 as checked/unchecked.
        /// </summary>
        private sealed class StateToBoolConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value is int && (int)value == 1;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value is bool && (bool)value ? 1 : 0;
            }
        }
    }
}
