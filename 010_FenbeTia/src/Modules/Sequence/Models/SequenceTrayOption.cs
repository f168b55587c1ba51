/*
 * Wraps a single tray type as an option; the typed constructor passes the base an empty string and
 * that tray.
 */
using Belrador.Common.Collections.OptionModels;
using FenbeTia.Infrastructure.Enums;

namespace FenbeTia.Modules.Sequence.Models
{
    public class SequenceTrayOption : OptionModelBase<TrayTypes>
    {
        public SequenceTrayOption()
        {
        }

        public SequenceTrayOption(TrayTypes trayType) : base("",trayType)
        {
        }
    }
}
