/*
 * Answers whether the sampler's current X/Y reading is at a named location. It looks the name up
 * in the controller's position list and compares the scaled point with the live coordinates,
 * within a small tolerance. The C and D groups each roll up nine named checks and first require
 * the matching fixed-location flag in the controller configuration. The F group has no such gate
 * and treats F1 as a window around the origin. Each check reads the controller when it is called,
 * so the answer reflects whatever the controller reports at that moment.
 */
using System;
using System.Linq;
using Belrador.Instruments.AutoSamplers.E7650.Controllers;
using System.Diagnostics;

namespace Belrador.Instruments.AutoSamplers.E7650.Models.Trays
{
    public class Locations
    {        
        /// <summary>
        /// Supplies the configuration flags, the position list and the live coordinates; it is set
        /// once in the constructor and read on every property access.
        /// </summary>
        private E7650Controller _E7650Controller;

        public Locations(E7650Controller controller)
        {
            _E7650Controller = controller;
        }

        #region Locations (C-Type)
    
        /// <summary>
        /// True when C-type locations are enabled and the current coordinates match any of C1
        /// through C9. The checks stop at the first match, and when the flag is off no position
        /// lookup happens at all.
        /// </summary>
        public bool IsC
        {
            get
            {
                if (!_E7650Controller.Configuration.IsFixedCEnabled) return false;

                if (IsC1) return true;
                if (IsC2) return true;
                if (IsC3) return true;
                if (IsC4) return true;

                if (IsC5) return true;
                if (IsC6) return true;
                if (IsC7) return true;
                if (IsC8) return true;

                if (IsC9) return true;

                return false;
            }
        }

        public bool IsC1
        {
            get
            {
                return IsPosition("C1");


            }
        }

        public bool IsC2
        {
            get
            {
                return IsPosition("C2");

            }
        }

        public bool IsC3
        {
            get
            {
                return IsPosition("C3");

            }
        }

        public bool IsC4
        {
            get
            {
                return IsPosition("C4");

            }
        }

        public bool IsC5
        {
            get
            {
                return IsPosition("C5");

            }
        }

        public bool IsC6
        {
            get
            {
                return IsPosition("C6");

            }
        }

        public bool IsC7
        {
            get
            {
                return IsPosition("C7");

            }
        }

        public bool IsC8
        {
            get
            {
                return IsPosition("C8");

            }
        }

        public bool IsC9
        {
            get
            {
                return IsPosition("C9");

            }
        }
        #endregion

        #region Locations (D-Type)
        /// <summary>
        /// Follows the same pattern as IsC, gated by the fixed D flag; of this group, only D9 is
        /// matched with the wider window in IsPosition.
        /// </summary>
        public bool IsD
        {
            get
            {
                if (!_E7650Controller.Configuration.IsFixedDEnabled) return false;

                if (IsD1) return true;
                if (IsD2) return true;
                if (IsD3) return true;
                if (IsD4) return true;
            
                if (IsD5) return true;
                if (IsD6) return true;
                if (IsD7) return true;
                if (IsD8) return true;

                if (IsD9) return true;

                return false;
            }
        }

        public bool IsD1
        {
            get
            {
                return IsPosition("D1");

            }
        }

        public bool IsD2
        {
            get
            {
                return IsPosition("D2");

            }
        }

        public bool IsD3
        {
            get
            {
                return IsPosition("D3");

            }
        }

        public bool IsD4
        {
            get
            {
                return IsPosition("D4");

            }
        }

        public bool IsD5
        {
            get
            {
                return IsPosition("D5");

            }
        }

        public bool IsD6
        {
            get
            {
                return IsPosition("D6");

            }
        }

        public bool IsD7
        {
            get
            {
                return IsPosition("D7");

            }
        }

        public bool IsD8
        {
            get
            {
                return IsPosition("D8");

            }
        }

        public bool IsD9
        {
            get
            {
                return IsPosition("D9");

            }
        }
        #endregion
       
        #region Locations (F-Type)
        /// <summary>
        /// Unlike IsC and IsD, no configuration flag gates this group, so it is evaluated whenever
        /// it is read.
        /// </summary>
        public bool IsF
        {
            get
            {
                if (IsF1) return true;
                if (IsF2) return true;
                if (IsF3) return true;
                if (IsF4) return true;
                if (IsF5) return true;

                return false;
            }
        } 

        public bool IsF1
        {
            get
            {
                // F1 does not use the named-position lookup; it holds whenever both axes are
                // within 30 units of zero.
                return IsHome;
            }
        }
        
        public bool IsF2
        {
            get
            {
                return IsPosition("F2");
            }
        }

        public bool IsF3
        {
            get
            {
                return IsPosition("F3");
            }
        }

        public bool IsF4
        {
            get
            {
                return IsPosition("F4");
            }
        }

        public bool IsF5
        {
            get
            {
                return IsPosition("F5");
            }
        }

        public bool IsHome
        {
            get
            {
                // Both bounds are inclusive and compare raw controller units, e.g. X = -30 with Y
                // = 12 is home, while X = 31 is not.
                if (XPosition >= -30 & XPosition <= 30)
                {
                    if (YPosition >= -30 & YPosition <= 30) 
                    {
                        return true;
                    }
                }

                return false;
            }
        }
        #endregion

        #region Locations (O-Type)
        public bool IsO1
        {
            get
            {
                return IsPosition("O1");
            }
        }

        public bool IsO2
        {
            get
            {
                return IsPosition("O2");
            }
        }

        public bool IsO3
        {
            get
            {
                return IsPosition("O3");
            }
        }

        #endregion

        /// <summary>
        /// Raw integer coordinate from the controller, in the same units IsPosition produces by
        /// scaling tray points.
        /// </summary>
        private int XPosition
        {
            get
            {                
                return _E7650Controller.XPosition;
            }
        }

        private int YPosition
        {
            get
            {
                return _E7650Controller.YPosition;               
            }
        }

        public bool IsPosition(string positionName)
        {
            // An empty list or an unknown name means the location can't be matched, so the answer
            // is false rather than an exception.
            if (_E7650Controller.Positions.Count() == 0) return false;

            if (!_E7650Controller.Positions.Contains(positionName)) return false;
            Position position;
            try
            {

                // Single throws if no entry, or more than one entry, has this name; that case is
                // written to the debug output and treated as not at the position.
                position = _E7650Controller.Positions.Single(q => q.Name == positionName);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                Debug.WriteLine(ex.StackTrace);

                return false;
            }

            // Trays aren't the same across machines (such as 743), so D9 and F1 
            // get a wider tolerance than the other positions.
            
            var x = Convert.ToInt32((position.Point.X * 4000.0));
            // Scaling by 4000 turns the stored coordinates into controller units, rounded to an
            // integer; e.g. a Y of 0.381 becomes 1524.
            var y = Convert.ToInt32(position.Point.Y * 4000.0);

            // Each axis must be within the window on its own, so the accepted region is a square;
            // with tolerance 10 and a target X of 1524, readings 1514 through 1534 pass.
            var tolerance = 10;
            var wideTolerance = tolerance + 10;
            // Only a direct IsPosition call with "D9" or "F1" gets the 20-unit window; IsF1 goes
            // through IsHome, so it never reaches this branch.
            if (positionName == "D9" || positionName == "F1")
            {

                if (Math.Abs(XPosition - x) <= wideTolerance && Math.Abs(YPosition - y) <= wideTolerance) return true;
            }
            else
            {
                if (Math.Abs(XPosition - x) <= tolerance && Math.Abs(YPosition - y) <= tolerance) return true;
            }

            return false;
        }

    }
}
