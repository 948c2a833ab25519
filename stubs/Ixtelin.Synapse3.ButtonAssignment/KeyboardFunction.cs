// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the keyboard function editor that shows the recorded key.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for a keyboard function (KeyboardFunctionModel.RebindKeyTo). Its content is a StackPanel whose
    /// TextBlock "txtKeyCode" (registered in the editor's namescope) shows the key to send.
    /// </summary>
    public class KeyboardFunction : UserControl, BtnAssignmentScreenInterface
    {
        #region Fields

        private readonly TextBlock _txtKeyCode;
        private readonly CheckBox _chkRecord;

        #endregion

        /// <summary>
        /// The keyboard function editor now shown, if any; KeyboardFunctionCommon works through it.
        /// </summary>
        internal static KeyboardFunction Shown { get; private set; }

        /// <summary>
        /// Builds the editor.
        /// </summary>
        public KeyboardFunction()
        {
            NameScope.SetNameScope(this, new NameScope());

            _chkRecord = new CheckBox { Content = "Record a key", IsChecked = true, Margin = new Thickness(0, 2, 0, 2) };

            // Writing Text (as the panel does for a recorded key) goes on to the model through the two-way binding.
            _txtKeyCode = new TextBlock { Focusable = true, MinWidth = 200, Margin = new Thickness(0, 2, 0, 2) };
            _txtKeyCode.SetBinding(TextBlock.TextProperty, new Binding("RebindKeyTo") { Mode = BindingMode.TwoWay });
            RegisterName("txtKeyCode", _txtKeyCode);

            Content = EditorParts.Stack(
                EditorParts.Caption("Press the key this button sends:"),
                _chkRecord,
                _txtKeyCode);

            Loaded += new RoutedEventHandler(KeyboardFunction_Loaded);
            Unloaded += new RoutedEventHandler(KeyboardFunction_Unloaded);
        }

        /// <summary>
        /// Makes this editor the one now shown.
        /// </summary>
        private void KeyboardFunction_Loaded(object sender, RoutedEventArgs e)
        {
            Shown = this;
        }

        /// <summary>
        /// Clears the shown editor when it is this one.
        /// </summary>
        private void KeyboardFunction_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Shown == this)
            {
                Shown = null;
            }
        }

        /// <summary>
        /// True while the user has key recording selected.
        /// </summary>
        internal bool IsRecordingSelected
        {
            get { return _chkRecord.IsChecked == true; }
        }

        /// <summary>
        /// Shows a key text in the key box.
        /// </summary>
        internal void ShowKey(string key)
        {
            _txtKeyCode.Text = key;
        }

        /// <summary>
        /// Gives the key box the focus, so key presses go to it.
        /// </summary>
        public void SetFocus()
        {
            Focus();
            _txtKeyCode.Focus();
        }
    }
}
