/*
 * Parses text replies from an IMS motor controller into bindable properties, and builds
 * checksummed command frames to send back. Process strips four characters from a raw reply, splits
 * it at newlines and '>' prompts, and hands the segments to EXM1Parse. EXM1Parse splits each
 * segment at its first ':' into a command name and a value, stores numeric values in the matching
 * property and records each rejected segment in BadMessages. The instrument type given to the
 * constructor only changes how ValueParse cuts out the value. ConvertToBuffer and CommandBuffer go
 * the other way, turning an IMSCommands member and an argument into ASCII bytes followed by a
 * checksum byte and a carriage return.
 */
using Belrador.IMS.Enums;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Belrador.IMS.Models
{
    public class IMSModel_New : BindableBase
    {
        /// <summary>
        /// Accepts a value made only of whitespace, digits, commas and hyphens, with at least one
        /// character, so "-1200" and "1,2" pass but "", "12.5" and "12;MV:0" fail.
        /// </summary>
        private const string _ONLYDIGIT = @"^[\s\d,-]+$";
        private Regex _NumericPattern;
        /// <summary>
        /// Holds every reply segment EXM1Parse could not use; no method in this class clears it, so
        /// entries pile up across Process calls.
        /// </summary>
        private List<String> _BadMessages;

        /// <summary>
        /// Read only by ValueParse: E7410 ends a value at the first ';', and every other type keeps
        /// the rest of the segment.
        /// </summary>
        private InstrumentType _Type;
        //query
        private string _P;
        /// <summary>
        /// Backs IsMoving, which is filled from the "MV" entry of a reply.
        /// </summary>
        private bool _MV;
        private string _IL;
        private string _RC;
        private string _HC;
        private string _A;
        private string _D;
        private string _S1;
        private string _S2;
        private string _S3;
        private string _S4;
        private bool _I1;
        private bool _I2;
        private bool _I3;
        private bool _I4;
        private string _I5;
        private bool _I9;
        private bool _I10;
        private bool _I11;
        private bool _I12;
        /// <summary>
        /// Backs IsStalled, which is filled from the "ST" entry of a reply.
        /// </summary>
        private bool _ST;

        /// <summary>
        /// The regex is built once here and reused for every segment, and BadMessages starts empty.
        /// </summary>
        public IMSModel_New(InstrumentType type)
        {
            _NumericPattern = new Regex(_ONLYDIGIT);
            _Type = type;
            _BadMessages = new List<string>();
        }

        /// <summary>
        /// Returns the live list, so callers see the same instance that EXM1Parse appends to.
        /// </summary>
        public List<String> BadMessages
        {
            get { return _BadMessages; }
        }

        #region query
        /// <summary>
        /// Each setter uses SetProperty, which stores the value and raises PropertyChanged only
        /// when it differs, so parsing the same reply twice does not notify bound views again.
        /// </summary>
        public string P 
        {
            get { return _P; }
            set { SetProperty(ref _P, value); }
        }
        public string IL
        {
            get { return _IL; }
            set { SetProperty(ref _IL, value); }
        }
        public string RC
        {
            get { return _RC; }
            set { SetProperty(ref _RC, value); }
        }
        public string HC
        {
            get { return _HC; }
            set { SetProperty(ref _HC, value); }
        }
        public string A
        {
            get { return _A; }
            set { SetProperty(ref _A, value); }
        }
        public string D
        {
            get { return _D; }
            set { SetProperty(ref _D, value); }
        }
        public string S1
        {
            get { return _S1; }
            set { SetProperty(ref _S1, value); }
        }
        public string S2
        {
            get { return _S2; }
            set { SetProperty(ref _S2, value); }
        }
        public string S3
        {
            get { return _S3; }
            set { SetProperty(ref _S3, value); }
        }
        public string S4
        {
            get { return _S4; }
            set { SetProperty(ref _S4, value); }
        }
        public bool I1
        {
            get { return _I1; }
            set { SetProperty(ref _I1, value); }
        }
        public bool I2
        {
            get { return _I2; }
            set { SetProperty(ref _I2, value); }
        }
        public bool I3
        {
            get { return _I3; }
            set { SetProperty(ref _I3, value); }
        }
        public bool I4
        {
            get { return _I4; }
            set { SetProperty(ref _I4, value); }
        }
        public string I5
        {
            get { return _I5; }
            set { SetProperty(ref _I5, value); }
        }
        public bool I9
        {
            get { return _I9; }
            set { SetProperty(ref _I9, value); }
        }
        public bool I10
        {
            get { return _I10; }
            set { SetProperty(ref _I10, value); }
        }
        public bool I11
        {
            get { return _I11; }
            set { SetProperty(ref _I11, value); }
        }
        public bool I12
        {
            get { return _I12; }
            set { SetProperty(ref _I12, value); }
        }
        public bool IsStalled
        {
            get { return _ST; }
            set { SetProperty(ref _ST, value); }
        }
        public bool IsMoving
        {
            get { return _MV; }
            set { SetProperty(ref _MV, value); }
        }
        #endregion

        /// <summary>
        /// Always returns true once parsing ends; results show up in the properties and in
        /// BadMessages, not in the return value.
        /// </summary>
        public bool Process(string message)
        {
            string msg = "";

            // Drops characters 63 ('?'), 13 (carriage return), 6 (ACK) and 32 (space) wherever
            // they occur, so "P: 1 200" becomes "P:1200". Every character must have a code of 255
            // or less, or Convert.ToByte throws.
            foreach (char c in message)
            {
                switch (Convert.ToByte(c))
                {
                    case 63:
                        break;
                    case 13:
                        break;
                    case 6:
                        break;
                    case 32:
                        break;
                    default:
                        msg += c.ToString();
                        break;
                }
            }
            // Splitting on '\n' and '>' gives one segment per reply line; empty segments from
            // adjacent separators do no harm because EXM1Parse skips an empty command.
            EXM1Parse(msg.Split(new char[] { '\n', '>' }));

            return true;
        }

        /// <summary>
        /// Segments are handled in order, so when a name repeats, the later value wins. Example:
        /// "P:1200" sets P to "1200", "MV:0" clears IsMoving, "Q:5" is numeric but unknown and goes
        /// to BadMessages, and "P:abc" fails the pattern and also goes to BadMessages.
        /// </summary>
        private void EXM1Parse(string[] message)
        {
            string cmd = "";
            string val = "";
            foreach (var m in message)
            {
                cmd = CmdParse(m);
                val = ValueParse(m);

                if (_NumericPattern.IsMatch(val))
                {
                    switch (cmd)
                    {
                        case "P":
                            P = val;
                            break;
                        case "MV":
                            // Boolean properties become true for any value other than exactly "0",
                            // so "00" or "-1" also read as true.
                            IsMoving = !val.Equals("0") ? true : false;
                            break;
                        case "IL":
                            IL = val;
                            break;
                        case "RC":
                            RC = val;
                            break;
                        case "HC":
                            HC = val;
                            break;
                        case "A":
                            A = val;
                            break;
                        case "D":
                            D = val;
                            break;
                        case "S1":
                            S1 = val;
                            break;
                        case "S2":
                            S2 = val;
                            break;
                        case "S3":
                            S3 = val;
                            break;
                        case "S4":
                            S4 = val;
                            break;
                        case "I1":
                            I1 = !val.Equals("0") ? true : false;
                            break;
                        case "I2":
                            I2 = !val.Equals("0") ? true : false;
                            break;
                        case "I3":
                            I3 = !val.Equals("0") ? true : false;
                            break;
                        case "I4":
                            I4 = !val.Equals("0") ? true : false;
                            break;
                        case "I5":
                            I5 = val;
                            break;
                        case "I9":
                            I9 = !val.Equals("0") ? true : false;
                            break;
                        case "I10":
                            I10 = !val.Equals("0") ? true : false;
                            break;
                        case "I11":
                            I11 = !val.Equals("0") ? true : false;
                            break;
                        case "I12":
                            I12 = !val.Equals("0") ? true : false;
                            break;
                        case "ST":
                            IsStalled = !val.Equals("0") ? true : false;
                            break;
                        // Numeric but unrecognised names land here, including a bare number with
                        // no ':', such as "500", whose command and value are both "500".
                        default:
                            BadMessages.Add(m);
                            break;
                    }
                }
                else
                {
                    // A non-numeric value is tolerated only for an empty segment or the bare
                    // "EXM1" echo, whose value equals its command because it has no ':'.
                    if (cmd != "EXM1" && cmd != "")
                        BadMessages.Add(m);
                }
            }
        }

        /// <summary>
        /// Without a ':', the whole segment is taken as the command name.
        /// </summary>
        private string CmdParse(string message)
        {
            if (message.Contains(":"))
                return message.Substring(0, message.IndexOf(':'));
            else
                return message;
        }

        /// <summary>
        /// With no ':', IndexOf returns -1 and start becomes 0, so the value is the whole segment.
        /// For E7410, "P:12;MV:0" yields "12"; for any other type it yields "12;MV:0", which then
        /// fails the numeric pattern.
        /// </summary>
        private string ValueParse(string message)
        {
            if (_Type == InstrumentType.E7410)
            {
                int start = message.IndexOf(':') + 1;
                int end = message.IndexOf(';', start);
                if (end < 0)
                    return message.Substring(start);
                return message.Substring(start, end - start);
            }
            else
                return message.Substring(message.IndexOf(':') + 1);
        }

        #region conversion
        /// <summary>
        /// S is sent as its bare name with no argument. StopMovement is sent as the single byte 5,
        /// with no checksum or carriage return. Every other command is sent as its enum name, a
        /// space and Value, so MR with "100" becomes "MR 100" before CommandBuffer frames it.
        /// </summary>
        public byte[] ConvertToBuffer(IMSCommands Command, string Value = "", bool UseChecksum = true)
        {
            if (Command == IMSCommands.S)
            {
                return CommandBuffer(Enum.GetName(typeof(IMSCommands), Command));
            }
            else if (Command == IMSCommands.StopMovement)
            {
                return new byte[] { 5 };
            }
            else
            {
                return CommandBuffer(Enum.GetName(typeof(IMSCommands), Command) + " " + Value);
            }
        }
        /// <summary>
        /// Produces length + 2 bytes: the trimmed command in ASCII, one checksum byte from
        /// CalcLRCUsingASCII, then 0x0D. Trimming drops the trailing space left when Value is
        /// empty, so "MR " is sent as "MR". Encoding.ASCII turns any non-ASCII character into '?'.
        /// </summary>
        public byte[] CommandBuffer(string command)
        {
            byte[] cmd = Encoding.ASCII.GetBytes(command.Trim());
            byte[] val = new byte[cmd.Length + 2];
            for (int i = 0; i < cmd.Length; i++)
            {
                val[i] = cmd[i];
            }
            val[cmd.Length] = (byte)CalcLRCUsingASCII(cmd);
            val[cmd.Length + 1] = 0x0D;

            return val;
        }
        /// <summary>
        /// Sums the bytes, keeps the low 8 bits, takes their two's complement and then forces the
        /// top bit on. For "S" (83): 83 ^ 0xFF = 172, plus 1 gives 173 (0xAD), whose top bit is
        /// already set. When the low byte of the sum is 0, the result is 0x180, which the byte cast
        /// in CommandBuffer turns into 0x80.
        /// </summary>
        private int CalcLRCUsingASCII(byte[] command)
        {
            int intLRC = 0;
            foreach (byte Val in command)
            {
                intLRC += Val;
            }
            int i = (((intLRC & 0xFF) ^ 0xFF) + 1);
            int j = i | 0x80;
            return j;
        }
        #endregion
    }
}
