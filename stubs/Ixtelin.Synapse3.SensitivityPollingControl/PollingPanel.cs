// Stand-in for the configurator host's framework (Ixtelin.Synapse3.SensitivityPollingControl): the polling rate box.
using System.Windows;
using System.Windows.Controls;

namespace Ixtelin.Synapse3.SensitivityPollingControl
{
    /// <summary>
    /// The polling rate box: a list of the polling rates to choose from.
    /// </summary>
    public class PollingPanel : UserControl
    {
        private static readonly int[] PollingRates = { 125, 500, 1000 };

        private readonly ComboBox _cmbPollingRate;

        /// <summary>
        /// Builds the box.
        /// </summary>
        public PollingPanel()
        {
            _cmbPollingRate = new ComboBox { MinWidth = 120, Margin = new Thickness(0, 2, 0, 2), ItemStringFormat = "{0} Hz" };

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Polling rate", FontWeight = FontWeights.Bold });
            panel.Children.Add(_cmbPollingRate);
            Content = panel;
        }

        /// <summary>
        /// Fills the list of polling rates, keeping the chosen one (the highest the first time). Callable from a
        /// worker thread: the list is filled on the box's thread.
        /// </summary>
        public void LoadPollingRateList()
        {
            Dispatcher.Invoke(() =>
            {
                object chosen = _cmbPollingRate.SelectedItem;
                _cmbPollingRate.ItemsSource = PollingRates;
                _cmbPollingRate.SelectedItem = chosen ?? PollingRates[PollingRates.Length - 1];
            });
        }
    }
}
