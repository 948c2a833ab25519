// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's client of the device service's macros.
using System;
using System.Collections.Generic;
using System.Linq;
using Contract.Common;
using Contract.MacroLib;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Reads the macros the device service holds and adds new ones.
    /// </summary>
    public class MacroClient : IDisposable
    {
        /// <summary>
        /// The macro with id <paramref name="id"/>, or null.
        /// </summary>
        public Macro Get(Guid id)
        {
            return DeviceStore.GetMacro(id);
        }

        /// <summary>
        /// Every macro, as a list of headers (id, name and kind only).
        /// </summary>
        public List<Macro> GetAllNameAndIdOnly()
        {
            return DeviceStore.GetMacros()
                              .Select(m => new Macro { Guid = m.Guid, Name = m.Name, Type = m.Type })
                              .ToList();
        }

        /// <summary>
        /// Adds a macro (as the macro module does once it has recorded one) and returns it with the
        /// id the device service gave it.
        /// </summary>
        public Macro Create(string name, MacroType type)
        {
            return DeviceStore.AddMacro(name, type);
        }

        /// <summary>
        /// Nothing to release: the store lives in this process.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
