// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the inter-device assignment (the button acts on another plugged device).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Contract.Common;
using Contract.KeymappingsLib;
using Contract.LightingEffectsLib;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.InterdeviceControl;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// The button changes the sensitivity, keymap or profile of another device. Besides its own
    /// properties it reports "IsSensitivityChanged" when its sensitivity model changes and
    /// "IsDevicesCollectionChanged" when the list of connected devices changes.
    /// </summary>
    [Serializable]
    public class InterdeviceModel : ObservableObjectModel, IBaseModel
    {
        /// <summary>
        /// The action of an assignment not set yet.
        /// </summary>
        private const InterDevice_ProfileNavigationAssignment NotSet = (InterDevice_ProfileNavigationAssignment)(-1);

        /// <summary>
        /// Resource keys of the options, in order.
        /// </summary>
        private static readonly string[] OptionKeys =
        {
            "INTERDEVICE_OPTION_SENSITIVITY",
            "INTERDEVICE_OPTION_SWITCHKEYMAP",
            "INTERDEVICE_OPTION_SWITCHPROFILE"
        };

        #region Fields

        private ObservableCollection<ConnectedDevice> connectedDevices;
        private ConnectedDevice selectedDevice;
        private bool isSelectedDeviceMapped;
        private InterdeviceOptions selectedOption;
        private ObservableCollection<InterdeviceOptions> options;
        private SensitivityModel objSensitivityModel;
        private InterDevice_ProfileNavigationAssignment selectedProfileAction;
        private LightingEffects selectedLightPac;
        private Keymapping selectedKeyMappingProfile;
        private Profile selectedProfile;
        private bool switchLightpacsKeymap;
        private bool switchLightpacsProfile;
        private bool valuesToBeLoaded;
        private ObservableCollection<Profile> deviceProfiles = new ObservableCollection<Profile>();
        private ObservableCollection<Keymapping> keyMappingProfiles = new ObservableCollection<Keymapping>();
        private bool showKeymaps;
        private readonly List<LightingEffects> lightPacs;

        #endregion

        /// <summary>
        /// An empty assignment: no device chosen yet, the first option (sensitivity) chosen with its
        /// first kind, no action set. Keymap switching is offered on the
        /// base layer only, so a model for the hypershift layer (<paramref name="isDualMode"/>) hides it.
        /// The lightpacs that can go with a keymap or profile are read from the lighting service; none
        /// is chosen until a light pack switch is asked for.
        /// </summary>
        public InterdeviceModel(bool isDualMode)
        {
            ConnectedDevices = new ObservableCollection<ConnectedDevice>();
            selectedDevice = new ConnectedDevice { Device = new Device(), Enabled = false };
            options = BuildOptions();
            selectedOption = options[0];
            ObjSensitivityModel = new SensitivityModel(true);
            selectedProfileAction = NotSet;
            showKeymaps = !isDualMode;
            using (LightingEffectsClient client = new LightingEffectsClient())
            {
                lightPacs = client.LoadLightPacsSync() ?? new List<LightingEffects>();
            }
        }

        #region Properties

        /// <summary>
        /// The devices that can be targeted.
        /// </summary>
        public ObservableCollection<ConnectedDevice> ConnectedDevices
        {
            get { return connectedDevices; }
            set
            {
                if (connectedDevices != null)
                {
                    connectedDevices.CollectionChanged -= ConnectedDevices_CollectionChanged;
                }
                SetProperty(ref connectedDevices, value);
                if (connectedDevices != null)
                {
                    connectedDevices.CollectionChanged += ConnectedDevices_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// The targeted device. Choosing one loads its profiles into <see cref="DeviceProfiles"/> and
        /// its keymaps into <see cref="KeyMappingProfiles"/>, and chooses the first of each.
        /// </summary>
        public ConnectedDevice SelectedDevice
        {
            get { return selectedDevice; }
            set
            {
                if (SetProperty(ref selectedDevice, value))
                {
                    LoadDeviceProfiles();
                }
            }
        }

        /// <summary>
        /// Whether the button already holds an assignment for the targeted device.
        /// </summary>
        public bool IsSelectedDeviceMapped
        {
            get { return isSelectedDeviceMapped; }
            set { SetProperty(ref isSelectedDeviceMapped, value); }
        }

        /// <summary>
        /// The chosen option. Another option sets the action back to None, since each option
        /// offers only its own actions.
        /// </summary>
        public InterdeviceOptions SelectedOption
        {
            get { return selectedOption; }
            set
            {
                if (SetProperty(ref selectedOption, value))
                {
                    SelectedProfileAction = InterDevice_ProfileNavigationAssignment.None;
                }
            }
        }

        /// <summary>
        /// The options offered.
        /// </summary>
        public ObservableCollection<InterdeviceOptions> Options
        {
            get { return options; }
            set { SetProperty(ref options, value); }
        }

        /// <summary>
        /// The sensitivity change made on the target device.
        /// </summary>
        public SensitivityModel ObjSensitivityModel
        {
            get { return objSensitivityModel; }
            set
            {
                if (objSensitivityModel != null)
                {
                    objSensitivityModel.PropertyChanged -= ObjSensitivityModel_PropertyChanged;
                    objSensitivityModel.Stage.PropertyChanged -= ObjSensitivityModel_PropertyChanged;
                }
                SetProperty(ref objSensitivityModel, value);
                if (objSensitivityModel != null)
                {
                    // The stage's X and Y are edited in place, so its changes count as well.
                    objSensitivityModel.PropertyChanged += ObjSensitivityModel_PropertyChanged;
                    objSensitivityModel.Stage.PropertyChanged += ObjSensitivityModel_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// The keymap or profile action.
        /// </summary>
        public InterDevice_ProfileNavigationAssignment SelectedProfileAction
        {
            get { return selectedProfileAction; }
            set { SetProperty(ref selectedProfileAction, value); }
        }

        /// <summary>
        /// The lightpacs that can go with the keymap or profile.
        /// </summary>
        public IEnumerable<LightingEffects> LightPacs
        {
            get { return lightPacs; }
        }

        /// <summary>
        /// The lightpac switched on with the keymap or profile; may be null.
        /// </summary>
        public LightingEffects SelectedLightPac
        {
            get { return selectedLightPac; }
            set { SetProperty(ref selectedLightPac, value); }
        }

        /// <summary>
        /// The keymap switched to. One given by its id alone (a saved one) is taken from
        /// <see cref="KeyMappingProfiles"/>, so it keeps its name.
        /// </summary>
        public Keymapping SelectedKeyMappingProfile
        {
            get { return selectedKeyMappingProfile; }
            set { SetProperty(ref selectedKeyMappingProfile, keyMappingProfiles?.FirstOrDefault(k => k.Equals(value)) ?? value); }
        }

        /// <summary>
        /// The profile switched to. One given by its id alone (a saved one) is taken from
        /// <see cref="DeviceProfiles"/>, so it keeps its name.
        /// </summary>
        public Profile SelectedProfile
        {
            get { return selectedProfile; }
            set { SetProperty(ref selectedProfile, deviceProfiles?.FirstOrDefault(p => p.Equals(value)) ?? value); }
        }

        /// <summary>
        /// Whether a lightpac is switched on with the keymap. Asking for it with none chosen
        /// chooses the first.
        /// </summary>
        public bool SwitchLightpacsKeymap
        {
            get { return switchLightpacsKeymap; }
            set
            {
                SetProperty(ref switchLightpacsKeymap, value);
                ChooseFirstLightPac(value);
            }
        }

        /// <summary>
        /// Whether a lightpac is switched on with the profile. Asking for it with none chosen
        /// chooses the first.
        /// </summary>
        public bool SwitchLightpacsProfile
        {
            get { return switchLightpacsProfile; }
            set
            {
                SetProperty(ref switchLightpacsProfile, value);
                ChooseFirstLightPac(value);
            }
        }

        /// <summary>
        /// Whether the editor restores a saved assignment rather than starting empty.
        /// </summary>
        public bool ValuesToBeLoaded
        {
            get { return valuesToBeLoaded; }
            set { SetProperty(ref valuesToBeLoaded, value); }
        }

        /// <summary>
        /// The profiles of the targeted device.
        /// </summary>
        public ObservableCollection<Profile> DeviceProfiles
        {
            get { return deviceProfiles; }
            set { SetProperty(ref deviceProfiles, value); }
        }

        /// <summary>
        /// The keymaps of the targeted device.
        /// </summary>
        public ObservableCollection<Keymapping> KeyMappingProfiles
        {
            get { return keyMappingProfiles; }
            set { SetProperty(ref keyMappingProfiles, value); }
        }

        /// <summary>
        /// Whether the keymap option is offered.
        /// </summary>
        public bool ShowKeymaps
        {
            get { return showKeymaps; }
            set { SetProperty(ref showKeymaps, value); }
        }

        /// <summary>
        /// True while the editor fills the model from a saved assignment, so those changes are not user edits.
        /// </summary>
        public bool IsCallBackFromEdit { get; set; }

        #endregion

        #region Methods

        /// <inheritdoc/>
        public bool Compare(IBaseModel other)
        {
            if (!(other is InterdeviceModel model))
            {
                return false;
            }
            return model.SelectedDevice?.Device?.Product_ID == SelectedDevice?.Device?.Product_ID
                && model.SelectedDevice?.Device?.Edition_ID == SelectedDevice?.Device?.Edition_ID
                && model.SelectedOption?.Option == SelectedOption?.Option
                && model.SelectedProfileAction == SelectedProfileAction
                && model.SelectedKeyMappingProfile?.Id == SelectedKeyMappingProfile?.Id
                && model.SelectedProfile?.ProfileId == SelectedProfile?.ProfileId
                && model.SelectedLightPac?.Guid == SelectedLightPac?.Guid
                && model.SwitchLightpacsKeymap == SwitchLightpacsKeymap
                && model.SwitchLightpacsProfile == SwitchLightpacsProfile
                && (model.ObjSensitivityModel == null ? ObjSensitivityModel == null : model.ObjSensitivityModel.Compare(ObjSensitivityModel));
        }

        /// <summary>
        /// Rebuilds the option texts and the sensitivity kinds in the current language, keeping the
        /// choices: the option's new text is the same option, so its action stays.
        /// </summary>
        public void UpdateTranslations()
        {
            InterDevice_ProfileNavigationAssignment action = selectedProfileAction;
            int index = -1;
            for (int i = 0; i < options.Count; i++)
            {
                if (options[i].Option == selectedOption?.Option)
                {
                    index = i;
                }
            }
            Options = BuildOptions();
            if (index >= 0 && index < options.Count)
            {
                SelectedOption = options[index];
            }
            SelectedProfileAction = action;
            objSensitivityModel?.UpdateTranslations();
        }

        /// <summary>
        /// Reads the profiles and keymaps of the targeted device from the device service; a device
        /// the service does not know (not plugged in) has none. The first profile and keymap are
        /// chosen, so every profile action and a keymap switch name one.
        /// </summary>
        private void LoadDeviceProfiles()
        {
            long handle = selectedDevice?.Device?.Handle ?? 0;
            List<Profile> profiles = null;
            List<Keymapping> keymaps = null;
            if (handle != 0)
            {
                using (ProfileControllerClient client = new ProfileControllerClient())
                {
                    profiles = client.GetProfilesByDeviceHandle(handle);
                }
                using (KeymappingClient client = new KeymappingClient())
                {
                    keymaps = client.GetKeymappingsByDeviceHandle(handle);
                }
            }
            DeviceProfiles = new ObservableCollection<Profile>(profiles ?? new List<Profile>());
            KeyMappingProfiles = new ObservableCollection<Keymapping>(keymaps ?? new List<Keymapping>());
            SelectedProfile = deviceProfiles.FirstOrDefault();
            SelectedKeyMappingProfile = keyMappingProfiles.FirstOrDefault();
        }

        /// <summary>
        /// Chooses the first lightpac when a lightpac switch is asked for (<paramref name="isSwitched"/>)
        /// and none is chosen, so the switch names one.
        /// </summary>
        private void ChooseFirstLightPac(bool isSwitched)
        {
            if (isSwitched && selectedLightPac == null && lightPacs.Count > 0)
            {
                SelectedLightPac = lightPacs[0];
            }
        }

        private static ObservableCollection<InterdeviceOptions> BuildOptions()
        {
            ObservableCollection<InterdeviceOptions> list = new ObservableCollection<InterdeviceOptions>();
            foreach (string key in OptionKeys)
            {
                list.Add(new InterdeviceOptions { Option = HostResource.Find(key)?.ToString() });
            }
            return list;
        }

        private void ObjSensitivityModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged("IsSensitivityChanged");
        }

        private void ConnectedDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged("IsDevicesCollectionChanged");
        }

        #endregion
    }
}
