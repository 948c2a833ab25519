// Stand-in for the configurator host's framework (Synapse3.Macros.Common.Utilities): the modifier bits of recorded keys.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Keys = System.Windows.Forms.Keys;

namespace Synapse3.Macros.Common.Utilities
{
    /// <summary>
    /// Converts the modifier keys held with a recorded key to the modifier bits a key mapping
    /// stores (the low 12 bits of Contract.MappingsLib.Modifier), and those bits to text.
    /// </summary>
    public static class RzKeyConverter
    {
        #region Modifier bits

        private const int LeftShift = 0x001;
        private const int RightShift = 0x002;
        private const int LeftCtrl = 0x004;
        private const int RightCtrl = 0x008;
        private const int LeftAlt = 0x010;
        private const int RightAlt = 0x020;
        private const int LeftWin = 0x040;
        private const int RightWin = 0x080;
        private const int ModifierMask = 0xFFF;

        /// <summary>
        /// Each modifier bit with its key, its own key codes and its name, in the order names are written.
        /// </summary>
        private static readonly List<ModifierKey> modifiers = new List<ModifierKey>
        {
            new ModifierKey(LeftCtrl, Key.LeftCtrl, "Ctrl", Keys.LControlKey, Keys.ControlKey),
            new ModifierKey(RightCtrl, Key.RightCtrl, "Right Ctrl", Keys.RControlKey, Keys.ControlKey),
            new ModifierKey(LeftShift, Key.LeftShift, "Shift", Keys.LShiftKey, Keys.ShiftKey),
            new ModifierKey(RightShift, Key.RightShift, "Right Shift", Keys.RShiftKey, Keys.ShiftKey),
            new ModifierKey(LeftAlt, Key.LeftAlt, "Alt", Keys.LMenu, Keys.Menu),
            new ModifierKey(RightAlt, Key.RightAlt, "Right Alt", Keys.RMenu, Keys.Menu),
            new ModifierKey(LeftWin, Key.LWin, "Win", Keys.LWin, Keys.LWin),
            new ModifierKey(RightWin, Key.RWin, "Right Win", Keys.RWin, Keys.RWin)
        };

        #endregion

        #region Methods

        /// <summary>
        /// The modifier bits of the modifier keys held down now, leaving out the pressed key
        /// <paramref name="keyCode"/> (a System.Windows.Forms.Keys code) itself; 0 when none is held.
        /// </summary>
        public static int GetRzModifierForMappings(int keyCode)
        {
            Keys pressed = (Keys)keyCode & Keys.KeyCode;
            int bits = 0;
            foreach (ModifierKey modifier in modifiers)
            {
                if (!modifier.IsKey(pressed) && Keyboard.IsKeyDown(modifier.Key))
                {
                    bits |= modifier.Bit;
                }
            }
            return bits;
        }

        /// <summary>
        /// The text of the modifier bits in <paramref name="modifier"/>, e.g. "Ctrl + Shift + ";
        /// empty when it holds none.
        /// </summary>
        public static string GetRzModifierName(int modifier)
        {
            return string.Concat(modifiers.Where(m => (modifier & ModifierMask & m.Bit) != 0).Select(m => m.Name + " + "));
        }

        #endregion

        /// <summary>
        /// A modifier key and its bit.
        /// </summary>
        private sealed class ModifierKey
        {
            private readonly Keys[] keyCodes;

            public ModifierKey(int bit, Key key, string name, params Keys[] keyCodes)
            {
                Bit = bit;
                Key = key;
                Name = name;
                this.keyCodes = keyCodes;
            }

            public int Bit { get; }

            public Key Key { get; }

            public string Name { get; }

            /// <summary>
            /// Whether <paramref name="pressed"/> is this modifier key itself.
            /// </summary>
            public bool IsKey(Keys pressed)
            {
                return keyCodes.Contains(pressed);
            }
        }
    }
}
