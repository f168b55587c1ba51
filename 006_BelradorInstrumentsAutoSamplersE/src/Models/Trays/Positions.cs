/*
 * Keeps an observable list of sampler positions, built by cloning the positions of tray layout
 * objects, and raises change notifications as entries come and go. Every instance starts with the
 * fixed and oven groups. The four-argument constructor then loads tray A and tray B, and adds the
 * C and D fixed groups if they are enabled. Each setter removes the positions of the previous
 * choice before adding those of the new one. GetTray turns each TrayOptions value into the layout
 * whose positions are cloned in.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;


namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class Positions : ObservableCollection<Position>
    {
        #region Public Constructor
        public Positions()
        {
            Initialize();
        }

        public Positions(TrayOptions trayA, TrayOptions trayB, bool isFixedCEnabled, bool isFixedDEnabled)
        {
            Initialize();
            SetTrayA(trayA);
            SetTrayB(trayB);
            SetIsFixedCEnabled(isFixedCEnabled);
            SetIsFixedDEnabled(isFixedDEnabled);
        }
        #endregion

        #region Properties
        /// <summary>
        /// If the IsFixedCEnabled property is true, the collection will contain the class C fixed positions.
        /// Set this value with the SetIsFixedCEnabled method.
        /// </summary>
        public bool IsFixedCEnabled { get; private set; }

        /// <summary>
        /// If the IsFixedDEnabled property is true, the collection will contain the class D fixed positions.
        /// Set this value with the SetIsFixedDEnabled method.
        /// </summary>
        public bool IsFixedDEnabled { get; private set; }

        /// <summary>
        /// True if tray A is a glass tray. Set this value using the SetTrayA method.
        /// </summary>
        public bool IsTrayAGlassContainer { get; private set; }

        /// <summary>
        /// True if tray B is a glass tray. Set this value using the SetTrayB method.
        /// </summary>
        public bool IsTrayBGlassContainer { get; private set; }


        public Point Offset { get; private set; }
        public TrayOptions TrayA { get; private set; }
        public TrayOptions TrayB { get; private set; }
        #endregion

        # region Public Methods

        /// <summary>
        /// Hides the base Add rather than overriding it, so the skip for items already present,
        /// judged by Position equality, applies only to calls made through a Positions-typed
        /// reference; calls through Collection&lt;Position&gt; or IList reach base.Add directly.
        /// </summary>
        public new void Add(Position item)
        {
            if (!Contains(item))
                base.Add(item);
        }

        /// <summary>
        /// Returns false without touching the list when the item is absent; otherwise defers to
        /// base.Remove, which raises the removal notification.
        /// </summary>
        public new bool Remove(Position item)
        {
            if (!Contains(item))
                return false;
            else
                return base.Remove(item);
        }

        /// <summary>
        /// Matches by exact, case-sensitive Name rather than by Position equality; true when at
        /// least one entry has that name.
        /// </summary>
        public bool Contains(string name)
        {
            IEnumerable<Position> current;
            current = this.Where(q => q.Name == name);
            return (current.Count() > 0);
        }

        /// <summary>
        /// Enabling adds clones of every fixed C position; disabling removes every entry whose Tray
        /// is FixedCPositions, whatever its name.
        /// </summary>
        public void SetIsFixedCEnabled(bool value)
        {
            if (value)
            {
                AddPositions(TrayOptions.FixedCPositions);
            }
            else
            {
                RemovePositions(TrayOptions.FixedCPositions);
            }
            IsFixedCEnabled = value;
        }

        /// <summary>
        /// Same pattern as SetIsFixedCEnabled, for the fixed D group.
        /// </summary>
        public void SetIsFixedDEnabled(bool value)
        {
            if (value)
            {
                AddPositions(TrayOptions.FixedDPositions);
            }
            else
            {
                RemovePositions(TrayOptions.FixedDPositions);
            }
            IsFixedDEnabled = value;
        }

        /// <summary>
        /// Adds or removes the oven group like the C and D setters but stores no flag. Initialize
        /// already adds this group, so calling with true is checked only by Position equality in
        /// Add.
        /// </summary>
        public void SetOvenPositions(bool value)
        {
            if (value)
            {
                AddPositions(TrayOptions.FixedOvenPositions);
            }
            else
            {
                RemovePositions(TrayOptions.FixedOvenPositions);
            }
        }

        /// <summary>
        /// Removal runs before TrayA is overwritten because it searches by the old value, and it
        /// only takes entries whose names start with A. If GetTray throws for the new value, the
        /// old positions are already gone while TrayA still holds the old setting.
        /// </summary>
        public void SetTrayA(TrayOptions value)
        {
            RemovePositions(TrayA, "A");
            AddPositions(value, "A");
            TrayA = value;
        }

        /// <summary>
        /// Mirrors SetTrayA with the B prefix; AddPositions applies the tray's Offset only for B.
        /// </summary>
        public void SetTrayB(TrayOptions value)
        {
            RemovePositions(TrayB, "B");
            AddPositions(value, "B");
            TrayB = value;
        }
        #endregion

        #region Private
        /// <summary>
        /// The prefix picks both the glass flag to update and the clone form: empty gives a plain
        /// clone for the fixed groups, A a prefixed clone, and B a prefixed clone shifted by the
        /// tray's Offset. Any other prefix adds nothing.
        /// </summary>
        private void AddPositions(TrayOptions tray, string prefix = "")
        {
            TrayBase positions = GetTray(tray);
            if (prefix == "A")
                IsTrayAGlassContainer = positions.IsGlassTray;
            else if (prefix == "B")
                IsTrayBGlassContainer = positions.IsGlassTray;
            foreach (Position position in positions)
            {
                if (prefix == "")
                    this.Add(position.Clone());
                else if (prefix == "A")
                    this.Add(position.Clone(prefix));
                else if (prefix == "B")
                    this.Add(position.Clone(prefix, positions.Offset));
            }
        }

        /// <summary>
        /// Builds a new layout object on each call. None yields a plain TrayBase at the origin with
        /// false as its last argument. An unlisted value throws NotImplementedException, which
        /// propagates out of the public setters.
        /// </summary>
        private TrayBase GetTray(TrayOptions tray)
        {
            switch (tray)
            {
                case TrayOptions.None:
                    return new TrayBase(tray, new Point(0, 0), false);
                case TrayOptions.HS_LT115_086:
                    return new HS_LT115_086();
                case TrayOptions.HS_LT119_086:
                    return new HS_LT119_086();
                case TrayOptions.HS_LT158_053:
                    return new HS_LT158_053();
                case TrayOptions.HS_LT197_040:
                    return new HS_LT197_040();
                case TrayOptions.HS_LT248_024:
                    return new HS_LT248_024();
                case TrayOptions.HS_LT280_018:
                    return new HS_LT280_018();
                case TrayOptions.HS_LT280_018_400:
                    return new HS_LT280_018_400();
                case TrayOptions.HS_LT301_018:
                    return new HS_LT301_018();
                case TrayOptions.HS_LT384_010:
                    return new HS_LT384_010();
                case TrayOptions.HS_LT407_010:
                    return new HS_LT407_010();
                case TrayOptions.HS_LT900_006:
                    return new HS_LT900_006();
                case TrayOptions.HS_LTTB_016:
                    return new HS_LTTB_016();
                case TrayOptions.HS_ST115_050:
                    return new HS_ST115_050();
                case TrayOptions.HS_ST119_050:
                    return new HS_ST119_050();
                case TrayOptions.HS_ST158_032:
                    return new HS_ST158_032();
                case TrayOptions.HS_ST197_024:
                    return new HS_ST197_024();
                case TrayOptions.HS_ST248_015:
                    return new HS_ST248_015();
                case TrayOptions.HS_ST280_011:
                    return new HS_ST280_011();
                case TrayOptions.HS_ST301_011:
                    return new HS_ST301_011();
                case TrayOptions.HS_ST384_006:
                    return new HS_ST384_006();
                case TrayOptions.HS_ST407_006:
                    return new HS_ST407_006();
                case TrayOptions.HS_ELT403_012:
                    return new HS_ELT403_012();
                case TrayOptions.HS_ELT282_021:
                    return new HS_ELT282_021();
                case TrayOptions.FixedCPositions:
                    return new FixedCPositions();
                case TrayOptions.FixedDPositions:
                    return new FixedDPositions();
                case TrayOptions.FixedOvenPositions:
                    return new FixedOvenPositions();
                case TrayOptions.FixedPositions:
                    return new FixedPositions();
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Fixed and oven positions are present from construction; the later setters add the tray,
        /// C and D positions beside them.
        /// </summary>
        private void Initialize()
        {
            AddPositions(TrayOptions.FixedPositions);
            AddPositions(TrayOptions.FixedOvenPositions);                        
        }

        /// <summary>
        /// ToList copies the matches first, because removing from the collection while a Where
        /// query is still enumerating it would throw. With an empty prefix every entry of that Tray
        /// goes; otherwise the Name must also start with the prefix.
        /// </summary>
        private void RemovePositions(TrayOptions tray, string prefix = "")
        {
            IEnumerable<Position> current;
            if (prefix == "")
                current = this.Where(q => q.Tray == tray).ToList();
            else
                current = this.Where(q => q.Tray == tray && q.Name.StartsWith(prefix)).ToList();
            foreach (Position position in current)
            {
                Remove(position);
            }
        }
        #endregion
    }
}
