/*
 * Reads and writes a TModel as XML at a file path, using one XmlSerializer cached per helper
 * instance, and reports each outcome as a result object instead of throwing. Deserialize and
 * Serialize sort failures into two kinds: an exception while opening the file sets the stream
 * flag, and one from the serializer or reader sets the serializer flag. In both cases the
 * exception message is recorded and traced. GetFileVersion pulls the text between the first
 * Version tags by plain string search rather than by XML parsing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Diagnostics;

namespace Belrador.MVVM.Utils.Serialization
{
    public sealed class BelradorFileSerializationHelper<TModel>
        where TModel : class, new()
    {
        #region Fields

        /// <summary>
        /// Created on first use by GetSerializer and reused for every later call on the same helper
        /// instance.
        /// </summary>
        private XmlSerializer _Serializer;

        #endregion

        #region Methods

        /// <summary>
        /// try's to read the Version tag in the file output
        /// </summary>
        public string GetFileVersion(String path)
        {
            // A missing file, an empty file, a file without an opening tag, or any exception all
            // yield null.
            if (!File.Exists(path)) return null;

            try
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    string versionOpeningTag = "<Version>";
                    string versionClosingTag = "</Version>";
                    string fileText = sr.ReadToEnd();

                    if (String.IsNullOrWhiteSpace(fileText)) return null;
                    if (!fileText.Contains(versionOpeningTag)) return null;

                    int opTagLength = versionOpeningTag.Length;
                    // Worked example: for the text "x<Version>ab</Version>", the opening tag is
                    // found at 1, so opTagIndex is 10. The closing tag is at 12, so vSize is 2 and
                    // Substring returns "ab".
                    int opTagIndex = fileText.IndexOf(versionOpeningTag) + opTagLength;
                    int clTagIndex = fileText.IndexOf(versionClosingTag);
                    int vSize = Math.Abs(opTagIndex - clTagIndex);



                    string version = fileText.Substring(opTagIndex, vSize);

                    return version;

                }
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }

            return null;
        }

        public DeserializeResult<TModel> Deserialize(String path)
        {
            Boolean wasSuccessful = false;
            TModel deserializedModel = null;
            String errorMessage = "";
            Boolean wasStreamWriterError = false;
            Boolean wasXmlSerializerError = false;

            // A missing file returns early with only the error message set; both error flags stay
            // false.
            if (!File.Exists(path))
            {
                errorMessage = String.Format("File does not exist for path: {0}", path);

                return new DeserializeResult<TModel>(wasSuccessful, errorMessage, wasStreamWriterError, wasXmlSerializerError, deserializedModel);
            }

            string fileVersion = this.GetFileVersion(path);


            try
            {
                // Exceptions from opening the file reach the outer catch. Those from the reader or
                // serializer are handled by the inner catch, so a serializer failure does not also
                // set the stream flag.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        XmlSerializer serializer = GetSerializer();
                        // DTD content is ignored and no XmlResolver is set, so the reader does not
                        // fetch external resources named in the document.
                        XmlReaderSettings readerSettings = new XmlReaderSettings
                        {
                            DtdProcessing = DtdProcessing.Ignore,
                            XmlResolver = null
                        };

                        using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                        {
                            deserializedModel = serializer.Deserialize(reader) as TModel;
                        }

                        // A null result from the cast leaves wasSuccessful false with an empty
                        // error message.
                        if (deserializedModel != null) wasSuccessful = true;
                    }
                    catch (Exception ex)
                    {
                        wasXmlSerializerError = true;
                        errorMessage = ex.Message;
                        Trace.WriteLine(errorMessage);
                        Trace.WriteLine(ex.StackTrace);
                    }
                }
            }
            catch (Exception ex)
            {
                wasStreamWriterError = true;
                errorMessage = ex.Message;
                Trace.WriteLine(errorMessage);
                Trace.WriteLine(ex.StackTrace);
            }

            return new DeserializeResult<TModel>(wasSuccessful, errorMessage, wasStreamWriterError, wasXmlSerializerError, deserializedModel);
        }

        /// <summary>
        /// Lazily builds the XmlSerializer for TModel; later calls on this instance share it
        /// through _Serializer.
        /// </summary>
        private XmlSerializer GetSerializer()
        {
            if (_Serializer == null)
                _Serializer = new XmlSerializer(typeof(TModel));

            return _Serializer;
        }

        /// <summary>
        /// Takes a generic TModel and will serialize it out to the path
        /// </summary>
        public SerializeResult Serialize(String path, TModel model)
        {
            Boolean wasSuccessful = false;
            String errorMessage = "";
            Boolean wasStreamWriterError = false;
            Boolean wasXmlSerializerError = false;

            // Constructing the StreamWriter creates the file, or truncates an existing one, before
            // the serializer writes anything; a failure at that point sets the stream flag.
            try
            {
                // serialize the model out to path
                using (StreamWriter writer = new StreamWriter(path))
                {
                    try
                    {
                        XmlSerializer serializer = GetSerializer();
                        serializer.Serialize(writer, model);
                        wasSuccessful = true;
                    }
                    catch (Exception ex)
                    {
                        wasXmlSerializerError = true;
                        errorMessage = ex.Message;
                        Trace.WriteLine(errorMessage);
                        Trace.WriteLine(ex.StackTrace);
                    }


                }

            }
            catch (Exception ex)
            {
                wasStreamWriterError = true;
                errorMessage = ex.Message;
                Trace.WriteLine(errorMessage);
                Trace.WriteLine(ex.StackTrace);
            }

            return new SerializeResult(wasSuccessful, errorMessage, wasStreamWriterError, wasXmlSerializerError);
        }

        #endregion
    }
}
