namespace Belrador.Instruments.AutoSamplers.E7650.Interfaces {
    using System.Windows;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

    public interface IPosition {
        string Name { get; }
        Point Point { get; }
        TrayOptions Tray { get; }
    }
}
