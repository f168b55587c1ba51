/*
 * Validates the annotated properties of another object that raises property-change notifications,
 * and keeps the resulting error messages per property. The constructor scans the object's type
 * once, finding properties with validation attributes and, separately, those with a
 * RangeAttribute. ValidateProperty and ValidateProperties run the attributes against the current
 * values and store changed error lists through SetPropertyErrors. Only after that do they raise
 * ErrorsChanged and an indexer change notification. Once PreventInvalidRangeValues has been
 * called, a failing property with a range is first clamped to the nearer bound on the object and
 * then validated again.
 */
using Belrador.MVVM.Utils.Reflection;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Belrador.MVVM.Models.Base
{
    public class BindableValidator : BindableBase
    {
        /// <summary>
        /// The object whose properties are read, written back when clamping, and used as the
        /// validation context.
        /// </summary>
        private readonly INotifyPropertyChanged _EntityToValidate;
        /// <summary>
        /// Holds only properties that currently have at least one message; SetPropertyErrors
        /// removes a key once its list becomes empty.
        /// </summary>
        private IDictionary<string, ReadOnlyCollection<string>> _Errors;
        /// <summary>
        /// Starts false, so clamping stays off until PreventInvalidRangeValues is called.
        /// </summary>
        private bool _PreventInvalidRangeValues;
        private Dictionary<string, PropertyInfo> _PropertiesToValidate;
        private Dictionary<string, PropertyInfo> _PropertiesWithRangeValidation;
        private EventHandler<DataErrorsChangedEventArgs> _ErrorsChanged;

        public BindableValidator(INotifyPropertyChanged entityToValidate)
        {
            _Errors = new Dictionary<string, ReadOnlyCollection<string>>();
            _PropertiesToValidate = new Dictionary<string, PropertyInfo>();
            _PropertiesWithRangeValidation = new Dictionary<string, PropertyInfo>();


            // Must run before the scans below, because they call GetType on the argument.
            if (entityToValidate == null)
                throw new ArgumentNullException(
                                PropertySupport.ExtractPropertyName(() => entityToValidate));

            LoadPropertiesToValidate(entityToValidate);
            LoadPropertiesWithRangeValidation(entityToValidate);
            _EntityToValidate = entityToValidate;
            IsValidationEnabled = true;
        }

        /// <summary>
        /// Explicit accessors over a private delegate field, so OnErrorsChanged can test the field
        /// for null and invoke it.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged
        {
            add { _ErrorsChanged += value; }
            remove { _ErrorsChanged -= value; }
        }

        public IDictionary<string, ReadOnlyCollection<string>> Errors
        {
            get { return _Errors; }
        }

        public bool IsValidationEnabled { get; set; } 

        /// <summary>
        /// Never returns null: a null or empty name, or a name with no errors, yields a new empty
        /// collection, so bindings can always enumerate the result.
        /// </summary>
        public ReadOnlyCollection<string> this[string propertyName]
        {
            get {
                if (string.IsNullOrEmpty(propertyName))
                    return new ReadOnlyCollection<string>(new List<string>());

                return _Errors.ContainsKey(propertyName) ? _Errors[propertyName] : new ReadOnlyCollection<string>(new List<string>()); 
            }
        }

        public void AllowInvalidRangeValues()
        {
            _PreventInvalidRangeValues = false;
        }

        /// <summary>
        /// Wraps the live dictionary rather than copying it, so later validation changes show
        /// through the returned view.
        /// </summary>
        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors()
        {
            return new ReadOnlyDictionary<string, ReadOnlyCollection<string>>(_Errors);
        }

        public void PreventInvalidRangeValues()
        {
            _PreventInvalidRangeValues = true;
        }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors)
        {
            if (entityErrors == null) throw new ArgumentNullException(PropertySupport.ExtractPropertyName(() => entityErrors));
            // Clearing first means SetPropertyErrors adds each key afresh; keys whose incoming
            // list is empty are dropped rather than stored.
            _Errors.Clear();
            foreach (var key in entityErrors)
            {
                SetPropertyErrors(key.Key, key.Value);
            }
            // "Item[]" refreshes every indexer binding, and an empty name in ErrorsChanged stands
            // for all properties, since any of them may have changed.
            OnPropertyChanged("Item[]");
            OnErrorsChanged(string.Empty);
        }

        public bool ValidateProperties()
        {
          
            // Notifications are collected and raised only after every property has been validated,
            // so handlers see the complete error state.
            var changedProperties = new List<string>();
            List<string> propertyErrors;
            foreach (var propertyInfo in _PropertiesToValidate.Values)
            {
                propertyErrors = new List<string>();
                TryValidateProperty(propertyInfo, propertyErrors);

                if (SetPropertyErrors(propertyInfo.Name, propertyErrors))
                    if (!changedProperties.Contains(propertyInfo.Name))
                        changedProperties.Add(propertyInfo.Name);
            }

            foreach (var propertyName in changedProperties)
            {
                OnErrorsChanged(propertyName);
                OnPropertyChanged(string.Format(CultureInfo.CurrentCulture, "Item[{0}]", propertyName));
            }

            // Counts every stored key, including keys placed by SetAllErrors for names that are
            // not validated here, so such entries keep the result false.
            return _Errors.Values.Count == 0;  //true if how many entries in errors dictionary is 0, adding a value to _Errors causes this to call false.
        }

        public bool ValidateProperty(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException(PropertySupport.ExtractPropertyName(() => propertyName));


            // A name without validation attributes is never validated and reports false, even
            // though it has no errors.
            if (!_PropertiesToValidate.ContainsKey(propertyName))
                return false;

            var propertyInfo = _PropertiesToValidate[propertyName];

            if (propertyInfo == null)
                return false;

            var isValid = false;
            var propertyErrors = new List<string>();
            isValid = TryValidateProperty(propertyInfo, propertyErrors);
            var anyErrorsChanged = SetPropertyErrors(propertyInfo.Name, propertyErrors);
            
            
            // Events fire only when the stored list actually changed, so revalidating an unchanged
            // invalid value raises nothing.
            if(anyErrorsChanged)
            {
                OnErrorsChanged(propertyName);
                OnPropertyChanged(string.Format(CultureInfo.CurrentCulture, "Item[{0}]", propertyName));
            }
            return isValid;
        }

        /// <summary>
        /// Clamps a value outside its RangeAttribute bounds to the nearer bound. With Range(0, 10),
        /// 12 becomes 10 and -3 becomes 0, and each change is followed by a change notification.
        /// The value and bounds are converted to double, and a bound is converted back to the
        /// property's type before it is written.
        /// </summary>
        private void CorrectInvalidRangeValue(PropertyInfo propertyInfo)
        {
            // Properties without a range are left alone, so a failure from any other attribute
            // never changes the value.
            if (!_PropertiesWithRangeValidation.ContainsKey(propertyInfo.Name)) return;
            var rangeValidator = propertyInfo.GetCustomAttribute<RangeAttribute>();
            var value = propertyInfo.GetValue(_EntityToValidate);
            var doubleValue = Convert.ToDouble(value, CultureInfo.CurrentCulture);
            var minDoubleValue = Convert.ToDouble(rangeValidator.Minimum, CultureInfo.CurrentCulture);
            var maxDoubleValue = Convert.ToDouble(rangeValidator.Maximum, CultureInfo.CurrentCulture);
            var targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;

            if (doubleValue > maxDoubleValue)
            {
                ReflectionHelper.SetValue(propertyInfo, _EntityToValidate, Convert.ChangeType(maxDoubleValue, targetType, CultureInfo.CurrentCulture));
                OnPropertyChanged(propertyInfo.Name);
            }
            if (doubleValue < minDoubleValue)
            {
                ReflectionHelper.SetValue(propertyInfo, _EntityToValidate, Convert.ChangeType(minDoubleValue, targetType, CultureInfo.CurrentCulture));

                OnPropertyChanged(propertyInfo.Name);
            }
        }

        private void LoadPropertiesToValidate(INotifyPropertyChanged entityToValidate)
        {
            // GetRuntimeProperties also returns non-public properties; a property counts if it has
            // any attribute derived from ValidationAttribute. Dictionary.Add throws if two
            // returned properties share a name.
            var properties = entityToValidate.GetType()
                                             .GetRuntimeProperties()
                                             .Where(c => c.GetCustomAttributes(typeof (ValidationAttribute)).Any())
                                             .ToList();
           
           if(properties == null || !properties.Any())
                return;

            foreach (var propertyInfo in properties)
                _PropertiesToValidate.Add(propertyInfo.Name, propertyInfo);
        }

        private void LoadPropertiesWithRangeValidation(INotifyPropertyChanged entityToValidate)
        {
            // RangeAttribute derives from ValidationAttribute, so every property found here is
            // also in the validation set; this second map only marks which properties can be
            // clamped.
            var properties = entityToValidate.GetType()
                                             .GetRuntimeProperties()
                                             .Where(
                                                 c =>
                                                 c.GetCustomAttributes(typeof (RangeAttribute))
                                                  .Any())
                                             .ToList();
            
            if(properties == null || !properties.Any())
                return;
           
            foreach (var propertyInfo in properties)
                _PropertiesWithRangeValidation.Add(propertyInfo.Name, propertyInfo);
        }

        
        private void OnErrorsChanged(string propertyName)
        {
            // The sender is this validator, not the validated object.
            if (_ErrorsChanged != null)
                _ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true only when the stored messages for the name change, and stores the new list
        /// wrapped rather than copied. Against existing [A, B], a new [B, A] has equal counts and
        /// an intersection of two, so nothing changes. A new [A] differs in count, so the entry is
        /// replaced. A new empty list removes the entry.
        /// </summary>
        private bool SetPropertyErrors(string propertyName, IList<string> propertyNewErrors)
        {
         
            var anyErrorsChanged = false;

            
            if (!_Errors.ContainsKey(propertyName))
            {
                //if there are new errors... add them;
                if (propertyNewErrors.Count > 0)
                {
                    _Errors.Add(propertyName, new ReadOnlyCollection<string>(propertyNewErrors));
                    anyErrorsChanged = true;
                }
            }
            else
            {
                if (propertyNewErrors.Count != _Errors[propertyName].Count ||
                     _Errors[propertyName].Intersect(propertyNewErrors).Count() != propertyNewErrors.Count)
                {
                    //We need to update the property list
                    if (propertyNewErrors.Count > 0)
                    {
                        _Errors[propertyName] = new ReadOnlyCollection<string>(propertyNewErrors);
                    }
                    // or there are no reported errors for this property;
                    else
                    {
                        _Errors.Remove(propertyName);
                    }
                    anyErrorsChanged = true;
                }
            }

            return anyErrorsChanged;
        }

        /// <summary>
        /// Fills propertyErrors with the messages from the final validation pass and returns that
        /// pass's result, so after a successful clamp the caller sees true and no messages.
        /// </summary>
        private bool TryValidateProperty(PropertyInfo propertyInfo, List<string> propertyErrors)
        {
            var newValidationResult = new List<ValidationResult>();
            // MemberName tells Validator.TryValidateProperty which property's attributes to apply
            // to the value.
            var vc = new ValidationContext(_EntityToValidate) { MemberName = propertyInfo.Name };
            var value = propertyInfo.GetValue(_EntityToValidate);
            var isValid = Validator.TryValidateProperty(value, vc, newValidationResult);

            if (!isValid && _PreventInvalidRangeValues)
            {
                //Try to correct the property value and re-validate
                CorrectInvalidRangeValue(propertyInfo);

                //Refresh the validation results list to what we'll use on the revalidation.
                //Otherwise we add to results that will be shown when something else may be 
                //fixed so the user may not know.  Clearing and revalidating the property reflects
                //the actual state of the property value.
                newValidationResult.Clear();
                // Read again because the clamp may have written a new value back to the object.
                var newValue = propertyInfo.GetValue(_EntityToValidate);

                //re-validate the property
                isValid = Validator.TryValidateProperty(newValue, vc, newValidationResult);
            }


            
            if (newValidationResult.Any())
                propertyErrors.AddRange(
                    newValidationResult.Select(c => c.ErrorMessage));


            return isValid;
        }
    }
}
