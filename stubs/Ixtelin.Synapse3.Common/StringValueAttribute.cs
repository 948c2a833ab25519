// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the text attached to an enum member.
using System;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The fixed text of an enum member, read by UtilityFunctions.GetStringValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class StringValueAttribute : Attribute
    {
        /// <summary>
        /// Attaches <paramref name="value"/> to the member.
        /// </summary>
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        /// <summary>
        /// The member's text.
        /// </summary>
        public string Value { get; }
    }
}
