// Stand-in for the configurator host's framework (Ixtelin.Synapse3.TurboMode): the turbo box of the keyboard and mouse function editors.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Ixtelin.Synapse3.TurboMode
{
    /// <summary>
    /// Turbo on/off and speed (presses per second), bound to a TurboModeModel (IsEnabled, TurboSpeed) given as
    /// DataContext. Its parts are registered as "chkEnableTurbo", "txtTurboSpeed" and "singleTickSlider".
    /// </summary>
    public class TurboModeControl : UserControl
    {
        #region Fields

        // 0 is the speed of a button that never had turbo set; the slider holds it as is, since a
        // coerced value would differ from the model and count as an unsaved change.
        private const double MinimumSpeed = 0;
        private const double MaximumSpeed = 20;

        private readonly TextBox _txtTurboSpeed;

        #endregion

        /// <summary>
        /// Builds the turbo box.
        /// </summary>
        public TurboModeControl()
        {
            NameScope.SetNameScope(this, new NameScope());

            var chkEnableTurbo = new CheckBox { Content = "Turbo", Margin = new Thickness(0, 2, 0, 2) };
            chkEnableTurbo.SetBinding(ToggleButton.IsCheckedProperty, new Binding("IsEnabled") { Mode = BindingMode.TwoWay });

            var singleTickSlider = new Slider
            {
                Minimum = MinimumSpeed,
                Maximum = MaximumSpeed,
                TickFrequency = 1,
                IsSnapToTickEnabled = true,
                Width = 160,
                VerticalAlignment = VerticalAlignment.Center
            };
            singleTickSlider.SetBinding(RangeBase.ValueProperty, new Binding("TurboSpeed") { Mode = BindingMode.TwoWay });
            singleTickSlider.SetBinding(UIElement.IsEnabledProperty, new Binding("IsEnabled") { Mode = BindingMode.OneWay });

            _txtTurboSpeed = new TextBox { Width = 40, Margin = new Thickness(6, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
            _txtTurboSpeed.SetBinding(TextBox.TextProperty, new Binding("TurboSpeed") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _txtTurboSpeed.SetBinding(UIElement.IsEnabledProperty, new Binding("IsEnabled") { Mode = BindingMode.OneWay });

            RegisterName("chkEnableTurbo", chkEnableTurbo);
            RegisterName("txtTurboSpeed", _txtTurboSpeed);
            RegisterName("singleTickSlider", singleTickSlider);

            var speedRow = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) };
            speedRow.Children.Add(singleTickSlider);
            speedRow.Children.Add(_txtTurboSpeed);
            speedRow.Children.Add(new TextBlock { Text = " per second", VerticalAlignment = VerticalAlignment.Center });

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(chkEnableTurbo);
            panel.Children.Add(speedRow);
            Content = panel;
        }

        /// <summary>
        /// True while the speed box has the keyboard focus.
        /// </summary>
        public bool IsTextBoxFocused()
        {
            return _txtTurboSpeed.IsKeyboardFocusWithin;
        }
    }
}
