// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): one remappable button of the device, as read from the button-list file.
using System;
using System.Collections.ObjectModel;
using Contract.MappingsLib;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// A button of the device: its identity (key, HID usage), the functions it offers and its
    /// current assignment. Read from JSON, so every property has a public setter.
    /// </summary>
    public class ButtonModel : ObservableObjectModel
    {
        #region Fields

        private string buttonKey;
        private bool isFocused;
        private bool isVisible = true;
        private bool isDisabled;
        private bool isMapped;
        private bool isMacro;
        private bool isInvalidForOBM;
        private bool isInterDeviceNotConnected;
        private ObservableCollection<AssignmentFunctions> functionList = new ObservableCollection<AssignmentFunctions>();
        private string assignment;
        private string assignmentValue;
        private string defaultValue;
        private IBaseModel buttonAssignmentModel;
        private string hid;
        private string pageID;
        private TurboModeModel turboModeKeyboard = new TurboModeModel();
        private TurboModeModel turboModeMouse = new TurboModeModel();
        private Mapping mapping;

        #endregion

        #region Identity

        /// <summary>
        /// The button's key name (a ButtonKeyType string value).
        /// </summary>
        public string ButtonKey
        {
            get { return buttonKey; }
            set { SetProperty(ref buttonKey, value); }
        }

        /// <summary>
        /// HID usage id of the button, as text.
        /// </summary>
        public string HID
        {
            get { return hid; }
            set { SetProperty(ref hid, value); }
        }

        /// <summary>
        /// HID usage page of the button, as text.
        /// </summary>
        public string PageID
        {
            get { return pageID; }
            set { SetProperty(ref pageID, value); }
        }

        /// <summary>
        /// The assignment functions this button offers.
        /// </summary>
        public ObservableCollection<AssignmentFunctions> FunctionList
        {
            get { return functionList; }
            set { SetProperty(ref functionList, value); }
        }

        #endregion

        #region State

        /// <summary>
        /// Whether the button is the one being edited.
        /// </summary>
        public bool IsFocused
        {
            get { return isFocused; }
            set { SetProperty(ref isFocused, value); }
        }

        /// <summary>
        /// Whether the button is shown.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { SetProperty(ref isVisible, value); }
        }

        /// <summary>
        /// Whether the button cannot be remapped right now.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set { SetProperty(ref isDisabled, value); }
        }

        /// <summary>
        /// Whether the button holds an assignment other than its default.
        /// </summary>
        public bool IsMapped
        {
            get { return isMapped; }
            set { SetProperty(ref isMapped, value); }
        }

        /// <summary>
        /// Whether the button plays a macro.
        /// </summary>
        public bool IsMacro
        {
            get { return isMacro; }
            set { SetProperty(ref isMacro, value); }
        }

        /// <summary>
        /// Whether the assignment cannot be stored in the device's on-board memory.
        /// </summary>
        public bool IsInvalidForOBM
        {
            get { return isInvalidForOBM; }
            set { SetProperty(ref isInvalidForOBM, value); }
        }

        /// <summary>
        /// Whether the button targets another device that is not plugged in.
        /// </summary>
        public bool IsInterDeviceNotConnected
        {
            get { return isInterDeviceNotConnected; }
            set { SetProperty(ref isInterDeviceNotConnected, value); }
        }

        #endregion

        #region Assignment

        /// <summary>
        /// The assignment category (an AssignmentType string value).
        /// </summary>
        public string Assignment
        {
            get { return assignment; }
            set { SetProperty(ref assignment, value); }
        }

        /// <summary>
        /// The text of the assigned value.
        /// </summary>
        public string AssignmentValue
        {
            get { return assignmentValue; }
            set { SetProperty(ref assignmentValue, value); }
        }

        /// <summary>
        /// The text of the button's default function.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { SetProperty(ref defaultValue, value); }
        }

        /// <summary>
        /// The model of the current assignment.
        /// </summary>
        public IBaseModel ButtonAssignmentModel
        {
            get { return buttonAssignmentModel; }
            set { SetProperty(ref buttonAssignmentModel, value); }
        }

        /// <summary>
        /// Turbo settings used when the button is a keyboard key.
        /// </summary>
        public TurboModeModel TurboModeKeyboard
        {
            get { return turboModeKeyboard; }
            set { SetProperty(ref turboModeKeyboard, value); }
        }

        /// <summary>
        /// Turbo settings used when the button is a mouse function.
        /// </summary>
        public TurboModeModel TurboModeMouse
        {
            get { return turboModeMouse; }
            set { SetProperty(ref turboModeMouse, value); }
        }

        /// <summary>
        /// The device mapping of the button. Setting it calls <see cref="SetBind"/>.
        /// </summary>
        public Mapping Mapping
        {
            get { return mapping; }
            set
            {
                SetProperty(ref mapping, value);
                SetBind?.Invoke();
            }
        }

        /// <summary>
        /// Called whenever <see cref="Mapping"/> is set, so the owner can refresh what depends on it.
        /// </summary>
        public Action SetBind { get; set; }

        #endregion
    }
}
