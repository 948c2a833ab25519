// Stand-in for the device service (Contract.MappingsLib): the modifier and left/right flags of a keyboard key.
using System;

namespace Contract.MappingsLib
{
    /// <summary>
    /// Flags sent with a keyboard key. The low 12 bits are left to the host's modifier-key bits.
    /// </summary>
    [Flags]
    public enum Modifier
    {
        /// <summary>No flag.</summary>
        None = 0,

        /// <summary>The key is the extended (numpad/navigation) variant of its scan code.</summary>
        NUMPAD = 0x1000,

        /// <summary>Another name of the NUMPAD flag (names that stand for one flag share its value).</summary>
        Imitate = NUMPAD
    }

    /// <summary>
    /// Which of the left/right twins a key is.
    /// </summary>
    public enum ExtendedKey
    {
        /// <summary>Not told.</summary>
        None = 0,

        /// <summary>The left key (not extended).</summary>
        LEFT = 1,

        /// <summary>The right key (extended).</summary>
        RIGHT = 2
    }
}
