// Stand-in for the configurator host's framework (Ixtelin.Synapse3.ButtonAssignment): the launch program/website editor.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Ixtelin.Synapse3.ButtonAssignmentBaseModel;
using Ixtelin.Synapse3.Model;

namespace Ixtelin.Synapse3.ButtonAssignment
{
    /// <summary>
    /// Editor for launching a program or a website (LaunchProgramsModel: SelectedProgram/ProgramPath/FileName,
    /// SelectedWebsite/SiteAddress).
    /// </summary>
    public class LaunchProgram : UserControl, BtnAssignmentScreenInterface
    {
        private readonly TextBox _txtProgram;
        private readonly TextBox _txtWebsite;

        /// <summary>
        /// Builds the editor.
        /// </summary>
        public LaunchProgram()
        {
            var rdoProgram = new RadioButton { Content = "Launch a program", Margin = new Thickness(0, 2, 0, 2) };
            rdoProgram.SetBinding(ToggleButton.IsCheckedProperty, new Binding("SelectedProgram") { Mode = BindingMode.TwoWay });
            _txtProgram = EditorParts.Input("ProgramPath");
            // A path the user types is also the path the button launches (FileName).
            _txtProgram.TextChanged += new TextChangedEventHandler(TxtProgram_TextChanged);
            var btnBrowse = new Button { Content = "Browse…", HorizontalAlignment = HorizontalAlignment.Left, Padding = new Thickness(8, 2, 8, 2) };
            btnBrowse.Click += BtnBrowse_Click;

            var rdoWebsite = new RadioButton { Content = "Open a website", Margin = new Thickness(0, 6, 0, 2) };
            rdoWebsite.SetBinding(ToggleButton.IsCheckedProperty, new Binding("SelectedWebsite") { Mode = BindingMode.TwoWay });
            _txtWebsite = EditorParts.Input("SiteAddress");

            Content = EditorParts.Stack(rdoProgram, _txtProgram, btnBrowse, rdoWebsite, _txtWebsite);
        }

        /// <summary>
        /// Makes a path the user types in the program box the path the button launches (FileName).
        /// </summary>
        private void TxtProgram_TextChanged(object sender, TextChangedEventArgs e)
        {
            var model = DataContext as LaunchProgramsModel;
            if (model != null && _txtProgram.IsKeyboardFocused)
            {
                model.FileName = _txtProgram.Text;
            }
        }

        private void BtnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Programs (*.exe)|*.exe|All files (*.*)|*.*" };
            if (dialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                var model = DataContext as LaunchProgramsModel;
                if (model != null)
                {
                    model.FileName = dialog.FileName;
                    model.SelectedProgram = true;
                    model.SelectedWebsite = false;
                }
                // Through the binding this also sets the model's ProgramPath.
                _txtProgram.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// True while the website box has the keyboard focus.
        /// </summary>
        public bool IsWebsiteBoxFocused()
        {
            return _txtWebsite.IsKeyboardFocusWithin;
        }
    }
}
