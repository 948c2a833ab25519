// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the Id-to-text tables behind the models' function lists.
using System;
using System.Collections.Generic;
using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// An Id-ordered list of localized enum members: the Id of each entry is its place in a
    /// function list, its text is the member's localized value in the current language.
    /// </summary>
    internal sealed class LocalizedTable : List<KeyValuePair<int, Enum>>
    {
        /// <summary>
        /// Adds the entry <paramref name="id"/> shown as <paramref name="text"/>.
        /// </summary>
        public void Add(int id, Enum text)
        {
            Add(new KeyValuePair<int, Enum>(id, text));
        }

        /// <summary>
        /// The text of <paramref name="id"/> in the current language, or null when the table has no such Id.
        /// </summary>
        public string TextOf(int id)
        {
            foreach (KeyValuePair<int, Enum> entry in this)
            {
                if (entry.Key == id)
                {
                    return UtilityFunctions.GetLocalizedValue(entry.Value);
                }
            }
            return null;
        }
    }
}
