// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the turbo settings of a keyboard or mouse assignment.
using System;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// Turbo settings: on or off, and the repeat speed. The DataContext of the turbo box.
    /// </summary>
    [Serializable]
    public class TurboModeModel : ObservableObjectModel
    {
        private bool isEnabled;
        private int turboSpeed;

        /// <summary>
        /// Whether turbo repeat is on.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { SetProperty(ref isEnabled, value); }
        }

        /// <summary>
        /// Repeats per second.
        /// </summary>
        public int TurboSpeed
        {
            get { return turboSpeed; }
            set { SetProperty(ref turboSpeed, value); }
        }

        /// <summary>
        /// True when both hold the same settings; two missing settings are equal.
        /// </summary>
        internal static bool SameSettings(TurboModeModel a, TurboModeModel b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            return a.IsEnabled == b.IsEnabled && a.TurboSpeed == b.TurboSpeed;
        }
    }
}
