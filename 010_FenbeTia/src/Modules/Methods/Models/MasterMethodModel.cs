/*
 * Keeps which E7650LXMethod is currently selected and notifies bound views through PropertyChanged
 * whenever that selection changes.
 */
using FenbeTia.Infrastructure.Enums;
using Prism.Mvvm;

namespace FenbeTia.Modules.Methods.Models
{
    public class MasterMethodModel : BindableBase
    {
        private E7650LXMethod _CurrentSelectedMethod;
        public MasterMethodModel()
        {
            
        }
        public E7650LXMethod CurrentSelectedMethod
        {
            get { return _CurrentSelectedMethod; }
            set { SetProperty(ref _CurrentSelectedMethod, value); }
        }
       
    }
}
