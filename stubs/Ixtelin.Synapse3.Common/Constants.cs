// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's module codes.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// Codes of the host's modules; each is also the resource key of the module's name.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The lighting module.
        /// </summary>
        public const string IXTELIN_CHROMA_MODULE = "IXTELIN_CHROMA_MODULE";

        /// <summary>
        /// The macro module.
        /// </summary>
        public const string IXTELIN_MACRO_MODULE = "IXTELIN_MACRO_MODULE";
    }
}
