/*
 * Instrument configuration model. It adds a GC wait timeout, an instrument ID and a default method
 * file extension to ConfigurationBase and sets defaults for these and the trays. It can be built
 * by copying another IConfigurationModel or cloned shallowly.
 */
using System;
using Belrador.MVVM.Models;
using Belrador.Instruments.AutoSamplers.E7650.Models;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using Belrador.MVVM.Interfaces;
using System.Reflection;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Modules.Configuration.Models
{
    [Serializable]
    public class ConfigurationModel : ConfigurationBase, IConfigurationModel, IFileModel<ConfigurationModel>, IShallowCloneable<ConfigurationModel>
    {
        #region Fields

        private double _GCWaitTimeOut;
        private string _InstrumentID;
        private ExtensionTypes _DefaultMethodExtension;

        #endregion
        #region Constructors

        public ConfigurationModel() { SetDefaultValues(); }
        /// <summary>
        /// Copies every public property of this type, by name, from copy through reflection.
        /// SetDefaultValues is not called here. Any exception, such as a property the copy's type
        /// lacks or one without a setter, stops the copy where it occurs and is swallowed;
        /// properties not yet copied keep their field defaults.
        /// </summary>
        internal ConfigurationModel(IConfigurationModel copy)
        {
            try
            {
                PropertyInfo[] properties = this.GetType().GetProperties();

                Type type = copy.GetType();
                foreach (PropertyInfo property in properties)
                {
                    property.SetValue(this, type.GetProperty(property.Name).GetValue(copy));
                }
            }
            catch { }
        }

        #endregion
        #region Properties
        public double GCWaitTimeOut
        {
            get { return _GCWaitTimeOut; }

            set { SetProperty(ref _GCWaitTimeOut, value, "GCWaitTimeOut"); }
        }

        public ExtensionTypes DefaultMethodExtension
        {
            get { return _DefaultMethodExtension; }

            set { SetProperty(ref _DefaultMethodExtension, value, "DefaultMethodExtension"); }
        }

        public string InstrumentID
        {
            get { return _InstrumentID; }

            set { SetProperty(ref _InstrumentID, value, "InstrumentID"); }
        }


        #endregion
        #region Methods

        public override void SetDefaultValues()
        {
            // Base defaults come first, so the values below override any the base sets for the
            // same properties.
            base.SetDefaultValues();

            this.GCWaitTimeOut = 10;
            this.TrayA = TrayOptions.None;
            this.TrayB = TrayOptions.None;
            this.InstrumentID = "Belrador";
            this.DefaultMethodExtension = ExtensionTypes.LX;
        }
        public ConfigurationModel ShallowClone()
        {
            // MemberwiseClone copies fields, so reference-type fields are shared with the
            // original.
            return (ConfigurationModel)MemberwiseClone();
        }
        #endregion

        
    }//end of class
}//end of namespace
