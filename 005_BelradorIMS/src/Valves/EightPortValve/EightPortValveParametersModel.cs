/*
 * Extends the shared valve parameters with one editable name per port, eight in all, and sets the
 * cycle limit for this valve type. The names are never assigned here, so each stays null until a
 * caller sets it. The base constructor stores the name and controller first, and Initialize then
 * runs in this constructor, so the value it writes is what callers see once construction ends.
 */
using Belrador.IMS.Controllers;
using Belrador.IMS.Valves.ValveParametersBase;


namespace Belrador.IMS.Valves.EightPortValve
{
    public class EightPortValveParametersModel : ValveParametersModelBase
    {
        /// <summary>
        /// Backing fields for the port names; the properties pass values through without checks, so
        /// null or empty names are kept as given.
        /// </summary>
        private string _Position1Name;
        private string _Position2Name;
        private string _Position3Name;
        private string _Position4Name;
        private string _Position5Name;
        private string _Position6Name;
        private string _Position7Name;
        private string _Position8Name;

        public EightPortValveParametersModel(string name, IMSController controller) : base(name, controller)
        {
            Initialize();
        }

        public string Position1Name
        {
            get { return _Position1Name; }
            set { _Position1Name = value; }
        }

        public string Position2Name
        {
            get { return _Position2Name; }
            set { _Position2Name = value; }
        }

        public string Position3Name
        {
            get { return _Position3Name; }
            set { _Position3Name = value; }
        }

        public string Position4Name
        {
            get { return _Position4Name; }
            set { _Position4Name = value; }
        }

        public string Position5Name
        {
            get { return _Position5Name; }
            set { _Position5Name = value; }
        }

        public string Position6Name
        {
            get { return _Position6Name; }
            set { _Position6Name = value; }
        }

        public string Position7Name
        {
            get { return _Position7Name; }
            set { _Position7Name = value; }
        }

        public string Position8Name
        {
            get { return _Position8Name; }
            set { _Position8Name = value; }
        }

        private void Initialize()
        {
            // Replaces the byte default of 0; the public setter on the base class lets callers
            // change it afterwards.
            MaxCyclesCount = 10;
        }
    }
}
