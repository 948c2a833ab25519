// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): a group of buttons shown together, as read from the button-list file.
using System.Collections.ObjectModel;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// A group of the device's buttons with the picture that shows them. Read from JSON.
    /// </summary>
    public class ButtonGroup : ObservableObjectModel
    {
        private ObservableCollection<ButtonModel> buttonList = new ObservableCollection<ButtonModel>();
        private string groupImage;
        private bool isGroupVisible = true;

        /// <summary>
        /// The buttons of the group.
        /// </summary>
        public ObservableCollection<ButtonModel> ButtonList
        {
            get { return buttonList; }
            set { SetProperty(ref buttonList, value); }
        }

        /// <summary>
        /// Pack URI of the group's picture.
        /// </summary>
        public string GroupImage
        {
            get { return groupImage; }
            set { SetProperty(ref groupImage, value); }
        }

        /// <summary>
        /// Whether the group is shown.
        /// </summary>
        public bool IsGroupVisible
        {
            get { return isGroupVisible; }
            set { SetProperty(ref isGroupVisible, value); }
        }
    }
}
