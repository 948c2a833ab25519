// Stand-in for the device service (Contract.LightingEffectsLib): a light pack (a saved set of lighting effects).
using System;

namespace Contract.LightingEffectsLib
{
    /// <summary>
    /// A light pack. Guid and Id both identify it; two light packs are equal when their Guid is.
    /// </summary>
    public class LightingEffects
    {
        /// <summary>
        /// A light pack with its model.
        /// </summary>
        public LightingEffects()
        {
            _Model = new LightingEffectsModel();
        }

        /// <summary>
        /// Id of the light pack.
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Id of the light pack (the same as Guid).
        /// </summary>
        public Guid Id => Guid;

        /// <summary>
        /// Name of the light pack.
        /// </summary>
        public string Name { get; protected internal set; }

        /// <summary>
        /// The light pack's view state.
        /// </summary>
        public LightingEffectsModel _Model { get; protected set; }

        /// <summary>
        /// Light packs are equal by Guid.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is LightingEffects other && other.Guid == Guid;
        }

        /// <summary>
        /// Hash of Guid.
        /// </summary>
        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }
    }

    /// <summary>
    /// View state of a light pack.
    /// </summary>
    public class LightingEffectsModel
    {
        /// <summary>
        /// Whether the light pack is shown in the inter-device lighting panel.
        /// </summary>
        public bool IsInterDeviceLightingPanel { get; set; }
    }
}
