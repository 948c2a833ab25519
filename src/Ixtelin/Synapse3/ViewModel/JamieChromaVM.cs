using Contract.Common;
using Contract.MappingsLib;
using Ixtelin.JamieChroma.UI;
using Ixtelin.JamieT2V2ViewModel;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.CommonViews.GameMode;
using Ixtelin.Synapse3.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Ixtelin.Synapse3.ViewModel
{
    /// <summary>
    /// The DataContext of the panel: the device model, the selected profile and its on-board
    /// memory, the stored macros and the game mode. The on-board memory has five slots, filled
    /// with the device's profiles in the device service's order.
    /// </summary>
    public class JamieChromaVM : ObservableObjectModel
    {
        #region Constants

        /// <summary>
        /// Number of on-board memory slots.
        /// </summary>
        private const int OBM_SLOT_COUNT = 5;

        /// <summary>
        /// Resource key of the text shown in an empty on-board memory slot.
        /// </summary>
        private const string DRAG_HERE_RESOURCE_KEY = "DragHereText";

        #endregion

        #region Fields

        private readonly MainControl _owner;
        private readonly System.Windows.Shapes.Path _memoryIcon;
        private readonly Model.JamieChroma _jamieChroma = new Model.JamieChroma();

        /// <summary>
        /// Names of the macros the device's active profile plays (the panel's stored macros list).
        /// </summary>
        private readonly ObservableCollection<string> _storedMacros = new ObservableCollection<string>();

        private bool _consolViewChecked;

        /// <summary>
        /// Fill of the memory icon per slot, in slot order (White, Red, Lime, Blue, Cyan).
        /// </summary>
        private static readonly Brush[] SlotBrushes = { Brushes.White, Brushes.Red, Brushes.Lime, Brushes.Blue, Brushes.Cyan };

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the view model of <paramref name="owner"/>. The memory icon shows the slot
        /// colour of the selected profile. The busy animation stays the panel's to show and hide
        /// around device requests. The controls may be null (the macro-only panel).
        /// </summary>
        public JamieChromaVM(CheckBox busyAnimation, MainControl owner, System.Windows.Shapes.Path memoryIcon)
        {
            _owner = owner;
            _memoryIcon = memoryIcon;
            GameModeVm = new GameModeViewModel();
            _jamieChroma.PropertyChanged += JamieChroma_PropertyChanged;
            BindOwnerLists();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The device model.
        /// </summary>
        public Model.JamieChroma GetJamieChroma
        {
            get { return _jamieChroma; }
        }

        /// <summary>
        /// The selected profile (the model's).
        /// </summary>
        public JamieChromaProfile SelectedProfile
        {
            get { return _jamieChroma.SelectedProfile; }
        }

        /// <summary>
        /// The device's profiles (the model's list; setting it replaces the model's list).
        /// </summary>
        public ObservableCollection<JamieChromaProfile> GetProfileList
        {
            get { return _jamieChroma.GetProfileList; }
            set { _jamieChroma.GetProfileList = value; }
        }

        /// <summary>
        /// The game mode's view model.
        /// </summary>
        public GameModeViewModel GameModeVm { get; }

        /// <summary>
        /// Whether the console view is chosen.
        /// </summary>
        public bool ConsolViewChecked
        {
            get { return _consolViewChecked; }
            set { SetProperty(ref _consolViewChecked, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fills the memory icon with the colour of the slot holding <paramref name="profile"/>,
        /// or with the panel's foreground (theme) colour when it is in no slot.
        /// </summary>
        public void SetMemoryIconColor(Profile profile)
        {
            if (_memoryIcon == null)
            {
                return;
            }
            JamieChromaOnBoardMemory slot = profile == null ? null
                : _jamieChroma.JamieChromaOnBoardMemoryList.FirstOrDefault(s => s.Profile.DeviceProfile.ProfileId == profile.ProfileId);
            _memoryIcon.Fill = slot != null ? SlotBrushes[slot.Index] : (_owner?.Foreground ?? Brushes.Gray);
        }

        /// <summary>
        /// Points the keyswitch optimization control at the selected profile. Safe to call from
        /// a worker thread.
        /// </summary>
        public void LoadKeyswitchOptimization()
        {
            if (_owner?.KeyswitchProp == null)
            {
                return;
            }
            _owner.Dispatcher.Invoke(() =>
            {
                _owner.KeyswitchProp.DataContext = _jamieChroma.SelectedProfile?.DeviceProfile;
            });
        }

        /// <summary>
        /// Rebuilds the five on-board memory slots from the device's profiles (read from the
        /// device service off the UI thread) and recolours the memory icon. Slots past the
        /// device's last profile are empty.
        /// </summary>
        public async Task InitializeOBM()
        {
            long handle = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle;
            List<Profile> deviceProfiles = await Task.Run(() =>
            {
                using (ProfileControllerClient client = new ProfileControllerClient())
                {
                    return client.GetProfilesByDeviceHandle(handle) ?? new List<Profile>();
                }
            });

            UIHelper.Instance.RunOnUI(() =>
            {
                ObservableCollection<JamieChromaOnBoardMemory> slots = _jamieChroma.JamieChromaOnBoardMemoryList;
                slots.Clear();
                for (int index = 0; index < OBM_SLOT_COUNT; index++)
                {
                    JamieChromaProfile profile;
                    if (index < deviceProfiles.Count)
                    {
                        Profile deviceProfile = deviceProfiles[index];
                        // The panel's own profile object is used when it has one, so renames
                        // made through the panel show in the slot too.
                        profile = GetProfileList.FirstOrDefault(p => p.DeviceProfile?.ProfileId == deviceProfile.ProfileId)
                            ?? new JamieChromaProfile { DeviceProfile = deviceProfile, ProfileNameLocal = deviceProfile.Name };
                    }
                    else
                    {
                        profile = new JamieChromaProfile { DeviceProfile = new Profile() };
                    }
                    slots.Add(new JamieChromaOnBoardMemory(index, profile));
                }
                AddDragHereText();
                SetMemoryIconColor(_jamieChroma.SelectedProfile?.DeviceProfile);
            });
        }

        /// <summary>
        /// Reloads the names of the macros the device's active profile plays (read from the
        /// device service off the UI thread).
        /// </summary>
        public async Task UpdateStoredMacrosList()
        {
            long handle = ApplicationSetting.GetApplicationSettingInstance().CurrentDevice.Handle;
            List<string> names = await Task.Run(() =>
            {
                List<string> result = new List<string>();
                Mappings mappings;
                using (MappingClient mappingClient = new MappingClient())
                {
                    mappings = mappingClient.GetByDeviceHandle(handle);
                }
                if (mappings?.MappingList == null)
                {
                    return result;
                }
                IEnumerable<Guid> macroIds = mappings.MappingList
                    .Where(m => m.MappingGroup == MappingGroup.Macro && m.MacroGroup != null && m.MacroGroup.Id != Guid.Empty)
                    .Select(m => m.MacroGroup.Id)
                    .Distinct();
                using (MacroClient macroClient = new MacroClient())
                {
                    foreach (Guid id in macroIds)
                    {
                        var macro = macroClient.Get(id);
                        if (macro != null)
                        {
                            result.Add(macro.Name);
                        }
                    }
                }
                return result;
            });

            UIHelper.Instance.RunOnUI(() =>
            {
                _storedMacros.Clear();
                foreach (string name in names.OrderBy(n => n))
                {
                    _storedMacros.Add(name);
                }
            });
        }

        /// <summary>
        /// Shows the "drag here" text in every empty on-board memory slot (current language).
        /// </summary>
        public void AddDragHereText()
        {
            string text = Application.Current?.TryFindResource(DRAG_HERE_RESOURCE_KEY) as string ?? string.Empty;
            foreach (JamieChromaOnBoardMemory slot in _jamieChroma.JamieChromaOnBoardMemoryList)
            {
                if (slot.Profile.DeviceProfile.ProfileId == Guid.Empty)
                {
                    slot.Profile.ProfileNameLocal = text;
                }
            }
        }

        /// <summary>
        /// Detaches the view model from the device model (the panel is unloaded).
        /// </summary>
        public void UnsubscribeEvents()
        {
            _jamieChroma.PropertyChanged -= JamieChroma_PropertyChanged;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Announces the model's profile changes as this view model's, for bindings on the panel.
        /// </summary>
        private void JamieChroma_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Model.JamieChroma.SelectedProfile) || e.PropertyName == nameof(Model.JamieChroma.GetProfileList))
            {
                OnPropertyChanged(e.PropertyName);
            }
        }

        /// <summary>
        /// Shows the slots, the profiles and the stored macros in the panel's on-board memory
        /// lists, and ties the Hypershift toggle to the selected profile's dual mode.
        /// </summary>
        private void BindOwnerLists()
        {
            if (_owner == null)
            {
                return;
            }
            if (_owner.onBoardProfilesList != null)
            {
                _owner.onBoardProfilesList.ItemsSource = _jamieChroma.JamieChromaOnBoardMemoryList;
                _owner.onBoardProfilesList.DisplayMemberPath = "Profile.ProfileNameLocal";
            }
            if (_owner.profilesList != null)
            {
                _owner.profilesList.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(GetProfileList)) { Source = this });
                _owner.profilesList.DisplayMemberPath = nameof(JamieChromaProfile.ProfileNameLocal);
            }
            if (_owner.macrosList != null)
            {
                _owner.macrosList.ItemsSource = _storedMacros;
            }
            if (_owner.btnDualModeToggle != null)
            {
                _owner.btnDualModeToggle.SetBinding(ToggleButton.IsCheckedProperty,
                    new Binding("GetJamieChroma.SelectedProfile.IsDualMode") { Source = this, Mode = BindingMode.TwoWay });
            }
        }

        #endregion
    }
}
