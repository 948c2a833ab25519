using Contract.LightingEffectsLib;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// A light pack selection: the device service's light packs after a "no effect" entry, the
    /// selected one and whether the effect is on. It is bound to a view's "cmbLightingEffects"
    /// combo box.
    /// </summary>
    public class LightingViewModel : INotifyPropertyChanged
    {
        #region Member Variable

        private int _SelectedIndex;
        private string _SelectedEffectGuid = IDLEffectViewModel.NoEffectGuid;
        private bool _IsEffectOn;

        #endregion Member Variable

        /// <summary>
        /// Raised when the selection changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Loads the light packs from the device service; "no effect" is selected.
        /// </summary>
        public LightingViewModel()
        {
            EffectList = new List<IDLEffectViewModel> { new IDLEffectViewModel("No Effect") };
            using (LightingEffectsClient client = new LightingEffectsClient())
            {
                List<LightingEffects> lightPacks = client.LoadLightPacsSync();
                if (lightPacks != null)
                {
                    lightPacks.ForEach(p => EffectList.Add(new IDLEffectViewModel(p)));
                }
            }
            _SelectedIndex = NoEffectIndex;
        }

        #region Properties

        /// <summary>
        /// The "no effect" entry, then one entry per light pack.
        /// </summary>
        public List<IDLEffectViewModel> EffectList { get; private set; }

        /// <summary>
        /// The index of the "no effect" entry.
        /// </summary>
        public int NoEffectIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// The entry selected when lighting is switched on from "no effect": the first light pack,
        /// or "no effect" when there is none.
        /// </summary>
        public int DefaultNoBrightnessEffectIndex
        {
            get { return EffectList.Count > NoEffectIndex + 1 ? NoEffectIndex + 1 : NoEffectIndex; }
        }

        /// <summary>
        /// The selected entry. Selecting an entry of the list also sets SelectedEffectGuid to its
        /// guid and IsEffectOn to whether it is a light pack.
        /// </summary>
        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
                OnPropertyChanged(nameof(SelectedIndex));
                if (value >= 0 && value < EffectList.Count)
                {
                    SelectedEffectGuid = EffectList[value].Guid;
                    IsEffectOn = value != NoEffectIndex;
                }
            }
        }

        /// <summary>
        /// The guid of the selected light pack; "-1" for no effect.
        /// </summary>
        public string SelectedEffectGuid
        {
            get { return _SelectedEffectGuid; }
            set
            {
                _SelectedEffectGuid = value;
                OnPropertyChanged(nameof(SelectedEffectGuid));
            }
        }

        /// <summary>
        /// Whether a lighting effect is on.
        /// </summary>
        public bool IsEffectOn
        {
            get { return _IsEffectOn; }
            set
            {
                _IsEffectOn = value;
                OnPropertyChanged(nameof(IsEffectOn));
            }
        }

        #endregion Properties

        /// <summary>
        /// Binds the view's "cmbLightingEffects" combo box to the list and the selection. With
        /// setDataContext, the model also becomes the DataContext of the whole view.
        /// </summary>
        public void BindToView(FrameworkElement view, bool setDataContext)
        {
            if (setDataContext)
            {
                view.DataContext = this;
            }
            ComboBox comboBox = view.FindName("cmbLightingEffects") as ComboBox;
            if (comboBox == null)
            {
                return;
            }
            comboBox.DisplayMemberPath = nameof(IDLEffectViewModel.Name);
            comboBox.SetBinding(ComboBox.ItemsSourceProperty, new Binding(nameof(EffectList)) { Source = this });
            comboBox.SetBinding(ComboBox.SelectedIndexProperty, new Binding(nameof(SelectedIndex)) { Source = this, Mode = BindingMode.TwoWay });
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
