/*
 * Drives the autosampler's X/Y gantry and gripper through the controller base, building sample
 * transfers between tray positions and the oven out of small blocking steps. GotoPosition raises
 * the gripper, adds detours through O4 and D1 when an oven is installed, writes absolute setpoints
 * and polls until both axes stop. LowerGripper and RaiseGripper switch the O1 outputs and wait on
 * Z or the raised sensor. MoveToOven and RemoveFromOven chain tray pickup, the O1-then-O2 opening
 * path, lowering, gripping and the O2-then-O3 closing path, returning false at the first failed
 * step, while timeouts, missing positions and stalls throw. Every wait blocks the calling thread
 * with Thread.Sleep and repeats SendLinkActive while it polls.
 */
using System;
using System.Linq;
using Belrador.IMS.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Enums;
using Belrador.Instruments.AutoSamplers.E7650.Exceptions;
using Belrador.Instruments.AutoSamplers.E7650.Models.Trays;
using System.Diagnostics;

namespace Belrador.Instruments.AutoSamplers.E7650.Controllers
{
    public sealed class RobotCommands : RobotCommandsBase
    {
        public RobotCommands(E7650Controller e7650Controller)
            : base(e7650Controller)
        {

        }

      
        
        /// <summary>
        /// The oven is closed by stepping along O1, O2 and O3 in that order, so the starting point
        /// depends on where the head is: from O1 it takes both remaining steps, from O2 only the
        /// last, and from anywhere else it first travels to O1. Example: a head at A3 goes to O1,
        /// then O2, then O3.
        /// </summary>
        public bool CloseOven()
        {
            if (IsO1)
            {
                return CloseOvenFromO1();
            }

            if (IsO2)
            {
                return CloseOvenFromO2();
            }

            if (!GotoPosition("O1"))
            {
                return false;
            }

            return CloseOvenFromO1();
        }

        /// <summary>
        /// Returns false only when raising the gripper or a detour move fails. An unknown name
        /// throws PositionNotFoundException, two positions with the same name make SingleOrDefault
        /// throw, and ending away from the target throws PositionNotReachedException. Being at the
        /// target already returns true without raising the gripper or moving.
        /// </summary>
        public bool GotoPosition(string positionName)
        {
            if (IsPosition(positionName)) 
            {
                return true;
            }

            else if (!RaiseGripper())
            {
                return false;
            }

            // Lookup is by exact, case-sensitive name over the inherited Positions list.
            Position position = Positions.SingleOrDefault(q => q.Name == positionName);
            if (position == null)
            {
                throw new PositionNotFoundException(string.Format("Position {0} not found.", positionName));
            }

            SendLinkActive();
            // Detours are recursive calls to this method; O4 and D1 match none of the detour
            // rules, so each recursion stops after one level. Example: oven installed, head on
            // tray A, target C2: the head goes to O4, then D1, then C2.
            if (positionName.StartsWith("C") && !IsC && !IsD && IsOvenInstalled)
            {
                var successgoto = GotoPosition("O4");
                if (!successgoto)
                {
                    return false;
                }
                var successgotoD = GotoPosition("D1");
                if (!successgotoD)
                {
                    return false;
                }
            }
            else if (positionName.StartsWith("A") & IsC & IsOvenInstalled || positionName.StartsWith("B") & IsC & IsOvenInstalled)
            {
                var success = GotoPosition("O4");
                if (!success)
                {
                    return false;
                }
            }
            else if (positionName.StartsWith("A") & IsD & IsOvenInstalled || positionName.StartsWith("B") & IsD & IsOvenInstalled)
            {
                var success = GotoPosition("O4");
                if (!success)
                {
                    return false;
                }
            }
            else if (positionName.StartsWith("F"))
            {
                if ((IsD & IsOvenInstalled) || (IsC & IsOvenInstalled))
                {
                    var success = GotoPosition("O4");
                    if (!success)
                    {
                        return false;
                    }
                }
            }

            // Coordinates are scaled by 4000, the factor PositionConverter.InchesToSteps also
            // uses; Convert.ToInt32 rounds to nearest with halves to even. Example: X 1.25 gives
            // setpoint 5000, and 0.0001 gives 0.4, stored as 0.
            this.XSetpoint = Convert.ToInt32(position.Point.X*4000);
            this.YSetpoint = Convert.ToInt32(position.Point.Y*4000);

            // MA goes to both axes before any waiting, so X and Y move together.
            this.XWriteCommand(IMSCommands.MA, Convert.ToString(this.XSetpoint));
            this.YWriteCommand(IMSCommands.MA, Convert.ToString(this.YSetpoint));
            
            // The first sleep gives the axes time to report motion before they are polled; X is
            // waited out before Y, and each poll calls SendLinkActive again.
            System.Threading.Thread.Sleep(1000);
            while (IsXMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting x", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }
            while (IsYMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting y", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }

            // The whole wait runs a second time after another second, so an axis that reports
            // stopped and then moves again is still waited for before the arrival check.
            System.Threading.Thread.Sleep(1000);
            while (IsXMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting x", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }
            while (IsYMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting y", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }          
            
            // Arrival is confirmed through IsPosition rather than the setpoints, and a miss throws
            // instead of returning false.
            if (IsPosition(positionName))
            {
                return true;
            }
            throw new PositionNotReachedException(string.Format("Did Not Reach Position {0}", positionName));
        }

        /// <summary>
        /// Writes 0 to output O2 on the X axis without waiting or checking anything, and always
        /// returns true.
        /// </summary>
        public bool GripperOff()
        {
            SendLinkActive();
            this.XWriteCommand(IMSCommands.O2, "0");

            return true;
        }

        /// <summary>
        /// Writes 1 to the same X-axis O2 output that GripperOff clears; callers sleep a second
        /// around it because nothing here waits for the change to take effect.
        /// </summary>
        public bool GripperOn()
        {
            SendLinkActive();
            this.XWriteCommand(IMSCommands.O2, "1");
            return true;
        }

        /// <summary>
        /// Homes X and Y and zeroes their position counters. It throws GripperException unless Z
        /// reads above 800 with no sample detected, throws StallException when an axis stops away
        /// from zero, and lets exceptions from GotoPosition or MoveYRelative pass through. The X, Y
        /// and Z readings taken first are the references for the stall check at the end.
        /// </summary>
        public bool Home()
        {
            var oldX = this.XPosition;
            var oldY = this.YPosition;
            var oldZ = this.ZPosition;

            // Example: a Z reading of 800 or below counts as not raised and aborts before any
            // motor command, and so does a detected sample.
            if (oldZ <= 800 || IsSampleDetected) throw new GripperException("Gripper Not Raised.");

            // ST 0 is written to both axes before any motion; ClearStalls sends the same pair.
            this.XWriteCommand(IMSCommands.ST, "0");
            this.YWriteCommand(IMSCommands.ST, "0");
            System.Threading.Thread.Sleep(50);

            // With a fixed D and a standard or mixing oven, a head at D first travels to O4
            // through GotoPosition.
            if ((Configuration.IsFixedDEnabled) &&
                (Configuration.OvenType == OvenTypes.Standard || Configuration.OvenType == OvenTypes.Mixing))
            {
                if (IsD)
                {
                    var success = GotoPosition("O4");
                }
            }

            // Only tray A's type decides this. When it applies and Y reads -1000 or below, Y moves
            // 5000 steps relative and is waited on twice, because MoveYRelative returns right
            // away. oldY is then reset, so the stall check compares against the position after
            // this move. Example: Y at -3000 ends near 2000, and 2000 becomes the reference.
            if (RequiresInitialYMove())
            {
                if (YPosition <= -1000)
                {
                    var moved = MoveYRelative(5000);
                    while (IsYMoving)
                    {
                        Debug.WriteLine("{0} waiting y", DateTime.Now.ToString());
                        System.Threading.Thread.Sleep(250);
                        SendLinkActive();
                    }

                    System.Threading.Thread.Sleep(1000);
                    while (IsYMoving)
                    {
                        Debug.WriteLine("{0} waiting y", DateTime.Now.ToString());
                        System.Threading.Thread.Sleep(250);
                        SendLinkActive();
                    }

                    oldY = YPosition;
                }
            }

            System.Threading.Thread.Sleep(50);
            XWriteCommand(IMSCommands.ST, Convert.ToString(0));
            YWriteCommand(IMSCommands.ST, Convert.ToString(0));
            System.Threading.Thread.Sleep(50);
            // VM 3000 is set for the homing run, and VM 15000 is written before returning.
            XWriteCommand(IMSCommands.VM, Convert.ToString(3000));
            YWriteCommand(IMSCommands.VM, Convert.ToString(3000));
            System.Threading.Thread.Sleep(50);
            // HM 1 starts homing on both axes, and the setpoints are zeroed to match the expected
            // end position.
            XWriteCommand(IMSCommands.HM, Convert.ToString(1));
            YWriteCommand(IMSCommands.HM, Convert.ToString(1));
            this.XSetpoint = 0;
            this.YSetpoint = 0;

            // This is the same two-pass wait as in GotoPosition.
            System.Threading.Thread.Sleep(1000);
            while (IsXMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting x", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }
            while (IsYMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting y", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }

            System.Threading.Thread.Sleep(1000);
            while (IsXMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting x", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }
            while (IsYMoving)
            {
                Debug.WriteLine(String.Format("{0} waiting y", DateTime.Now.ToString()));
                System.Threading.Thread.Sleep(250);
                SendLinkActive();
            }

            // The stall check for each axis applies only when the reading is not above its
            // reference from before homing. Example: with oldX 20000, an X reading of 120 is
            // accepted and P 0 is written, while 9000 throws StallException. If X ends above oldX,
            // there is neither a check nor a P 0 write.
            System.Threading.Thread.Sleep(1000);
            if (XPosition <= oldX)
            {
                if (XPosition <= 500)
                {
                    XWriteCommand(IMSCommands.P, Convert.ToString(0));
                }
                else
                {
                    throw new StallException("Stall on X.");
                }
            }
            // Y accepts two windows: 500 or below, or strictly between 2800 and 3200. Both write P
            // 0, and any other reading not above oldY throws.
            if (YPosition <= oldY)
            {
                if (YPosition <= 500)
                {
                    YWriteCommand(IMSCommands.P, Convert.ToString(0));
                }
                else if((YPosition > 2800) && (YPosition <3200)) //The Y motor does not always stop exactly at zero.  As of 6, 21, 2021 we have not observed any inadvertent locations other than a 2950 to 3050
                {
                    YWriteCommand(IMSCommands.P, Convert.ToString(0));
                }
                else
                {
                    throw new StallException("Stall on Y.");
                }
                
                    
            }

            System.Threading.Thread.Sleep(50);
            XWriteCommand(IMSCommands.VM, Convert.ToString(15000));
            YWriteCommand(IMSCommands.VM, Convert.ToString(15000));
            System.Threading.Thread.Sleep(50);
            SendExM1();
            System.Threading.Thread.Sleep(50);     
      
            return true;
        }

        /// <summary>
        /// Only the first letter matters: names starting with A or B report that tray's glass flag,
        /// and all others return false.
        /// </summary>
        public bool IsPositionGlass(string positionName)
        {
            if (positionName.StartsWith("A"))
            {
                return IsTrayAGlassContainer;
            }
            if (positionName.StartsWith("B"))
            {
                return IsTrayBGlassContainer;
            }
            return false;
        }

        /// <summary>
        /// True only when the head is already at the named position and a sample is detected;
        /// MoveToSamplePosition and GetSampleFromOven use this to skip motion.
        /// </summary>
        public bool IsSamplePosition(string positionName)
        {
            if (IsPosition(positionName))
            {
                if (IsSampleDetected)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Writes O1 1 on both axes, then blocks in EvalSoftPot until Z settles. positionName
        /// reaches only EvalSoftPot's debug output, so lowering at the oven with a tray name
        /// behaves the same.
        /// </summary>
        public bool LowerGripper(string positionName)
        {
            this.IsZinMotion = true;
            this.XWriteCommand(IMSCommands.O1, Convert.ToString(1));

            this.YWriteCommand(IMSCommands.O1, Convert.ToString(1));

            return this.EvalSoftPot(positionName);
        }

        /// <summary>
        /// A failed tray pickup is retried once before giving up. After that the oven is opened,
        /// leaving the head at O2, the sample is set down and the oven is closed. Exceptions from
        /// any step are not caught here.
        /// </summary>
        public bool MoveToOven(string positionName)
        {
            bool success = this.GetSampleFromTray(positionName);
            if (!success)
            {
                success = GetSampleFromTray(positionName);
                if (!success)
                {
                    return false;
                }
            }
            success = this.OpenOven();
            if (!success)
            {
                return false;
            }
            success = this.SetSampleInOven(positionName);
            if (!success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Skips all motion when the head is already there with a sample detected; otherwise it
        /// travels and lowers without touching the gripper output.
        /// </summary>
        public bool MoveToSamplePosition(string positionName)
        {
            if (IsSamplePosition(positionName))
            {
                return true;
            }

            if (!GotoPosition(positionName))
            {
                return false;
            }

            if (!LowerGripper(positionName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Raises the gripper first, then sends MR with the step count as a decimal string
        /// (negative values included) and returns without waiting; callers poll IsXMoving
        /// themselves.
        /// </summary>
        public bool MoveXRelative(int steps)
        {
            bool success = this.RaiseGripper();
            if (success)
            {
                this.XWriteCommand(IMSCommands.MR, steps.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Y counterpart of MoveXRelative; Home polls IsYMoving after calling it.
        /// </summary>
        public bool MoveYRelative(int steps)
        {
            bool success = this.RaiseGripper();
            if (success)
            {
                this.YWriteCommand(IMSCommands.MR, steps.ToString());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opening is the travel to O1 and then O2; when the head is already at O1, that call
        /// returns at once. The head is left at O2, where samples are set in and taken out.
        /// </summary>
        public bool OpenOven()
        {
            bool success = this.GotoPosition("O1");
            if (!success)
            {
                return false;
            }
            success = this.GotoPosition("O2");
            if (!success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns at once when the raised sensor is already set. Otherwise it writes O1 0 on X and
        /// 1 on Y and polls every 250 ms for up to 10 seconds. If the sensor never sets it clears
        /// IsZinMotion and throws TimeoutException; once it sets, both O1 outputs go to 0. It
        /// returns true on every path that does not throw.
        /// </summary>
        public bool RaiseGripper()
        {
            this.SendLinkActive();
            if (this.IsGripperRaised)
            {
                return true;
            }

            this.IsZinMotion = true;
            this.SendLinkActive();
            this.XWriteCommand(IMSCommands.O1, "0");
            this.YWriteCommand(IMSCommands.O1, "1");

            System.Diagnostics.Stopwatch raiseTimer = new System.Diagnostics.Stopwatch();
            raiseTimer.Start();
            while (!this.IsGripperRaised)
            {
                this.SendLinkActive();
                if (raiseTimer.Elapsed.TotalSeconds > 10.0)
                {
                    this.IsZinMotion = false;
                    throw new System.TimeoutException("Raise Gripper Timed Out");
                }
                System.Diagnostics.Debug.WriteLine("waiting on up detect");
                System.Threading.Thread.Sleep(250);
            }

            this.SendLinkActive();
            this.XWriteCommand(IMSCommands.O1, Convert.ToString(0));
            this.YWriteCommand(IMSCommands.O1, Convert.ToString(0));
            this.SendLinkActive();
            this.IsZinMotion = false;

            return true;
        }

        /// <summary>
        /// Takes the sample out at O2 and closes the oven, carries it to positionName and lowers
        /// it, then releases it with a second's pause on each side and raises again.
        /// </summary>
        public bool RemoveFromOven(string positionName)
        {
            var success = GetSampleFromOven(positionName);
            if (!success)
            {
                return false;
            }

            success = MoveToSamplePosition(positionName);
            if (!success)
            {
                return false;
            }

            System.Threading.Thread.Sleep(1000); 
            GripperOff();
            System.Threading.Thread.Sleep(1000);

            success = RaiseGripper();
            if (!success)
            {
                return false;
            }
            return true;
        }
        public int CurrentSampleSizeinML { get; set; }

        #region Private


        private bool CloseOvenFromO1()
        {
            bool success = this.GotoPosition("O2");
            if (!success)
            {
                return false;
            }
            success = this.GotoPosition("O3");
            if (!success)
            {
                return false;
            }
            return true;
        }

        private bool CloseOvenFromO2()
        {
            bool success = this.GotoPosition("O3");
            if (!success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the head is not already at O2 with a sample detected, it opens the oven, checks it
        /// really is at O2, lowers and requires a detected sample. Either way it then grips,
        /// raises, requires the sample still to be detected after raising, and closes the oven from
        /// O2.
        /// </summary>
        private bool GetSampleFromOven(string positionName)
        {
            bool success;
            if (!IsSamplePosition("O2"))
            {
                success = this.OpenOven();
                if (!success)
                {
                    return false;
                }
                if (!this.IsO2)
                {
                    return false;
                }
                success = this.LowerGripper(positionName);
                if (!success)
                {
                    return false;
                }
                if (!this.IsSampleDetected)
                {
                    return false;
                }
            }
            System.Threading.Thread.Sleep(1000);
            GripperOn();
            System.Threading.Thread.Sleep(1000);
            success = this.RaiseGripper();
            if (!success)
            {
                return false;
            }
            if (!this.IsSampleDetected)
            {
                return false;
            }
            success = this.CloseOven();
            if (!success)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the gripper off before travelling, then goes down, grips, raises and reports
        /// whether a sample is still detected. False means a move failed or nothing was held after
        /// raising.
        /// </summary>
        private bool GetSampleFromTray(string positionName)
        {
            bool success;
            GripperOff();
            System.Threading.Thread.Sleep(1000);
            success = MoveToSamplePosition(positionName);
            if (!success)
            {
                return false;
            }

            System.Threading.Thread.Sleep(1000);
            success = GripperOn();
            if (!success)
            {
                return false;
            }
            System.Threading.Thread.Sleep(1000);


            success = RaiseGripper();
            if (!success)
            {
                return false;
            }

            if (!IsSampleDetected)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only tray A is checked. The four listed options decide whether Home first moves Y off a
        /// negative reading.
        /// </summary>
        private bool RequiresInitialYMove()
        {
            var trayA = Configuration.TrayA;
            if (trayA == TrayOptions.HS_LT115_086)
            {
                return true;
            }
            if (trayA == TrayOptions.HS_LT119_086)
            {
                return true;
            }
            if (trayA == TrayOptions.HS_LT197_040)
            {
                return true;
            }
            if (trayA == TrayOptions.HS_ST197_024)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Waits for the lowered Z axis to stop, polling every 250 ms. The loop ends when Z reads
        /// -1, when a sample is detected while IsGripperEnabled is false, or when Z has been within
        /// 15 of the configured height for an applicable band on 5 polls. Taking longer than 10
        /// seconds throws TimeoutException. Afterwards X O1 is set to 1 and Y O1 to 0 unless
        /// DontTurnOff4way2wayValves is set, and the method returns true.
        /// </summary>
        private bool EvalSoftPot(string positionName)
        {
            System.Diagnostics.Stopwatch raiseTimer = new System.Diagnostics.Stopwatch();
            raiseTimer.Start();
            // The counters are zeroed on each call, and none is reset when Z leaves its band, so
            // the 5 hits need not be consecutive. A byte is enough because the loop exits at 5.
            f1cnt = 0;
            b14cnt = 0;
            b14tovcnt = 0;
            b14tovovencnt = 0;
            b500cnt = 0;
            b250cnt = 0;
            b125cnt = 0;
            o2cnt = 0;
            b60cnt = 0;
            b50cnt = 0;
            b40cnt = 0;
            b20cnt = 0;

            System.Diagnostics.Debug.WriteLine(positionName);

            while (this.ZPosition != -1)
            {
                if (raiseTimer.Elapsed.TotalSeconds > 10.0)
                {
                    this.IsZinMotion = false;
                    throw new System.TimeoutException("Lower Gripper Timed Out");
                }
                // Example: with ZAxisOven 1200, readings from 1185 to 1215 count, and the fifth
                // such poll at O2 with the raised sensor clear ends the wait.
                int padval = 15;
                var zUsed = this.ZPosition;
                if (IsSampleDetected && !IsGripperEnabled)
                {
                    System.Diagnostics.Debug.WriteLine("sample detect");
                    break;
                }
                // The chain is if/else, so each poll advances at most one counter, and earlier
                // bands win where windows overlap. The F1 and oven checks come first, and each
                // also requires the head's location and a clear raised sensor.
                if (!IsGripperRaised && IsHome && zUsed <= Configuration.ZAxisF1 + padval && zUsed >= Configuration.ZAxisF1 - padval)
                {
                    f1cnt++;
                    if (f1cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("F1?");
                        break;
                    }
                }
                else if (!IsGripperRaised && IsO2 && zUsed <= (Configuration.ZAxisOven + padval) && zUsed >= (Configuration.ZAxisOven - padval))
                {
                    o2cnt++;
                    if (o2cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("O2?");
                        break;
                    }
                }
                else if (zUsed <= (Configuration.ZAxis1400mlTov + padval) && zUsed >= (Configuration.ZAxis1400mlTov - padval) && IsTrayGroup1() && !(Configuration.ZAxis1400mlTov == 0))
                {
                    b14tovcnt++;
                    if (b14tovcnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("1.4 sample tov");
                        break;
                    }
                }
                else if (zUsed <= (Configuration.ZAxis1400mlTovOven + padval) && zUsed >= (Configuration.ZAxis1400mlTovOven - padval) && IsTrayGroup1() && !(Configuration.ZAxis1400mlTovOven == 0))
                {
                    b14tovovencnt++;
                    if (b14tovovencnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("1.4 sample tov oven");
                        break;
                    }
                }
                else if (zUsed <= (Configuration.ZAxis1400ml + padval) && zUsed >= (Configuration.ZAxis1400ml - padval) && IsTrayGroup1() && !(Configuration.ZAxis1400ml == 0))
                {
                    b14cnt++;
                    if (b14cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("1.4 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis500ml == 0) && ((zUsed <= (Configuration.ZAxis500ml + padval)) && (zUsed >= (Configuration.ZAxis500ml - padval))) && IsTrayGroup2())
                {
                    b500cnt++;
                    if (b500cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("500 sample");
                        break;
                    }

                }
                else if (!(Configuration.ZAxis250ml == 0) && ((zUsed <= (Configuration.ZAxis250ml + padval)) && (zUsed >= (Configuration.ZAxis250ml - padval))) && IsTrayGroup3())
                {
                    b250cnt++;
                    if (b250cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("250 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis125ml == 0) && ((zUsed <= (Configuration.ZAxis125ml + padval)) && (zUsed >= (Configuration.ZAxis125ml - padval))) && IsTrayGroup4())
                {
                    b125cnt++;
                    if (b125cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("125 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis60ml == 0) && ((zUsed <= (Configuration.ZAxis60ml + padval)) && (zUsed >= (Configuration.ZAxis60ml - padval))) && IsTrayGroup5())
                {
                    b60cnt++;
                    if (b60cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("60 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis50mlHDS == 0) && ((zUsed <= (Configuration.ZAxis50mlHDS + padval)) && (zUsed >= (Configuration.ZAxis50mlHDS - padval))) && IsTrayGroup6())
                {
                    b50cnt++;
                    if (b50cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("50 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis40ml == 0) && ((zUsed <= (Configuration.ZAxis40ml + padval)) && (zUsed >= (Configuration.ZAxis40ml - padval))) && IsTrayGroup5())
                {
                    b40cnt++;
                    if (b40cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("40 sample");
                        break;
                    }
                }
                else if (!(Configuration.ZAxis20ml == 0) && ((zUsed <= (Configuration.ZAxis20ml + padval)) && (zUsed >= (Configuration.ZAxis20ml - padval))) && IsTrayGroup5())
                {
                    b20cnt++;
                    if (b20cnt >= 5)
                    {
                        System.Diagnostics.Debug.WriteLine("20 sample");
                        break;
                    }
                }

                SendLinkActive();
                System.Diagnostics.Debug.WriteLine(String.Format("looping... SD: {0} UD: {1}", IsSampleDetected, IsGripperRaised));
                System.Threading.Thread.Sleep(250);
            }
            SendLinkActive();
            System.Diagnostics.Debug.WriteLine("Done");

            bool success = true;
            // LowerGripper set both O1 outputs to 1; here they end as X 1 and Y 0 unless the
            // setting skips this, and RaiseGripper changes them again.
            if (!Configuration.DontTurnOff4way2wayValves)
            {
                this.XWriteCommand(IMSCommands.O1, Convert.ToString(1));
                this.YWriteCommand(IMSCommands.O1, Convert.ToString(0));
            }

            this.IsZinMotion = false;
            return success;
        }

        /// <summary>
        /// Each IsTrayGroup method is true when tray A or tray B is set to one of its listed
        /// options; EvalSoftPot uses them to choose which container heights to watch.
        /// </summary>
        bool IsTrayGroup1()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_ST384_006 || trayB == TrayOptions.HS_ST384_006))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST407_006 || trayB == TrayOptions.HS_ST407_006))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_LT384_010 || trayB == TrayOptions.HS_LT384_010))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_LT407_010 || trayB == TrayOptions.HS_LT407_010))
            {
                return true;
            }

            return false;
        }

        bool IsTrayGroup2()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_LT280_018 || trayB == TrayOptions.HS_LT280_018))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_LT280_018_400 || trayB == TrayOptions.HS_LT280_018_400))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST280_011 || trayB == TrayOptions.HS_ST280_011))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST301_011 || trayB == TrayOptions.HS_ST301_011))
            {
                return true;
            }
            return false;
        }

        bool IsTrayGroup3()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_LT248_024 || trayB == TrayOptions.HS_LT248_024))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST248_015 || trayB == TrayOptions.HS_ST248_015))
            {
                return true;
            }
            return false;
        }

        bool IsTrayGroup4()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_LT197_040 || trayB == TrayOptions.HS_LT197_040))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST197_024 || trayB == TrayOptions.HS_ST197_024))
            {
                return true;
            }
            return false;
        }

        bool IsTrayGroup5()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_LT119_086 || trayB == TrayOptions.HS_LT119_086))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST119_050 || trayB == TrayOptions.HS_ST119_050))
            {
                return true;
            }
            return false;
        }

        bool IsTrayGroup6()
        {
            var trayA = Configuration.TrayA;
            var trayB = Configuration.TrayB;
            if ((trayA == TrayOptions.HS_LT115_086 || trayB == TrayOptions.HS_LT115_086))
            {
                return true;
            }
            if ((trayA == TrayOptions.HS_ST115_050 || trayB == TrayOptions.HS_ST115_050))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requires the head to be at O2 already, where OpenOven leaves it. It lowers, releases
        /// with a second's pause on each side, raises, and closes the oven.
        /// </summary>
        private bool SetSampleInOven(string positionName)
        {
            if (!IsO2)
            {
                return false;
            }
            var success = LowerGripper(positionName);
            if (!success)
            {
                return false;
            }
            System.Threading.Thread.Sleep(1000); 
            GripperOff();
            System.Threading.Thread.Sleep(1000); 
            success = RaiseGripper();
            if (!success)
            {
                return false;
            }

            success = CloseOven();
            if (!success)
            {
                return false;
            }
            return true;
        }

        #endregion Private

        #region Globals

        /// <summary>
        /// Hit counters for each height band in EvalSoftPot, reset at the start of each call.
        /// </summary>
        private byte f1cnt;
        private byte o2cnt;
        private byte b14cnt;
        private byte b14tovcnt;
        private byte b14tovovencnt;
        private byte b500cnt;
        private byte b250cnt;
        private byte b125cnt;
        private byte b60cnt;
        private byte b50cnt;
        private byte b40cnt;
        private byte b20cnt;


        #endregion Globals
        /// <summary>
        /// Writes ST 0 to both axes, the same pair Home sends before moving.
        /// </summary>
        public void ClearStalls()
        {
            XWriteCommand(IMSCommands.ST, "0");
            YWriteCommand(IMSCommands.ST, "0");
        }
    }
}
