/*
 * Exposes the two GC ready inputs and the two GC start outputs of the unicard controller as
 * boolean properties. Every get or set looks the channel up again by its string name. StartGC and
 * StopGC drive both start lines together. Refresh rereads only the two ready inputs.
 */
using FenbeTia.Infrastructure.Interfaces;
using Belrador.MVVM.Models;

namespace FenbeTia.Infrastructure.Models
{
    // Implementation
    internal class GCReady : IIsGCReady, IGCStart, IRefreshable
    {
        // Variables
        private Belrador.SL2.Interfaces.IUnicardController _UnicardController;

        // Constructors
        internal GCReady(Belrador.SL2.Interfaces.IUnicardController controller)
        {
            this._UnicardController = controller;
        }

        // Properties
        public bool IsGCReadyA => this._UnicardController.GetGCIn("IsGCReadyA").Value;

        public bool IsGCReadyB => this._UnicardController.GetGCIn("IsGCReadyB").Value;

        /// <summary>
        /// Reading this returns the output's current value through the controller. Writing it calls
        /// SetValue on the same named channel.
        /// </summary>
        public bool GCStartA
        {
            get => this._UnicardController.GetGCOut("GCStartA").Value;
            set => this._UnicardController.GetGCOut("GCStartA").SetValue(value);
        }

        public bool GCStartB
        {
            get => this._UnicardController.GetGCOut("GCStartB").Value;
            set => this._UnicardController.GetGCOut("GCStartB").SetValue(value);
        }

        // Methods
        public void StopGC()
        {
            // A is cleared before B, so for a short moment only B may still be set.
            this.GCStartA = false;
            this.GCStartB = false;
        }

        public void StartGC()
        {
            this.GCStartA = true;
            this.GCStartB = true;
        }

        /// <summary>
        /// The start outputs are not refreshed here, only the two inputs.
        /// </summary>
        public void Refresh()
        {
            this._UnicardController.RefreshComponent("IsGCReadyA");
            this._UnicardController.RefreshComponent("IsGCReadyB");
        }
    }
}
