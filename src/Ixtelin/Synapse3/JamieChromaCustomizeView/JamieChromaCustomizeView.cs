using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ViewModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Ixtelin.Synapse3.JamieChromaCustomizeView
{
    /// <summary>
    /// The device's built-in key layout view. It draws the selected profile's buttons, one row
    /// per button group, each with its name and its current assignment; the Enter key is drawn
    /// as a Path named "Key_Enter". Clicking a button picks it for editing. Its DataContext is
    /// the panel's JamieChromaVM.
    /// </summary>
    public class JamieChromaCustomizeView : UserControl, ICustomizeView
    {
        #region Constants

        /// <summary>
        /// ButtonKey of the Enter key, also the Name of its Path.
        /// </summary>
        private const string ENTER_KEY = "Key_Enter";

        private const double KEY_SIZE = 64;

        #endregion

        #region Fields

        private readonly StackPanel _rows = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(8) };

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the view; the keys are drawn once a DataContext is set.
        /// </summary>
        public JamieChromaCustomizeView()
        {
            Content = _rows;
            DataContextChanged += (sender, e) => AssignmentBinding();
        }

        #endregion

        #region ICustomizeView

        /// <summary>
        /// Redraws the buttons with their current names, assignments and state (focused, mapped,
        /// disabled, hidden). Safe to call from any thread.
        /// </summary>
        public void AssignmentBinding()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(AssignmentBinding);
                return;
            }

            _rows.Children.Clear();
            var groups = (DataContext as JamieChromaVM)?.SelectedProfile?.GetSetButtonGroup;
            if (groups == null)
            {
                return;
            }
            foreach (ButtonGroup group in groups.Where(g => g != null))
            {
                WrapPanel row = new WrapPanel { Margin = new Thickness(0, 0, 0, 8) };
                foreach (ButtonModel button in group.ButtonList)
                {
                    row.Children.Add(CreateKey(button));
                }
                _rows.Children.Add(row);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Builds the element of one button: a Border, or for the Enter key a Grid holding the
        /// key's L-shaped Path.
        /// </summary>
        private FrameworkElement CreateKey(ButtonModel button)
        {
            Brush face = button.IsFocused ? SystemColors.HighlightBrush : Brushes.Transparent;
            Brush outline = button.IsMapped ? SystemColors.HotTrackBrush : SystemColors.ControlDarkBrush;

            StackPanel text = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4) };
            text.Children.Add(new TextBlock
            {
                Text = string.IsNullOrEmpty(button.DefaultValue) ? button.ButtonKey : button.DefaultValue,
                FontWeight = FontWeights.Bold,
                TextTrimming = TextTrimming.CharacterEllipsis,
                HorizontalAlignment = HorizontalAlignment.Center
            });
            if (button.IsMapped)
            {
                text.Children.Add(new TextBlock
                {
                    Text = button.AssignmentValue,
                    FontSize = 10,
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    HorizontalAlignment = HorizontalAlignment.Center
                });
            }

            FrameworkElement key;
            if (button.ButtonKey == ENTER_KEY)
            {
                Path enter = new Path
                {
                    Name = ENTER_KEY,
                    Data = Geometry.Parse("M 16,0 L 96,0 L 96,128 L 0,128 L 0,64 L 16,64 Z"),
                    Fill = face,
                    Stroke = outline,
                    StrokeThickness = 1
                };
                Grid grid = new Grid { Width = 96, Height = 128 };
                grid.Children.Add(enter);
                grid.Children.Add(text);
                key = grid;
            }
            else
            {
                key = new Border
                {
                    Width = KEY_SIZE,
                    Height = KEY_SIZE,
                    Background = face,
                    BorderBrush = outline,
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(4),
                    Child = text
                };
            }

            key.Margin = new Thickness(2);
            key.Cursor = Cursors.Hand;
            key.ToolTip = button.IsMapped ? button.AssignmentValue : button.DefaultValue;
            key.Visibility = button.IsVisible ? Visibility.Visible : Visibility.Collapsed;
            key.IsEnabled = !button.IsDisabled;
            key.Opacity = button.IsDisabled ? 0.4 : 1.0;
            key.MouseLeftButtonUp += (sender, e) => SelectButton(button);
            return key;
        }

        /// <summary>
        /// Picks <paramref name="button"/> for editing: the panel opens it when the model's
        /// ButtonActionName is set to its key.
        /// </summary>
        private void SelectButton(ButtonModel button)
        {
            JamieChromaVM viewModel = DataContext as JamieChromaVM;
            if (viewModel == null)
            {
                return;
            }
            ApplicationSetting.GetApplicationSettingInstance().ButtonAction = button.ButtonKey;
            viewModel.GetJamieChroma.ButtonActionName = button.ButtonKey;
        }

        #endregion
    }
}
