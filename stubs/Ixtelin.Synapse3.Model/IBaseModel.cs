// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Model): the contract of every button-assignment model.
namespace Ixtelin.Synapse3.Model
{
    /// <summary>
    /// A button-assignment model: the values one assignment editor works on.
    /// </summary>
    public interface IBaseModel
    {
        /// <summary>
        /// True when <paramref name="other"/> is the same kind of model holding the same assignment values.
        /// </summary>
        bool Compare(IBaseModel other);

        /// <summary>
        /// Rebuilds the texts the model shows after the application language changed.
        /// </summary>
        void UpdateTranslations();
    }
}
