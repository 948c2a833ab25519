namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The model of a profile's brightness control (its DataContext): the profile's brightness.
    /// </summary>
    public class JamieChromaBrightness : ObservableObjectModel
    {
        private bool isAnimation;
        private int brightness;

        /// <summary>
        /// Whether the control shows its busy animation while the profile's lighting loads.
        /// </summary>
        public bool IsAnimation
        {
            get { return isAnimation; }
            set { SetProperty(ref isAnimation, value); }
        }

        /// <summary>
        /// The profile's lighting brightness in percent (0 to 100).
        /// </summary>
        public int Brightness
        {
            get { return brightness; }
            set { SetProperty(ref brightness, value); }
        }
    }

    /// <summary>
    /// The model of a profile's lighting control (its DataContext). The control keeps the
    /// lighting it loads for the device and profile it is given, so this holds no state of its own.
    /// </summary>
    public class JamieChromaLighting : ObservableObjectModel
    {
    }

    /// <summary>
    /// The model of a profile's polling rate control (its DataContext). The control keeps the
    /// chosen rate itself, so this holds no state of its own.
    /// </summary>
    public class JamieChromaSensitivityPollingRate : ObservableObjectModel
    {
    }
}
