using Contract.LightingEffectsLib;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// An entry of the lighting effect list: a light pack of the device service, or the
    /// "no effect" entry.
    /// </summary>
    public class IDLEffectViewModel : LightingEffects
    {
        /// <summary>
        /// The guid of the "no effect" entry.
        /// </summary>
        internal const string NoEffectGuid = "-1";

        /// <summary>
        /// Creates the entry of a light pack.
        /// </summary>
        public IDLEffectViewModel(LightingEffects lightPack)
        {
            base.Guid = lightPack.Guid;
            Guid = lightPack.Guid.ToString();
            Name = lightPack.Name;
            _Model = new IDLEffectModel
            {
                IsInterDeviceLightingPanel = lightPack._Model != null && lightPack._Model.IsInterDeviceLightingPanel
            };
            base._Model = _Model;
        }

        /// <summary>
        /// Creates the "no effect" entry.
        /// </summary>
        internal IDLEffectViewModel(string name)
        {
            Guid = NoEffectGuid;
            Name = name;
            _Model = new IDLEffectModel();
            base._Model = _Model;
        }

        /// <summary>
        /// The light pack's guid as text; "-1" for the "no effect" entry.
        /// </summary>
        public new string Guid { get; private set; }

        /// <summary>
        /// The entry's model, which also switches between its lighting panels.
        /// </summary>
        public new IDLEffectModel _Model { get; private set; }
    }

    /// <summary>
    /// The model of a lighting effect entry: which of its two panels, the lighting effect panel or
    /// the inter-device lighting panel, is visible.
    /// </summary>
    public class IDLEffectModel : LightingEffectsModel
    {
        /// <summary>
        /// Whether the lighting effect panel is shown.
        /// </summary>
        public bool IsLightingEffectPanelVisible { get; private set; } = true;

        /// <summary>
        /// Whether the inter-device lighting panel is shown.
        /// </summary>
        public bool IsInterDeviceLightingPanelVisible { get; private set; }

        /// <summary>
        /// Hides the lighting effect panel.
        /// </summary>
        public void HideLightingEffectPanel()
        {
            IsLightingEffectPanelVisible = false;
        }

        /// <summary>
        /// Shows the lighting effect panel.
        /// </summary>
        public void ShowLightingEffectPanel()
        {
            IsLightingEffectPanelVisible = true;
        }

        /// <summary>
        /// Hides the inter-device lighting panel.
        /// </summary>
        public void HideInterDeviceLightingPanel()
        {
            IsInterDeviceLightingPanelVisible = false;
        }

        /// <summary>
        /// Shows the inter-device lighting panel.
        /// </summary>
        public void ShowInterDeviceLightingEffectPanel()
        {
            IsInterDeviceLightingPanelVisible = true;
        }
    }
}
