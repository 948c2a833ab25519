// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): one multimedia function of the list.
namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// A multimedia function offered by MultimediaModel.
    /// </summary>
    public class MultimediaFunction
    {
        /// <summary>
        /// The shown text.
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// The function's id.
        /// </summary>
        public int Id { get; set; }
    }
}
