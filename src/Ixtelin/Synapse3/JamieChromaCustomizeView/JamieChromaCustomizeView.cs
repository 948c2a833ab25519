using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Ixtelin.Synapse3.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Ixtelin.Synapse3.JamieChromaCustomizeView
{
    /// <summary>
    /// The device's built-in key layout view. It draws the selected profile's buttons, one row
    /// per button group, each key bound to its ButtonModel: its name, its current assignment and
    /// its state (focused, mapped, disabled, hidden) follow the model. The keys are rebuilt when
    /// the selected profile's button groups are replaced. The Enter key is drawn as a Path named
    /// "Key_Enter". Clicking a button picks it for editing. Its DataContext is the panel's
    /// JamieChromaVM.
    /// </summary>
    public class JamieChromaCustomizeView : UserControl, ICustomizeView
    {
        #region Constants

        /// <summary>
        /// ButtonKey of the Enter key, also the Name of its Path.
        /// </summary>
        private const string ENTER_KEY = "Key_Enter";

        /// <summary>
        /// Name of the view, by which the panel refreshes its keys (OnModelInterdeviceKeyMapUpdated).
        /// </summary>
        private const string VIEW_NAME = "BTJamieChroma";

        private const double KEY_SIZE = 64;

        #endregion

        #region Fields

        /// <summary>
        /// The selected profile's button groups, bound from the DataContext; a new value rebuilds
        /// the keys.
        /// </summary>
        private static readonly DependencyProperty ButtonGroupsProperty = DependencyProperty.Register(
            "ButtonGroups", typeof(IEnumerable<ButtonGroup>), typeof(JamieChromaCustomizeView),
            new PropertyMetadata(null, new PropertyChangedCallback(OnButtonGroupsChanged)));

        private readonly StackPanel _rows = new StackPanel { Orientation = Orientation.Vertical, Margin = new Thickness(8) };

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the view; the keys are drawn once a DataContext with a selected profile is set.
        /// </summary>
        public JamieChromaCustomizeView()
        {
            Name = VIEW_NAME;
            Content = _rows;
            SetBinding(ButtonGroupsProperty, new Binding("SelectedProfile.GetSetButtonGroup"));
        }

        #endregion

        #region ICustomizeView

        /// <summary>
        /// Rebuilds the keys of the selected profile's buttons. Safe to call from any thread.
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
        /// Rebuilds the keys when the selected profile's button groups are replaced.
        /// </summary>
        private static void OnButtonGroupsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((JamieChromaCustomizeView)d).AssignmentBinding();
        }

        /// <summary>
        /// Builds the element of one button, bound to it: a Grid holding the key's face (a Border,
        /// or for the Enter key its L-shaped Path) and its texts.
        /// </summary>
        private FrameworkElement CreateKey(ButtonModel button)
        {
            StackPanel text = new StackPanel { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4) };
            TextBlock name = new TextBlock
            {
                FontWeight = FontWeights.Bold,
                TextTrimming = TextTrimming.CharacterEllipsis,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            // The factory label, or the key's name where the label is empty.
            Style nameStyle = new Style(typeof(TextBlock));
            nameStyle.Setters.Add(new Setter(TextBlock.TextProperty, new Binding("DefaultValue")));
            nameStyle.Triggers.Add(StateTrigger("DefaultValue", null, TextBlock.TextProperty, new Binding("ButtonKey")));
            nameStyle.Triggers.Add(StateTrigger("DefaultValue", string.Empty, TextBlock.TextProperty, new Binding("ButtonKey")));
            name.Style = nameStyle;
            text.Children.Add(name);
            TextBlock assignment = new TextBlock
            {
                FontSize = 10,
                TextTrimming = TextTrimming.CharacterEllipsis,
                HorizontalAlignment = HorizontalAlignment.Center
            };
            assignment.SetBinding(TextBlock.TextProperty, new Binding("AssignmentValue"));
            assignment.SetBinding(VisibilityProperty, new Binding("IsMapped") { Converter = new BooleanToVisibilityConverter() });
            text.Children.Add(assignment);

            FrameworkElement face;
            Grid key;
            if (button.ButtonKey == ENTER_KEY)
            {
                face = new Path
                {
                    Name = ENTER_KEY,
                    Data = Geometry.Parse("M 16,0 L 96,0 L 96,128 L 0,128 L 0,64 L 16,64 Z"),
                    StrokeThickness = 1
                };
                face.Style = FaceStyle(typeof(Path), Shape.FillProperty, Shape.StrokeProperty);
                key = new Grid { Width = 96, Height = 128 };
            }
            else
            {
                face = new Border
                {
                    BorderThickness = new Thickness(1),
                    CornerRadius = new CornerRadius(4)
                };
                face.Style = FaceStyle(typeof(Border), Border.BackgroundProperty, Border.BorderBrushProperty);
                key = new Grid { Width = KEY_SIZE, Height = KEY_SIZE };
            }
            key.Children.Add(face);
            key.Children.Add(text);

            key.DataContext = button;
            key.Margin = new Thickness(2);
            key.Cursor = Cursors.Hand;
            key.SetBinding(VisibilityProperty, new Binding("IsVisible") { Converter = new BooleanToVisibilityConverter() });
            Style keyStyle = new Style(typeof(Grid));
            keyStyle.Setters.Add(new Setter(ToolTipProperty, new Binding("DefaultValue")));
            keyStyle.Triggers.Add(StateTrigger("IsMapped", true, ToolTipProperty, new Binding("AssignmentValue")));
            keyStyle.Triggers.Add(StateTrigger("IsDisabled", true, IsEnabledProperty, false));
            keyStyle.Triggers.Add(StateTrigger("IsDisabled", true, OpacityProperty, 0.4));
            key.Style = keyStyle;
            key.MouseLeftButtonUp += new MouseButtonEventHandler(Key_MouseLeftButtonUp);
            return key;
        }

        /// <summary>
        /// The style of a key's face: highlighted while its button is focused, outlined in the
        /// hot-track colour while it is mapped.
        /// </summary>
        private static Style FaceStyle(Type type, DependencyProperty fill, DependencyProperty outline)
        {
            Style style = new Style(type);
            style.Setters.Add(new Setter(fill, Brushes.Transparent));
            style.Setters.Add(new Setter(outline, SystemColors.ControlDarkBrush));
            style.Triggers.Add(StateTrigger("IsFocused", true, fill, SystemColors.HighlightBrush));
            style.Triggers.Add(StateTrigger("IsMapped", true, outline, SystemColors.HotTrackBrush));
            return style;
        }

        /// <summary>
        /// Sets <paramref name="property"/> to <paramref name="value"/> while the button's
        /// <paramref name="path"/> equals <paramref name="state"/>.
        /// </summary>
        private static DataTrigger StateTrigger(string path, object state, DependencyProperty property, object value)
        {
            DataTrigger trigger = new DataTrigger { Binding = new Binding(path), Value = state };
            trigger.Setters.Add(new Setter(property, value));
            return trigger;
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

        /// <summary>
        /// Picks the clicked key's button (its DataContext) for editing.
        /// </summary>
        private void Key_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            SelectButton(((FrameworkElement)sender).DataContext as ButtonModel);
        }

        #endregion
    }
}
