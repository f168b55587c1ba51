namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    // The layout of HS_LT280_018 under its own tray option.
    public class HS_LT280_018_400 : HS_LT280_018
    {
        public HS_LT280_018_400() : base(TrayOptions.HS_LT280_018_400, "Long Tray for 500mL Vial/450cc Canisters (400)") { }
    }
}
