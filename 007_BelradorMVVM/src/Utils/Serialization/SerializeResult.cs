/*
 * Reports the outcome of a Serialize call. It only forwards its four values to
 * SerializationResultBase and adds no model.
 */
namespace Belrador.MVVM.Utils.Serialization
{
    public sealed class SerializeResult
        : SerializationResultBase
    {
        #region Constructors

        public SerializeResult
            (
                bool wasSuccessful,
                string errorMessage,
                bool wasStreamWriterError,
                bool wasXmlSerializerError
            )
            : base
            (
                wasSuccessful,
                errorMessage,
                wasStreamWriterError,
                wasXmlSerializerError
            )
        {
        }

        #endregion
    }
}
