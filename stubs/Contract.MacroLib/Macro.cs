// Stand-in for the device service (Contract.MacroLib): a recorded macro.
using System;

namespace Contract.MacroLib
{
    /// <summary>
    /// A macro the device service holds.
    /// </summary>
    public class Macro
    {
        /// <summary>
        /// Id of the macro.
        /// </summary>
        public Guid Guid { get; internal set; }

        /// <summary>
        /// Name of the macro.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Kind of macro.
        /// </summary>
        public MacroType Type { get; internal set; }
    }

    /// <summary>
    /// Kinds of macro. Both continuous names stand for the continuous kind.
    /// </summary>
    public enum MacroType
    {
        /// <summary>Key and button events only.</summary>
        STANDARD = 0,
        CONTINUOUS = 1,
        Continuous = CONTINUOUS
    }
}
