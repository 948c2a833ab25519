// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the small WPF parts the function editors are built from.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Builds the bound parts of the function editors (code only, no XAML).
    /// </summary>
    internal static class EditorParts
    {
        /// <summary>
        /// A caption line.
        /// </summary>
        public static TextBlock Caption(string text)
        {
            return new TextBlock { Text = text, Margin = new Thickness(0, 4, 0, 2), TextWrapping = TextWrapping.Wrap };
        }

        /// <summary>
        /// A text line bound (one way) to a model property.
        /// </summary>
        public static TextBlock BoundText(string path)
        {
            var text = new TextBlock { Margin = new Thickness(0, 2, 0, 2), TextWrapping = TextWrapping.Wrap };
            text.SetBinding(TextBlock.TextProperty, new Binding(path) { Mode = BindingMode.OneWay });
            return text;
        }

        /// <summary>
        /// A drop-down list whose items (through <paramref name="itemsConverter"/> when given) and
        /// selected item are bound to the model.
        /// </summary>
        public static ComboBox Choice(string itemsPath, string selectedPath, string displayPath, IValueConverter itemsConverter = null)
        {
            var combo = new ComboBox { Margin = new Thickness(0, 2, 0, 2), MinWidth = 200 };
            if (!string.IsNullOrEmpty(displayPath))
            {
                combo.DisplayMemberPath = displayPath;
            }
            combo.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(itemsPath) { Mode = BindingMode.OneWay, Converter = itemsConverter });
            combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay });
            return combo;
        }

        /// <summary>
        /// A drop-down list of the given enum values, shown by their localized texts, its selected
        /// item bound to the model.
        /// </summary>
        public static ComboBox EnumChoice(string selectedPath, params Enum[] values)
        {
            var combo = new ComboBox { Margin = new Thickness(0, 2, 0, 2), MinWidth = 200 };
            combo.ItemsSource = values;
            ShowLocalized(combo);
            combo.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedItemProperty, new Binding(selectedPath) { Mode = BindingMode.TwoWay });
            return combo;
        }

        /// <summary>
        /// Shows the enum values a drop-down list holds by their localized texts.
        /// </summary>
        public static void ShowLocalized(ComboBox combo)
        {
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding { Converter = new LocalizedTextConverter() });
            combo.ItemTemplate = new DataTemplate { VisualTree = text };
        }

        /// <summary>
        /// A check box bound two way to a bool model property.
        /// </summary>
        public static CheckBox Check(string caption, string path)
        {
            var check = new CheckBox { Content = caption, Margin = new Thickness(0, 2, 0, 2) };
            check.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding(path) { Mode = BindingMode.TwoWay });
            return check;
        }

        /// <summary>
        /// A text box bound two way to a model property, updated on each change.
        /// </summary>
        public static TextBox Input(string path)
        {
            var box = new TextBox { Margin = new Thickness(0, 2, 0, 2), MinWidth = 200 };
            box.SetBinding(TextBox.TextProperty, new Binding(path) { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            return box;
        }

        /// <summary>
        /// A vertical panel holding the given parts.
        /// </summary>
        public static StackPanel Stack(params UIElement[] parts)
        {
            var panel = new StackPanel { Margin = new Thickness(4) };
            foreach (var part in parts)
            {
                panel.Children.Add(part);
            }
            return panel;
        }

        /// <summary>
        /// Shows an enum value by its localized text.
        /// </summary>
        private sealed class LocalizedTextConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value is Enum member ? UtilityFunctions.GetLocalizedValue(member) : value;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
