using System;
using System.Linq;
using Ixtelin.Synapse3.Common;
using Ixtelin.JamieT2V2ViewModel;

namespace Ixtelin.JamieChroma.UI
{
    public partial class MainControl
    {
        #region Members

        /// <summary>
        /// The most recently constructed panel. CommonNavigationViewControl returns it.
        /// </summary>
        public static MainControl Instance { get; private set; }

        /// <summary>
        /// Set at the end of the constructors' setup. AssignAllNavigations does nothing before.
        /// </summary>
        private bool _bInitializationCompleted;

        /// <summary>
        /// Set while the Customize tab that BuildLayout selects is not yet in the navigation
        /// history; MainControl_Loaded records it and clears the flag.
        /// </summary>
        private bool isFirstVisitUnrecorded;

        /// <summary>
        /// Idle time counted for the macro host. PasteIdleTimerReset clears it.
        /// </summary>
        public int IdleTimerTime { get; set; }

        /// <summary>
        /// Raised when the macro data that MainControl(string forMacro) loads is ready.
        /// </summary>
        public event EventHandler MacroDataLoaded;

        /// <summary>
        /// The panel's customize view, whose button actions CustomView refreshes.
        /// </summary>
        private ICustomizeView view
        {
            get { return m_jamieChromaCustomizeViewControl; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the panel's visual tree. Each constructor calls it once.
        /// </summary>
        public void InitializeComponent()
        {
            BuildLayout();
        }

        /// <summary>
        /// Sets up what the common-navigation and macro-host members need: the shared instance,
        /// the inter-device lighting panel, the button assignment model and the profile switch.
        /// Each constructor calls it once, after InitializeComponent.
        /// </summary>
        private void InitializeCommonNavigation()
        {
            Instance = this;
            Common.Common.pCommonNavigationInterface = this;
            _IDLightingOnOffPanel = new LightingViewModel();
            if (JamieChromaModel.Instance.JamieChromaViewModel == null)
            {
                JamieChromaModel.Instance.JamieChromaViewModel = new JamieChromaViewModel();
            }
            _IDLightingOnOffPanel.BindToView(IDLightingEffects, false);
            Common.Common.Instance.InitializeButtonAssignment(JamieChromaModel.Instance.JamieChromaViewModel.ButtonAssignmentModel);
            UI.SwitchProfileControl.Instance.SetProfileInformation();
            _bInitializationCompleted = true;
        }

        private void RaiseMacroDataLoadedEvent()
        {
            MacroDataLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The button list can be used only while the selected profile has buttons to assign.
        /// </summary>
        private void CheckButtonAssignUiEnableStatus()
        {
            pnlButtonListing.IsEnabled = ButtonAssignmentModel.Instance.ButtonList.Any();
        }

        /// <summary>
        /// Index in the panel's effect list of the effect with this guid, or -1 when none has it.
        /// </summary>
        private int IndexOfInterDeviceLightingEffect(string guid, LightingViewModel panel)
        {
            var effect = panel.EffectList.FirstOrDefault(p => p.Guid == guid);
            return effect == null ? -1 : panel.EffectList.IndexOf(effect);
        }

        #endregion
    }
}
