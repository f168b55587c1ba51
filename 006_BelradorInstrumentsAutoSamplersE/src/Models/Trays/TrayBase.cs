/*
 * Observable collection of Position objects that also records which tray it is, its offset, a
 * glass-tray flag and a description. Each concrete tray sets these through the constructor, then
 * fills itself with Add calls. Tray, Offset and IsGlassTray are fixed at construction; only
 * subclasses can set Description.
 */
namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays {
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;

    public class TrayBase : ObservableCollection<Position> {
        //// dependancies
        private string _Description;
        private bool _IsGlassTray;
        private Point _Offset;
        private TrayOptions _Tray;

        public TrayBase(TrayOptions tray, Point offset, bool isGlassTray) {
            this.Tray = tray;
            this.Offset = offset;
            this.IsGlassTray = isGlassTray;
        }

        public string Description {
            get { return this._Description; }
            protected set { this._Description = value; }
        }

        public bool IsGlassTray {
            get { return this._IsGlassTray; }
            private set { this._IsGlassTray = value; }
        }

        public Point Offset {
            get { return this._Offset; }
            private set { this._Offset = value; }
        }

        public TrayOptions Tray {
            get { return this._Tray; }
            private set { this._Tray = value; }
        }

        /// <summary>
        /// Hides the base Add rather than overriding it, so duplicates are skipped only through a
        /// TrayBase reference. Calls through an ObservableCollection&lt;Position&gt; or IList
        /// reference still add duplicates.
        /// </summary>
        public new void Add(Position item) {
            if (!this.Contains(item))
                base.Add(item);
        }

        /// <summary>
        /// Removes every position with a matching name; an unknown name does nothing.
        /// </summary>
        public void Remove(string name) {
            // ToList copies the matches first, because removing items while enumerating this same
            // collection would throw InvalidOperationException.
            var found = this.Where(q => q.Name == name).ToList();

            foreach (var item in found)
                base.Remove(item);
        }

    }
}
