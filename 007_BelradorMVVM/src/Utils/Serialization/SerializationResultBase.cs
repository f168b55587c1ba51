/*
 * Carries the outcome of a file serialization call as read-only flags and a message, and
 * DeserializeResult<TModel> adds the loaded model. The non-generic BelradorFileSerializationHelper
 * lets callers give TModel as a method type argument. It builds a fresh generic helper per call,
 * so its cached XmlSerializer is not reused between calls.
 */
using System;

namespace Belrador.MVVM.Utils.Serialization
{
    public abstract class SerializationResultBase
    {
        #region Constructors

        /// <summary>
        /// Values are stored exactly as given; nothing here checks that WasSuccessful agrees with
        /// the error flags or the message.
        /// </summary>
        public SerializationResultBase
            (
                Boolean wasSuccessful,
                String errorMessage,
                Boolean wasStreamWriterError,
                Boolean wasXmlSerializerError
            )
        {
            this.WasSuccessful = wasSuccessful;
            this.ErrorMessage = errorMessage;
            this.WasStreamWriterError = wasStreamWriterError;
            this.WasXmlSerializerError = wasXmlSerializerError;

        }

        #endregion

        #region Properties

        public String ErrorMessage { get; private set; }

        public Boolean WasStreamWriterError { get; private set; }

        public Boolean WasSuccessful { get; private set; }

        public Boolean WasVersionIncompatibleError { get; private set; }

        public Boolean WasXmlSerializerError { get; private set; }

        #endregion
    }

    /// <summary>
    /// Class for Deserialize results contains TModel DeserializedModel
    /// </summary>
    public sealed class DeserializeResult<TModel>
        : SerializationResultBase
        where TModel : class
    {
        #region Constructors

        /// <summary>
        /// DeserializedModel is null whenever loading failed, because the helper passes its initial
        /// null through on every failure path.
        /// </summary>
        public DeserializeResult
            (
                Boolean wasSuccessful,
                String errorMessage,
                Boolean wasStreamWriterError,
                Boolean wasXmlSerializerError,
                TModel deserializedModel
            )
            : base
              (
                wasSuccessful,
                errorMessage,
                wasStreamWriterError,
                wasXmlSerializerError
              )
        {
            this.DeserializedModel = deserializedModel;
        }

        #endregion

        #region Properties

        public TModel DeserializedModel { get; private set; }

        #endregion
    }

    public sealed class BelradorFileSerializationHelper
    {
        #region Methods

        /// <summary>
        /// Each call builds a new generic helper, forwards the path and returns that helper's
        /// result unchanged.
        /// </summary>
        public DeserializeResult<TModel> Deserialize<TModel>(String path)
            where TModel : class, new()
        {
            BelradorFileSerializationHelper<TModel> fileSerializationHelper =
                new BelradorFileSerializationHelper<TModel>();

            return fileSerializationHelper.Deserialize(path);
        }

        /// <summary>
        /// Same pattern as Deserialize; the model is passed through without checks.
        /// </summary>
        public SerializeResult Serialize<TModel>(String path, TModel model)
            where TModel : class, new()
        {
            BelradorFileSerializationHelper<TModel> fileSerializationHelper =
                new BelradorFileSerializationHelper<TModel>();

            return fileSerializationHelper.Serialize(path, model);
        }
        #endregion

    }
}
