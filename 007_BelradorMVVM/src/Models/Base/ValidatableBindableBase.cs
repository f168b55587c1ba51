/*
 * A bindable base whose annotated properties are validated by a BindableValidator: a property set
 * through SetProperty is validated while validation is enabled, and the errors are reported
 * through INotifyDataErrorInfo. IsDesignTime asks the designer only when it is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Prism.Mvvm;

namespace Belrador.MVVM.Models.Base
{
    public abstract class ValidatableBindableBase : BindableBase, IValidatableBindableBase, INotifyDataErrorInfo
    {
        private readonly BindableValidator _Errors;

        protected ValidatableBindableBase()
        {
            _Errors = new BindableValidator(this);
            // The validator's ErrorsChanged is re-raised with this model as sender, which is what
            // INotifyDataErrorInfo consumers such as WPF bindings expect.
            _Errors.ErrorsChanged += (sender, e) => ErrorsChanged?.Invoke(this, e);
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public BindableValidator Errors { get { return _Errors; } }

        /// <summary>
        /// Computed from the validator's error count on each read, so it is current as soon as
        /// validation finishes.
        /// </summary>
        public bool HasErrors { get { return _Errors.Errors.Count > 0; } }

        /// <summary>
        /// Each read creates a new DependencyObject just to ask the designer whether it is in
        /// design mode.
        /// </summary>
        public bool IsDesignTime { get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); } }

        public bool IsValidationEnabled
        {
            get { return _Errors.IsValidationEnabled; }
            set { _Errors.IsValidationEnabled = value; }
        }

        public ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors() { return _Errors.GetAllErrors(); }

        /// <summary>
        /// Forwards to the validator's indexer; what comes back for a null or unknown name is
        /// decided there.
        /// </summary>
        public IEnumerable GetErrors(string propertyName) { return _Errors[propertyName]; }

        public void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors) { _Errors.SetAllErrors(entityErrors); }

        public bool ValidateProperties() { return _Errors.ValidateProperties(); }

        public bool ValidateProperty(string propertyName) { return _Errors.ValidateProperty(propertyName); }

        protected void AllowInvalidRangeValues() { _Errors.AllowInvalidRangeValues(); }

        protected void PreventInvalidRangeValues() { _Errors.PreventInvalidRangeValues(); }

        protected override bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            var result = base.SetProperty(ref storage, value, propertyName);

            // Validation runs only when the base actually stored a new value: setting a property
            // from 5 to 5 returns false, skips validation and leaves its errors as they were; a
            // null or empty name is also skipped.
            if (result && IsValidationEnabled && !string.IsNullOrEmpty(propertyName))
                _Errors.ValidateProperty(propertyName);

            return result;
        }
    }
}
