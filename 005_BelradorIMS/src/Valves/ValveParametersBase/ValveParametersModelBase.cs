/*
 * Holds the settings shared by every valve parameters model. Name and IMSController are fixed by
 * the constructor through private setters. The counts, voltage cap and step count stay publicly
 * settable and start at zero until a derived class or caller assigns them.
 */
using Belrador.IMS.Controllers;

using System;

namespace Belrador.IMS.Valves.ValveParametersBase
{
    public abstract class ValveParametersModelBase
    {
        private string _Name;
        private IMSController _IMSController;
        /// <summary>
        /// Storing the attempt and cycle limits as bytes confines them to 0 through 255.
        /// </summary>
        private byte _MaxAttemptsCount;
        private byte _MaxCyclesCount;
        private double _VoltageCap;
        private int _StepsPerFullRotation;

        public ValveParametersModelBase(string name, IMSController controller)
        {
            // The constructor stores both arguments as given, null included.
            Name = name;
            IMSController = controller;
        }

        public string Name
        {
            get { return _Name; }
            private set { _Name = value; }
        }

        public IMSController IMSController
        {
            get { return _IMSController; }
            private set { _IMSController = value; }
        }

        public Byte MaxAttemptsCount
        {
            get { return _MaxAttemptsCount; }
            set { _MaxAttemptsCount = value; }
        }

        public Byte MaxCyclesCount
        {
            get { return _MaxCyclesCount; }
            set { _MaxCyclesCount = value; }
        }

        public double VoltageCap
        {
            get { return _VoltageCap; }
            set { _VoltageCap = value; }
        }

        public int StepsPerFullRotation
        {
            get { return _StepsPerFullRotation; }
            set { _StepsPerFullRotation = value; }
        }
    }
}
