// Stand-in for the configurator host's framework (Ixtelin.Synapse3.CombinedLightingEffects): the basic lighting effects box (the light packs of the device service).
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Contract.LightingEffectsLib;

namespace Ixtelin.Synapse3.CombinedLightingEffects
{
    /// <summary>
    /// The basic lighting effects box: shows the light packs the device service holds and the active one; the
    /// light pack chosen in its list becomes the active one.
    /// </summary>
    public class CombinedLightingEffects : UserControl
    {
        #region Fields

        private readonly TextBlock _txtActive;
        private readonly ListBox _lstLightPacks;

        #endregion

        /// <summary>
        /// Builds the box.
        /// </summary>
        public CombinedLightingEffects()
        {
            _txtActive = new TextBlock();
            _lstLightPacks = new ListBox { DisplayMemberPath = "Name", MinHeight = 60, Margin = new Thickness(0, 2, 0, 2) };
            _lstLightPacks.SelectionChanged += LstLightPacks_SelectionChanged;

            var panel = new StackPanel { Margin = new Thickness(4) };
            panel.Children.Add(new TextBlock { Text = "Lighting effects", FontWeight = FontWeights.Bold });
            panel.Children.Add(_txtActive);
            panel.Children.Add(_lstLightPacks);
            Content = panel;
        }

        /// <summary>
        /// Reads the light packs and the active one from the device service and shows them. Callable from a worker
        /// thread: the box is updated on its thread.
        /// </summary>
        public void OnLoad()
        {
            List<LightingEffects> lightPacks;
            LightingEffects active;
            using (var client = new LightingEffectsClient())
            {
                lightPacks = client.LoadLightPacsSync() ?? new List<LightingEffects>();
                active = client.GetActiveLightPacSync();
            }

            Dispatcher.Invoke(() =>
            {
                _lstLightPacks.ItemsSource = lightPacks;
                _lstLightPacks.SelectedItem = active == null ? null : lightPacks.Find(p => p.Guid == active.Guid);
                _txtActive.Text = "Active light pack: " + (active?.Name ?? "none");
            });
        }

        /// <summary>
        /// Empties the box.
        /// </summary>
        public void Unload()
        {
            Dispatcher.Invoke(() =>
            {
                _lstLightPacks.ItemsSource = null;
                _txtActive.Text = string.Empty;
            });
        }

        /// <summary>
        /// Makes the chosen light pack the active one in the device service and shows it.
        /// </summary>
        private void LstLightPacks_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(_lstLightPacks.SelectedItem is LightingEffects chosen))
            {
                return;
            }
            using (var client = new LightingEffectsClient())
            {
                client.SetActiveLightPacSync(chosen.Guid);
            }
            _txtActive.Text = "Active light pack: " + chosen.Name;
        }

        /// <summary>
        /// After a language change the light packs (whose names the service gives in the current language) are read
        /// and shown again.
        /// </summary>
        public void UtilityFunctions_LanguageChanged()
        {
            OnLoad();
        }
    }
}
