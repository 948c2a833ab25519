// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): one assignment function a button offers.
namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// An assignment function offered by a button (keyboard function, macro, multimedia, ...).
    /// </summary>
    public class AssignmentFunctions : ObservableObjectModel
    {
        private string functionName;
        private string functionKey;
        private bool isSelected;
        private bool isDisabled;

        /// <summary>
        /// The shown name of the function.
        /// </summary>
        public string FunctionName
        {
            get { return functionName; }
            set { SetProperty(ref functionName, value); }
        }

        /// <summary>
        /// The fixed key of the function, e.g. "MACRO" or "KEYBOARD FUNCTION".
        /// </summary>
        public string FunctionKey
        {
            get { return functionKey; }
            set { SetProperty(ref functionKey, value); }
        }

        /// <summary>
        /// Whether this function is the button's current one.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set { SetProperty(ref isSelected, value); }
        }

        /// <summary>
        /// Whether the function cannot be chosen.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { SetProperty(ref isDisabled, value); }
        }
    }
}
