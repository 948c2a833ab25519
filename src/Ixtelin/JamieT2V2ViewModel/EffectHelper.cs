using Contract.MappingsLib;
using System.Linq;

namespace Ixtelin.JamieT2V2ViewModel
{
    /// <summary>
    /// Sets a lighting selection from a mapping.
    /// </summary>
    public class EffectHelper
    {
        private static readonly EffectHelper _Instance = new EffectHelper();

        /// <summary>
        /// The single instance.
        /// </summary>
        public static EffectHelper Instance
        {
            get { return _Instance; }
        }

        private EffectHelper()
        {
        }

        /// <summary>
        /// Selects on the panel the light pack of the given guid, or, when it is null, the
        /// mapping's inter-device light pack. Without a mapping, an inter-device group or a
        /// matching light pack, the panel's "no effect" entry is selected.
        /// </summary>
        public void SetEffectSelection(Mapping mapping, LightingViewModel panel, string lightpackGuid)
        {
            if (lightpackGuid == null && mapping != null && mapping.InterDeviceGroup != null)
            {
                lightpackGuid = mapping.InterDeviceGroup.LightpackGuid.ToString();
            }
            IDLEffectViewModel effect = lightpackGuid == null ? null : panel.EffectList.FirstOrDefault(p => p.Guid == lightpackGuid);
            panel.SelectedIndex = effect == null ? panel.NoEffectIndex : panel.EffectList.IndexOf(effect);
        }
    }
}
