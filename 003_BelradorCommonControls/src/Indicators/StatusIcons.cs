// ReSharper disable once CheckNamespace
namespace Belrador.Common.Controls.Indicators
{
    /// <summary>
    /// Status states; None is the default of StatusIndicator.StatusIcon.
    /// </summary>
    public enum StatusIcons
    {
        None,
        Pending,
        Active,
        Complete,
        Warning,
        Error
    }
}
