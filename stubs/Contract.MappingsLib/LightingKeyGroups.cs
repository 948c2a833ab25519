// Stand-in for the device service (Contract.MappingsLib): the key-lighting data of an inter-device assignment (which keys light with which lightpack).
using System.Collections.Generic;
using Contract.Common;
using Contract.LightingEffectsLib;

namespace Contract.MappingsLib
{
    /// <summary>
    /// One key lit by a lighting effect.
    /// </summary>
    public class KeyMap
    {
        /// <summary>
        /// The key.
        /// </summary>
        public KeyInput KeyInput { get; set; }

        /// <summary>
        /// Guid (text) of the key's group.
        /// </summary>
        public string GroupGuid { get; set; }

        /// <summary>
        /// Name of the effect lighting the key.
        /// </summary>
        public string LightingEffectName { get; set; }

        /// <summary>
        /// Guid (text) of the effect lighting the key.
        /// </summary>
        public string LightingEffectGuid { get; set; }
    }

    /// <summary>
    /// A named set of key groups sharing one lightpack.
    /// </summary>
    public class KeyGroups
    {
        /// <summary>
        /// Name of the set.
        /// </summary>
        public string _Name { get; set; }

        /// <summary>
        /// Guid (text) of the lightpack.
        /// </summary>
        public string LightpackGuid { get; set; }

        /// <summary>
        /// Application modes the set applies in (0 = all).
        /// </summary>
        public int ApplicationModes { get; set; }

        /// <summary>
        /// The key groups.
        /// </summary>
        public ObservableList<KeyGroup> KeyGrouping { get; set; }
    }

    /// <summary>
    /// The lighting an inter-device assignment brings: its keys and its lightpacks.
    /// </summary>
    public class InterdeviceGroups
    {
        /// <summary>
        /// Keys lit.
        /// </summary>
        public KeyGroups KeymapGroup { get; set; }

        /// <summary>
        /// Name of the lighting.
        /// </summary>
        public string _Name { get; set; }

        /// <summary>
        /// Guid (text) of the lightpack.
        /// </summary>
        public string LightpackGuid { get; set; }

        /// <summary>
        /// Description of the lighting.
        /// </summary>
        public string _Description { get; set; }

        /// <summary>
        /// The lightpacks.
        /// </summary>
        public List<TLightpackGrouping> Lightpacks { get; set; }
    }
}
