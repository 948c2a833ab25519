namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// Holds the device's view model for every panel.
    /// </summary>
    public class JamieChromaModel
    {
        private static readonly JamieChromaModel _Instance = new JamieChromaModel();

        /// <summary>
        /// The single instance.
        /// </summary>
        public static JamieChromaModel Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// The device's view model; null until the first panel creates it.
        /// </summary>
        public JamieChromaViewModel JamieChromaViewModel { get; set; }

        private JamieChromaModel()
        {
        }
    }
}
