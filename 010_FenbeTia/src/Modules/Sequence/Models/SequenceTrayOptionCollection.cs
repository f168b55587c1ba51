/*
 * Holds the six tray options A, B, C, D, F and O, and keeps their visibility in step with the
 * configuration. The constructor builds the options, adds them to the collection, and then
 * subscribes to a ConfigurationSub created on the given event aggregator. When a tray,
 * fixed-position or oven setting changes, every option except F has its IsVisible recomputed. F is
 * made visible once and is never touched again.
 */
using Belrador.MVVM.Models.Base;
using FenbeTia.Infrastructure.Enums;
using FenbeTia.Modules.Configuration.ViewModels;
using Prism.Events;
using System.ComponentModel;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;

namespace FenbeTia.Modules.Sequence.Models
{
    public class SequenceTrayOptionCollection : CollectionBase<SequenceTrayOption>
    {
        /// <summary>
        /// A separate configuration view model on the shared aggregator; its PropertyChanged events
        /// drive the visibility updates below.
        /// </summary>
        private readonly ConfigurationSub _ConfigSub;
        private SequenceTrayOption _TrayOptionA;
        private SequenceTrayOption _TrayOptionB;
        private SequenceTrayOption _TrayOptionC;
        private SequenceTrayOption _TrayOptionD;
        private SequenceTrayOption _TrayOptionF;
        private SequenceTrayOption _TrayOptionO;
       
        public SequenceTrayOptionCollection(EventAggregator eventAggregator)
        {
            _ConfigSub = new ConfigurationSub(eventAggregator);
            // InitializeTrayOptions must run first, because the collection step adds the property
            // values, and those stay null until the fields are assigned.
            InitializeTrayOptions();
            InitializeTrayOptionCollection();
            SubscribeToConfigSubModel();
        }

        public SequenceTrayOption TrayOptionA
        {
            get
            {
                return _TrayOptionA;
            }
        }

        public SequenceTrayOption TrayOptionB
        {
            get
            {
                return _TrayOptionB;
            }
        }

        public SequenceTrayOption TrayOptionC
        {
            get
            {
                return _TrayOptionC;
            }
        }

        public SequenceTrayOption TrayOptionD
        {
            get
            {
                return _TrayOptionD;
            }
        }

        public SequenceTrayOption TrayOptionF
        {
            get
            {
                return _TrayOptionF;
            }
        }

        public SequenceTrayOption TrayOptionO
        {
            get
            {
                return _TrayOptionO;
            }
        }

        #region Event Handlers

        private void SubConfig_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Filters by name: any property starting with IsFixed or Tray, or exactly OvenType,
            // passes. Other changes leave visibility as it is, and until one of these arrives, A
            // to D and O keep whatever IsVisible they started with. All five checks run together,
            // so one tray change also re-evaluates the fixed positions and the oven.
            if (e.PropertyName.StartsWith("IsFixed")
                || e.PropertyName == "OvenType"
                || e.PropertyName.StartsWith("Tray"))
            {
                // A and B show whenever any tray type other than None is configured for them.
                if (_ConfigSub.TrayA != TrayOptions.None)
                    TrayOptionA.IsVisible = true;
                else
                    TrayOptionA.IsVisible = false;

                if (_ConfigSub.TrayB != TrayOptions.None)
                    TrayOptionB.IsVisible = true;
                else
                    TrayOptionB.IsVisible = false;

                // C and D follow their enable flags rather than a tray type.
                if (_ConfigSub.IsFixedCEnabled)
                    TrayOptionC.IsVisible = true;
                else
                    TrayOptionC.IsVisible = false;

                if (_ConfigSub.IsFixedDEnabled)
                    TrayOptionD.IsVisible = true;
                else
                    TrayOptionD.IsVisible = false;

                // The oven option O appears for any oven type except Disabled.
                if (_ConfigSub.OvenType != OvenTypes.Disabled)
                    TrayOptionO.IsVisible = true;
                else
                    TrayOptionO.IsVisible = false;
            }
        }

        #endregion Event Handlers

        #region Helpers

        private void InitializeTrayOptions()
        {
            _TrayOptionA = new SequenceTrayOption(TrayTypes.A);
            _TrayOptionA.SetDisplayName(TrayTypes.A.ToString());

            _TrayOptionB = new SequenceTrayOption(TrayTypes.B);
            _TrayOptionB.SetDisplayName(TrayTypes.B.ToString());

            _TrayOptionC = new SequenceTrayOption(TrayTypes.C);
            _TrayOptionC.SetDisplayName(TrayTypes.C.ToString());

            _TrayOptionD = new SequenceTrayOption(TrayTypes.D);
            _TrayOptionD.SetDisplayName(TrayTypes.D.ToString());

            _TrayOptionF = new SequenceTrayOption(TrayTypes.F);
            _TrayOptionF.SetDisplayName(TrayTypes.F.ToString());
            // F is the only option made visible at construction, and the handler never updates it,
            // so it stays visible.
            TrayOptionF.IsVisible = true;

            _TrayOptionO = new SequenceTrayOption(TrayTypes.O);
            _TrayOptionO.SetDisplayName(TrayTypes.O.ToString());
        }

        /// <summary>
        /// The items are added in the order A, B, C, D, F, O, and a default collection view without
        /// sorting keeps that order.
        /// </summary>
        private void InitializeTrayOptionCollection()
        {
            Add(TrayOptionA);
            Add(TrayOptionB);
            Add(TrayOptionC);
            Add(TrayOptionD);
            Add(TrayOptionF);
            Add(TrayOptionO);
        }

        private void SubscribeToConfigSubModel()
        {
            _ConfigSub.PropertyChanged += SubConfig_PropertyChanged;
        }

        #endregion Helpers

    }
}
