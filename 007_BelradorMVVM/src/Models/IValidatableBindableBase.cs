/*
 * Contract for a bindable object with switchable validation that validates one or all properties,
 * exposes errors per property name as read-only lists, accepts a full error set at once and raises
 * ErrorsChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Belrador.MVVM.Models.Base;

namespace Belrador.MVVM.Models
{
    public interface IValidatableBindableBase : INotifyPropertyChanged
    {
        bool IsValidationEnabled { get; set; }

        BindableValidator Errors { get; }

        event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors();

        bool ValidateProperties();

        bool ValidateProperty(string propertyName);

        void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors);
    }
}
