using System;

namespace Belrador.MVVM.Attributes
{
    /// <summary>
    /// When this attribute is applied to a property inside of an event argument class called with the 
    /// publish ignore attribute it will be ignored when the event is published.  This was implemented to handle
    /// the scenario when an IProcesscommand object was also passed with the event args but the command object
    /// type that was implementing the IProcessCommand interface contained an non IPublishable type property that 
    /// was throwing an exception.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue)]
    public class PublishIgnoreAttribute : Attribute
    {
    }
}
