// Stand-in for the device service (Contract.LightingEffectsLib): the data of combined (background and per-key) lighting effects.
using System.Collections.Generic;

namespace Contract.LightingEffectsLib
{
    /// <summary>
    /// Lighting effects.
    /// </summary>
    public enum LightingEffect
    {
        Static = 0
    }

    /// <summary>
    /// How an effect is coloured.
    /// </summary>
    public enum LightingTypeV2
    {
        SingleColor = 0
    }

    /// <summary>
    /// An ARGB colour.
    /// </summary>
    public class BRgbColor
    {
        /// <summary>Alpha.</summary>
        public byte a { get; set; }

        /// <summary>Red.</summary>
        public byte r { get; set; }

        /// <summary>Green.</summary>
        public byte g { get; set; }

        /// <summary>Blue.</summary>
        public byte b { get; set; }
    }

    /// <summary>
    /// The colouring type of an effect.
    /// </summary>
    public class BLightingTypeCombined
    {
        /// <summary>
        /// A colouring of the given type.
        /// </summary>
        public BLightingTypeCombined(LightingTypeV2 type)
        {
            Type = type;
        }

        /// <summary>
        /// The colouring type.
        /// </summary>
        public LightingTypeV2 Type { get; }
    }

    /// <summary>
    /// One lighting effect with its colour and brightness.
    /// </summary>
    public class BLightingEffect
    {
        /// <summary>The effect.</summary>
        public LightingEffect LightingEffect { get; set; }

        /// <summary>Brightness in percent.</summary>
        public int BrightnessPercentage { get; set; }

        /// <summary>Colour of the effect.</summary>
        public BRgbColor Color { get; set; }

        /// <summary>Colouring type of the effect.</summary>
        public BLightingTypeCombined LightingType { get; set; }
    }

    /// <summary>
    /// A named background made of lighting effects.
    /// </summary>
    public class BBackgroundLightingEffect
    {
        /// <summary>Name of the background.</summary>
        public string _Name { get; set; }

        /// <summary>The effects.</summary>
        public List<BLightingEffect> LightingEffects { get; set; }
    }

    /// <summary>
    /// A lightpack of an inter-device lighting.
    /// </summary>
    public class TLightpackGrouping
    {
        /// <summary>Guid (text) of the lightpack.</summary>
        public string Guid { get; set; }

        /// <summary>Name of the lightpack.</summary>
        public string Name { get; set; }

        /// <summary>Whether the lightpack is saved.</summary>
        public bool IsSaved { get; set; }

        /// <summary>Background of the lightpack.</summary>
        public BBackgroundLightingEffect LightingEffects { get; set; }
    }
}
