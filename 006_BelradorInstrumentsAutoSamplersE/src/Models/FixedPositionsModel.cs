/*
 * Serializable file model holding a user-editable list of extra positions.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models {
    using System;
    using System.Collections.ObjectModel;
    using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
    using Belrador.MVVM.Interfaces;
    using Belrador.MVVM.Models;

    [Serializable]
    public class FixedPositionsModel : IFileModel<FixedPositionsModel>, IShallowCloneable<FixedPositionsModel> {
        public FixedPositionsModel() {
            // Starts with an empty collection so CustomPositions is never null after construction.
            this.CustomPositions = new ObservableCollection<PositionData>();
        }
        public ObservableCollection<PositionData> CustomPositions { get; set; }
        /// <summary>
        /// The clone shares the same CustomPositions collection, so adding or removing items
        /// through either object is visible in both.
        /// </summary>
        public FixedPositionsModel ShallowClone() {
            return (FixedPositionsModel)this.MemberwiseClone();
        }
        public void SetDefaultValues() {
            // Replaces the collection rather than clearing it, so an earlier clone keeps the old
            // collection and its items.
            this.CustomPositions = new ObservableCollection<PositionData>();
        }
    }
}
