// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): mappings by key.
using System.Collections.Generic;
using Contract.MappingsLib;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The mappings the host hands a panel, by key.
    /// </summary>
    public class MappingData : Dictionary<string, Mapping>
    {
    }
}
