using Ixtelin.JamieT2V2ViewModel;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.JamieChroma.Common
{
    /// <summary>
    /// State the panel shares with its button assignment: the panel itself and whether the
    /// model has already been told about the pressed button.
    /// </summary>
    public class Common
    {
        #region Member Variable

        private static readonly Common _Instance = new Common();

        #endregion Member Variable

        #region Properties

        /// <summary>
        /// The panel whose navigation properties and data the shared parts work on. The most
        /// recently constructed panel sets it.
        /// </summary>
        public static CommonNavigationalPropertiesInterface pCommonNavigationInterface { get; set; }

        /// <summary>
        /// The single instance.
        /// </summary>
        public static Common Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// True once a button press has been passed on to the model; cleared when a new
        /// interaction starts (InitializeButtonAssignment, PasteIdleTimerReset).
        /// </summary>
        public bool NotifyModelOnButtonPressed { get; set; }

        #endregion Properties

        #region Methods

        private Common()
        {
        }

        /// <summary>
        /// Connects the button assignment model to the current panel, so that its button list is
        /// the panel's selected profile's buttons.
        /// </summary>
        public void InitializeButtonAssignment(ButtonAssignmentModel buttonAssignmentModel)
        {
            buttonAssignmentModel.Panel = pCommonNavigationInterface;
            NotifyModelOnButtonPressed = false;
        }

        /// <summary>
        /// Restarts the shared idle time after user activity: the next button press is passed on
        /// to the model again.
        /// </summary>
        public void PasteIdleTimerReset()
        {
            NotifyModelOnButtonPressed = false;
        }

        #endregion Methods
    }
}
