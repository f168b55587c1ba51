/*
 * Turns carriage-return-separated reply text of "name:value" lines into Prism bindable properties,
 * and builds outgoing commands as checksummed strings or byte frames. Process calls EXM1Parse once
 * for each key it knows. Each call splits the whole message again, finds the matching line and
 * strips the value, and Process assigns only values that look numeric, so keys that are missing or
 * malformed leave the old property value in place. Every setter raises PropertyChanged only when
 * the value actually changes, so repeated identical replies cause no UI churn. ConvertToString and
 * ConvertToBuffer share the same checksum rule through CalcLRC and CalcLRCUsingASCII.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Prism.Mvvm;
using Belrador.IMS.Enums;
using System.Diagnostics;
using Belrador.Common.Functions;

namespace Belrador.IMS.Models
{
    /// <summary>
    /// Bindable state object: the string and bool properties below are the values views bind to,
    /// and Process is the only member here that fills them from incoming text; every other property
    /// changes only through its public setter.
    /// </summary>
    public class IMSModel : BindableBase
    {
        /// <summary>
        /// Backing fields keep the raw strings exactly as EXM1Parse returns them (trimmed, with
        /// '?', '$' and ';' removed), not converted numbers, so consumers must parse them
        /// themselves; each starts as null until first set.
        /// </summary>
        private string _A;
        private string _BD;
        private string _BP;
        private string _BY;
        private string _C1;
        private string _C2;
        private string _CE;
        private string _CK;
        private string _CM;
        private string _CR;
        private string _CW;
        private string _D;
        private string _D1;
        private string _D2;
        private string _D3;
        private string _D4;
        private string _D5;
        private string _D9;
        private string _D10;
        private string _D11;
        private string _D12;
        private string _DB;
        private string _DE;
        private string _DG;
        private string _DN;
        private string _EE;
        private string _EF;
        private string _EL;
        private string _EM;
        private string _ER;
        private string _FC;
        private string _HC;
        private string _HT;
        /// <summary>
        /// Flag fields are filled by Process only from a parsed 0 or 1; any other numeric value
        /// leaves them unchanged.
        /// </summary>
        private bool _I1;
        private bool _I2;
        private bool _I3;
        private bool _I4;
        private string _I5;
        private string _I6;
        private bool _I9;
        private bool _I10;
        private bool _I11;
        private bool _I12;
        private string _IH;
        private string _IL;
        private string _IT;
        private string _JE;
        private string _LK;
        private string _LM;
        private string _MD;
        private string _MP;
        private string _MS;
        private string _MT;
        /// <summary>
        /// Stored behind IsMoving, whose setter notifies both "MV" and "IsMoving"; the explicit
        /// false equals the bool default.
        /// </summary>
        private bool _MV = false;
        private string _NE;
        private string _O1;
        private string _O2;
        private string _O3;
        private string _O4;
        private string _O9;
        private string _O10;
        private string _O11;
        private string _O12;
        private string _OH;
        private string _OL;
        private string _OT;
        private string _P;
        private string _PM;
        private string _PY;
        private string _QD;
        private string _R1;
        private string _R2;
        private string _R3;
        private string _R4;
        private string _RC;
        private string _S13;
        private string _S1;
        private string _S2;
        private string _S3;
        private string _S4;
        private string _S5;
        private string _S7;
        private string _S8;
        private string _S9;
        private string _S10;
        private string _S11;
        private string _S12;
        private string _SF;
        private string _SM;
        /// <summary>
        /// Stored behind IsStalled, whose setter notifies both "ST" and "IsStalled".
        /// </summary>
        private bool _ST;
        private string _TC;
        private string _TE;
        private string _TI;
        private string _TP;
        private string _TR;
        private string _TT;
        private string _V;
        private string _VC;
        private string _VI;
        private string _VM;
        private string _VR;
        private string _WT;
        private string _Q1;
        /// <summary>
        /// Incremented by EXM1Parse each time a matching line has nothing after its colon, and
        /// stops at int.MaxValue instead of wrapping negative.
        /// </summary>
        private int _NoiseCounter;
              

        /// <summary>
        /// Sets nothing, so every string property starts null and every flag starts false until
        /// Process or a setter runs.
        /// </summary>
        public IMSModel() { }


        /// <summary>
        /// Updates only the P, IH, IL, I1-I4, I5, I9-I12, ST and MV values from one reply. Each key
        /// is looked up on its own, so the order of lines in the message does not matter, and a key
        /// that is absent yields an empty string, fails the numeric test and leaves its property
        /// untouched. For example "P:1200\rI1:1\r" sets P to "1200" and I1 to true and changes
        /// nothing else.
        /// </summary>
        public void Process(string message)
        {
            // Only the exact empty string returns early; a null message gets through, but
            // EXM1Parse returns empty for it, so no property changes.
            if (message == "")
                return;

            // The value arrives as a string, and only Information.IsNumeric decides whether it is
            // stored, so non-numeric text such as "abc" is dropped.
            var pValue = EXM1Parse("P", message);

            if(Information.IsNumeric(pValue))
            {
                // The setter compares values too; this outer check just avoids calling it when
                // nothing changed.
                if (P != pValue)
                    P = pValue;
            }

            //IH
            var ihValue = EXM1Parse("IH", message);

            if (Information.IsNumeric(ihValue))
            {
                if (IH != ihValue)
                    IH = ihValue;
            }

            //IL
            var ilValue = EXM1Parse("IL", message);

            if (Information.IsNumeric(ilValue))
            {
                if (IL != ilValue)
                    IL = ilValue;
            }

            //I1
            var i1Value = EXM1Parse("I1", message);
            // One local is reused for every flag below; each block sets it before assigning, so no
            // value leaks from one key to the next.
            bool i1Bool;

            if (Information.IsNumeric(i1Value))
            {
                // Only 0 and 1 count as flag values: "1" gives true, "0" gives false, and a number
                // such as "2" passes the numeric test but is ignored, keeping the previous flag.
                if (Convert.ToInt32(i1Value) == 1 || Convert.ToInt32(i1Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i1Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    // Assigned unconditionally inside the 0/1 branch; the setter suppresses the
                    // notification when the flag is already at this value.
                    I1 = i1Bool;
                }
            }

            //I2
            var i2Value = EXM1Parse("I2", message);
         
            if (Information.IsNumeric(i2Value))
            {
                if (Convert.ToInt32(i2Value) == 1 || Convert.ToInt32(i2Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i2Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I2 = i1Bool;
                }
            }

            //I3
            var i3Value = EXM1Parse("I3", message);

            if (Information.IsNumeric(i3Value))
            {
                if (Convert.ToInt32(i3Value) == 1 || Convert.ToInt32(i3Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i3Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I3 = i1Bool;
                }
            }

            //I4
            var i4Value = EXM1Parse("I4", message);

            if (Information.IsNumeric(i4Value))
            {
                if (Convert.ToInt32(i4Value) == 1 || Convert.ToInt32(i4Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i4Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I4 = i1Bool;
                }
            }

            //I5
            var i5Value = EXM1Parse("I5", message);
            // Unlike the flags, I5 keeps the numeric text as it is, so "3" and "03" count as
            // different values and both raise a change.
            if (Information.IsNumeric(i5Value))
            {
                I5 = i5Value;
            }


            //I9
            var i9Value = EXM1Parse("I9", message);

            if (Information.IsNumeric(i9Value))
            {
                if (Convert.ToInt32(i9Value) == 1 || Convert.ToInt32(i9Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i9Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I9 = i1Bool;
                }
            }

            //I10
            var i10Value = EXM1Parse("I10", message);

            if (Information.IsNumeric(i10Value))
            {
                if (Convert.ToInt32(i10Value) == 1 || Convert.ToInt32(i10Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i10Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I10 = i1Bool;
                }
            }

            //I11
            var i11Value = EXM1Parse("I11", message);

            if (Information.IsNumeric(i11Value))
            {
                if (Convert.ToInt32(i11Value) == 1 || Convert.ToInt32(i11Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i11Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I11 = i1Bool;
                }
            }

            //I12
            var i12Value = EXM1Parse("I12", message);

            if (Information.IsNumeric(i12Value))
            {
                if (Convert.ToInt32(i12Value) == 1 || Convert.ToInt32(i12Value) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(i12Value) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    I12 = i1Bool;
                }
            }

            //ST
            var stValue = EXM1Parse("ST", message);

            // The reply key ST feeds the IsStalled property, whose setter raises notifications
            // under both names.
            if (Information.IsNumeric(stValue))
            {
                if (Convert.ToInt32(stValue) == 1 || Convert.ToInt32(stValue) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(stValue) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    IsStalled = i1Bool;
                }
            }

            //MV
            var mvValue = EXM1Parse("MV", message);
            // The reply key MV feeds IsMoving with the same 0/1 rule as the other flags.
            if(Information.IsNumeric(mvValue))
            {
                if (Convert.ToInt32(mvValue) == 1 || Convert.ToInt32(mvValue) == 0)
                {
                    i1Bool = false;

                    if (Convert.ToInt32(mvValue) == 1)
                    {
                        i1Bool = true;
                    }
                    else
                    {
                        i1Bool = false;
                    }
                    IsMoving = i1Bool;
                }
            }
          
        }


        #region Microsteps Parsing
        /// <summary>
        /// Returns the trimmed value of the first reply line holding paramName followed by a colon,
        /// or an empty string when the message is empty, no line matches, the value is blank or any
        /// exception occurs. Values are text between the first and second colon, with '?', '$' and
        /// ';' removed. Example: paramName "P" and message "MP:5\rP: 1200;\r" skips "MP:5" because
        /// a letter precedes P, picks "P: 1200;", and returns "1200".
        /// </summary>
        private string EXM1Parse(string paramName, string message)
        {
            if (string.IsNullOrEmpty(message))
                return "";

            List<string> response = new List<string>();

            try
            {
                // Lines are separated by carriage returns only; a '\n' left in a line stays at its
                // start, and the final Trim removes it from a value but not from the key match.
                response = message.Split('\r').ToList();

                string _param = null;
                string[] possibleValue = null;

                // "IH" is matched by plain substring "IH:", so it also matches inside a longer key
                // ending in IH; every other key goes through the regex, whose lookbehind demands
                // that no letter or digit precedes the name. This is how "I1" avoids matching
                // "XI1:"; "I1" cannot match "I10:" anyway, because the colon must follow directly.
                // Find returns the first matching line, so a duplicated key yields its first
                // occurrence.
                if (paramName == "IH" && message.Contains("IH"))
                    _param = response.Find(p => p.ToString().Contains(paramName + ":"));
                else if (paramName == "IH" && message.Contains("HI"))
                    _param = response.Find(p => p.ToString().Contains(paramName + ":"));
                else
                    _param = response.Find(p => Regex.IsMatch(p.ToString(), "(?<![A-Za-z0-9])" + Regex.Escape(paramName) + ":"));


                // No line carries this key, which Process treats the same as a non-numeric value.
                if (_param == null)
                    return string.Empty;

                // Splitting on every colon means only the piece between the first and second colon
                // is used; "P:12:34" yields "12".
                possibleValue = _param.Split(':');
                // A line such as "P:" with nothing after the colon is counted as noise; a line of
                // only spaces after the colon is rejected a few lines below without being counted.
                if (string.IsNullOrEmpty(possibleValue[1]))
                {
                    // Guard keeps the counter at int.MaxValue instead of overflowing.
                    if (_NoiseCounter < int.MaxValue)
                        _NoiseCounter++;

                    Debug.WriteLine("Noise");
                    return string.Empty;
                }

                // Whitespace around the value is dropped before the emptiness check, so "P:   "
                // returns empty here.
                string tempValue = possibleValue[1].Trim();
                if (string.IsNullOrEmpty(tempValue))
                    return string.Empty;

                // These three characters are removed anywhere in the value, not only at the ends,
                // so "12;3" becomes "123".
                string formatedValue = tempValue.Replace("?", "");
                string formatedValue2 = formatedValue.Replace("$", "");
                string formatedValue3 = formatedValue2.Replace(";", "");
                string value = formatedValue3.Substring(0, formatedValue3.Length);


                // A second trim removes spaces exposed by the character removal, e.g. "? 5"
                // becomes " 5" and then "5".
                return value.Trim();

            }
            catch (Exception ex)
            {
                // Any failure is written to the debug output and falls through to the empty-string
                // return, so callers never see an exception from parsing.
                Debug.WriteLine(string.Format("{0}: {1}", "EXM1Parse", ex.Message));

            }


            return string.Empty;
        }
        #endregion


        #region Properties
        /// <summary>
        /// Every property follows the same pattern: the setter stores the value and raises
        /// PropertyChanged under its own name only when the value differs, using ordinal string
        /// equality for strings, so setting "5" twice notifies once.
        /// </summary>
        public string A
        {
            get { return _A; }
            set { if (value != _A) { _A = value; OnPropertyChanged(nameof(A)); } }
        }
        public string BD
        {
            get { return _BD; }
            set { if (value != _BD) { _BD = value; OnPropertyChanged(nameof(BD)); } }
        }
        public string BP
        {
            get { return _BP; }
            set { if (value != _BP) { _BP = value; OnPropertyChanged(nameof(BP)); } }
        }
        public string BY
        {
            get { return _BY; }
            set { if (value != _BY) { _BY = value; OnPropertyChanged(nameof(BY)); } }
        }
        public string C1
        {
            get { return _C1; }
            set { if (value != _C1) { _C1 = value; OnPropertyChanged(nameof(C1)); } }
        }

        public string C2
        {
            get { return _C2; }
            set { if (value != _C2) { _C2 = value; OnPropertyChanged(nameof(C2)); } }
        }
        public string CK
        {
            get { return _CK; }
            set { if (value != _CK) { _CK = value; OnPropertyChanged(nameof(CK)); } }
        }
        public string CE
        {
            get { return _CE; }
            set { if (value != _CE) { _CE = value; OnPropertyChanged(nameof(CE)); } }
        }
        public string CM
        {
            get { return _CM; }
            set { if (value != _CM) { _CM = value; OnPropertyChanged(nameof(CM)); } }
        }
        public string CR
        {
            get { return _CR; }
            set { if (value != _CR) { _CR = value; OnPropertyChanged(nameof(CR)); } }
        }
        public string CW
        {
            get { return _CW; }
            set { if (value != _CW) { _CW = value; OnPropertyChanged(nameof(CW)); } }
        }
        public string D
        {
            get { return _D; }
            set { if (value != _D) { _D = value; OnPropertyChanged(nameof(D)); } }
        }
        public string D1
        {
            get { return _D1; }
            set { if (value != _D1) { _D1 = value; OnPropertyChanged(nameof(D1)); } }
        }
        public string D2
        {
            get { return _D2; }
            set { if (value != _D2) { _D2 = value; OnPropertyChanged(nameof(D2)); } }
        }
        public string D3
        {
            get { return _D3; }
            set { if (value != _D3) { _D3 = value; OnPropertyChanged(nameof(D3)); } }
        }
        public string D4
        {
            get { return _D4; }
            set { if (value != _D4) { _D4 = value; OnPropertyChanged(nameof(D4)); } }
        }
        public string D5
        {
            get { return _D5; }
            set { if (value != _D5) { _D5 = value; OnPropertyChanged(nameof(D5)); } }
        }
        public string D9
        {
            get { return _D9; }
            set { if (value != _D9) { _D9 = value; OnPropertyChanged(nameof(D9)); } }
        }
        public string D10
        {
            get { return _D10; }
            set { if (value != _D10) { _D10 = value; OnPropertyChanged(nameof(D10)); } }
        }
        public string D11
        {
            get { return _D11; }
            set { if (value != _D11) { _D11 = value; OnPropertyChanged(nameof(D11)); } }
        }
        public string D12
        {
            get { return _D12; }
            set { if (value != _D12) { _D12 = value; OnPropertyChanged(nameof(D12)); } }
        }
        public string DB
        {
            get { return _DB; }
            set { if (value != _DB) { _DB = value; OnPropertyChanged(nameof(DB)); } }
        }
        public string DE
        {
            get { return _DE; }
            set { if (value != _DE) { _DE = value; OnPropertyChanged(nameof(DE)); } }
        }
        public string DG
        {
            get { return _DG; }
            set { if (value != _DG) { _DG = value; OnPropertyChanged(nameof(DG)); } }
        }
        public string DN
        {
            get { return _DN; }
            set { if (value != _DN) { _DN = value; OnPropertyChanged(nameof(DN)); } }
        }
        public string EE
        {
            get { return _EE; }
            set { if (value != _EE) { _EE = value; OnPropertyChanged(nameof(EE)); } }
        }
        public string EF
        {
            get { return _EF; }
            set { if (value != _EF) { _EF = value; OnPropertyChanged(nameof(EF)); } }
        }
        public string EL
        {
            get { return _EL; }
            set { if (value != _EL) { _EL = value; OnPropertyChanged(nameof(EL)); } }
        }
        public string EM
        {
            get { return _EM; }
            set { if (value != _EM) { _EM = value; OnPropertyChanged(nameof(EM)); } }
        }
        public string ER
        {
            get { return _ER; }
            set { if (value != _ER) { _ER = value; OnPropertyChanged(nameof(ER)); } }
        }
        public string FC
        {
            get { return _FC; }
            set { if (value != _FC) { _FC = value; OnPropertyChanged(nameof(FC)); } }
        }
        public string HC
        {
            get { return _HC; }
            set { if (value != _HC) { _HC = value; OnPropertyChanged(nameof(HC)); } }
        }
        public string HT
        {
            get { return _HT; }
            set { if (value != _HT) { _HT = value; OnPropertyChanged(nameof(HT)); } }
        }
        /// <summary>
        /// The flag properties are filled by Process from 0/1 reply values; the I5 and I6 between
        /// them stay strings.
        /// </summary>
        public bool I1
        {
            get { return _I1; }
            set { if (value != _I1) { _I1 = value; OnPropertyChanged(nameof(I1)); } }
        }
        public bool I2
        {
            get { return _I2; }
            set { if (value != _I2) { _I2 = value; OnPropertyChanged(nameof(I2)); } }
        }
        public bool I3
        {
            get { return _I3; }
            set { if (value != _I3) { _I3 = value; OnPropertyChanged(nameof(I3)); } }
        }
        public bool I4
        {
            get { return _I4; }
            set { if (value != _I4) { _I4 = value; OnPropertyChanged(nameof(I4)); } }
        }
        public string I5
        {
            get { return _I5; }
            set { if (value != _I5) { _I5 = value; OnPropertyChanged(nameof(I5)); } }
        }
        public string I6
        {
            get { return _I6; }
            set { if (value != _I6) { _I6 = value; OnPropertyChanged(nameof(I6)); } }
        }
        public bool I9
        {
            get { return _I9; }
            set { if (value != _I9) { _I9 = value; OnPropertyChanged(nameof(I9)); } }
        }
        public bool I10
        {
            get { return _I10; }
            set { if (value != _I10) { _I10 = value; OnPropertyChanged(nameof(I10)); } }
        }
        public bool I11
        {
            get { return _I11; }
            set { if (value != _I11) { _I11 = value; OnPropertyChanged(nameof(I11)); } }
        }
        public bool I12
        {
            get { return _I12; }
            set { if (value != _I12) { _I12 = value; OnPropertyChanged(nameof(I12)); } }
        }
        public string IH
        {
            get { return _IH; }
            set { if (value != _IH) { _IH = value; OnPropertyChanged(nameof(IH)); } }
        }
        public string IL
        {
            get { return _IL; }
            set { if (value != _IL) { _IL = value; OnPropertyChanged(nameof(IL)); } }
        }
        public string IT
        {
            get { return _IT; }
            set { if (value != _IT) { _IT = value; OnPropertyChanged(nameof(IT)); } }
        }
        public string JE
        {
            get { return _JE; }
            set { if (value != _JE) { _JE = value; OnPropertyChanged(nameof(JE)); } }
        }
        public string LK
        {
            get { return _LK; }
            set { if (value != _LK) { _LK = value; OnPropertyChanged(nameof(LK)); } }
        }
        public string LM
        {
            get { return _LM; }
            set { if (value != _LM) { _LM = value; OnPropertyChanged(nameof(LM)); } }
        }
        public string MD
        {
            get { return _MD; }
            set { if (value != _MD) { _MD = value; OnPropertyChanged(nameof(MD)); } }
        }
        public string MS
        {
            get { return _MS; }
            set { if (value != _MS) { _MS = value; OnPropertyChanged(nameof(MS)); } }
        }
        public string MP
        {
            get { return _MP; }
            set { if (value != _MP) { _MP = value; OnPropertyChanged(nameof(MP)); } }
        }
        public string MT
        {
            get { return _MT; }
            set { if (value != _MT) { _MT = value; OnPropertyChanged(nameof(MT)); } }
        }
        /// <summary>
        /// Exposed under a readable name while also notifying "MV", so bindings to either name
        /// refresh.
        /// </summary>
        public bool IsMoving
        {
            get { return _MV; }
            set { if (value != _MV) { _MV = value; OnPropertyChanged("MV"); OnPropertyChanged(nameof(IsMoving)); } }
        }
        public string NE
        {
            get { return _NE; }
            set { if (value != _NE) { _NE = value; OnPropertyChanged(nameof(NE)); } }
        }
        public string O1
        {
            get { return _O1; }
            set { if (value != _O1) { _O1 = value; OnPropertyChanged(nameof(O1)); } }
        }
        public string O2
        {
            get { return _O2; }
            set { if (value != _O2) { _O2 = value; OnPropertyChanged(nameof(O2)); } }
        }
        public string O3
        {
            get { return _O3; }
            set { if (value != _O3) { _O3 = value; OnPropertyChanged(nameof(O3)); } }
        }
        public string O4
        {
            get { return _O4; }
            set { if (value != _O4) { _O4 = value; OnPropertyChanged(nameof(O4)); } }
        }
        public string O9
        {
            get { return _O9; }
            set { if (value != _O9) { _O9 = value; OnPropertyChanged(nameof(O9)); } }
        }
        public string O10
        {
            get { return _O10; }
            set { if (value != _O10) { _O10 = value; OnPropertyChanged(nameof(O10)); } }
        }
        public string O11
        {
            get { return _O11; }
            set { if (value != _O11) { _O11 = value; OnPropertyChanged(nameof(O11)); } }
        }
        public string O12
        {
            get { return _O12; }
            set { if (value != _O12) { _O12 = value; OnPropertyChanged(nameof(O12)); } }
        }
        public string OH
        {
            get { return _OH; }
            set { if (value != _OH) { _OH = value; OnPropertyChanged(nameof(OH)); } }
        }
        public string OL
        {
            get { return _OL; }
            set { if (value != _OL) { _OL = value; OnPropertyChanged(nameof(OL)); } }
        }
        public string OT
        {
            get { return _OT; }
            set { if (value != _OT) { _OT = value; OnPropertyChanged(nameof(OT)); } }
        }
        public string P
        {
            get { return _P; }
            set { if (value != _P) { _P = value; OnPropertyChanged(nameof(P)); } }
        }
        public string PM
        {
            get { return _PM; }
            set { if (value != _PM) { _PM = value; OnPropertyChanged(nameof(PM)); } }
        }
        public string PY
        {
            get { return _PY; }
            set { if (value != _PY) { _PY = value; OnPropertyChanged(nameof(PY)); } }
        }
        public string QD
        {
            get { return _QD; }
            set { if (value != _QD) { _QD = value; OnPropertyChanged(nameof(QD)); } }
        }
        public string R1
        {
            get { return _R1; }
            set { if (value != _R1) { _R1 = value; OnPropertyChanged(nameof(R1)); } }
        }
        public string R2
        {
            get { return _R2; }
            set { if (value != _R2) { _R2 = value; OnPropertyChanged(nameof(R2)); } }
        }
        /// <summary>
        /// Besides its own name, this setter also raises a notification named "Current" before
        /// "R3", so anything bound to "Current" is refreshed whenever R3 changes.
        /// </summary>
        public string R3
        {
            get { return _R3; }
            set { if (value != _R3) { _R3 = value;  OnPropertyChanged("Current"); OnPropertyChanged(nameof(R3)); } }
        }
        public string R4
        {
            get { return _R4; }
            set { if (value != _R4) { _R4 = value; OnPropertyChanged(nameof(R4)); } }
        }
        public string RC
        {
            get { return _RC; }
            set { if (value != _RC) { _RC = value; OnPropertyChanged(nameof(RC)); } }
        }
        public string S1
        {
            get { return _S1; }
            set { if (value != _S1) { _S1 = value; OnPropertyChanged(nameof(S1)); } }
        }
        public string S2
        {
            get { return _S2; }
            set { if (value != _S2) { _S2 = value; OnPropertyChanged(nameof(S2)); } }
        }
        public string S3
        {
            get { return _S3; }
            set { if (value != _S3) { _S3 = value; OnPropertyChanged(nameof(S3)); } }
        }
        public string S4
        {
            get { return _S4; }
            set { if (value != _S4) { _S4 = value; OnPropertyChanged(nameof(S4)); } }
        }
        public string S5
        {
            get { return _S5; }
            set { if (value != _S5) { _S5 = value; OnPropertyChanged(nameof(S5)); } }
        }
        public string S7
        {
            get { return _S7; }
            set { if (value != _S7) { _S7 = value; OnPropertyChanged(nameof(S7)); } }
        }
        public string S8
        {
            get { return _S8; }
            set { if (value != _S8) { _S8 = value; OnPropertyChanged(nameof(S8)); } }
        }
        public string S9
        {
            get { return _S9; }
            set { if (value != _S9) { _S9 = value; OnPropertyChanged(nameof(S9)); } }
        }
        public string S10
        {
            get { return _S10; }
            set { if (value != _S10) { _S10 = value; OnPropertyChanged(nameof(S10)); } }
        }
        public string S11
        {
            get { return _S11; }
            set { if (value != _S11) { _S11 = value; OnPropertyChanged(nameof(S11)); } }
        }
        public string S12
        {
            get { return _S12; }
            set { if (value != _S12) { _S12 = value; OnPropertyChanged(nameof(S12)); } }
        }
        public string S13
        {
            get { return _S13; }
            set { if (value != _S13) { _S13 = value; OnPropertyChanged(nameof(S13)); } }
        }
        public string SF
        {
            get { return _SF; }
            set { if (value != _SF) { _SF = value; OnPropertyChanged(nameof(SF)); } }
        }
        public string SM
        {
            get { return _SM; }
            set { if (value != _SM) { _SM = value; OnPropertyChanged(nameof(SM)); } }
        }
        /// <summary>
        /// Like IsMoving, notifies the reply key "ST" as well as its own name.
        /// </summary>
        public bool IsStalled
        {
            get { return _ST; }
            set { if (value != _ST) { _ST = value; OnPropertyChanged("ST"); OnPropertyChanged(nameof(IsStalled)); } }
        }
        public string TC
        {
            get { return _TC; }
            set { if (value != _TC) { _TC = value; OnPropertyChanged(nameof(TC)); } }
        }
        public string TE
        {
            get { return _TE; }
            set { if (value != _TE) { _TE = value; OnPropertyChanged(nameof(TE)); } }
        }
        public string TI
        {
            get { return _TI; }
            set { if (value != _TI) { _TI = value; OnPropertyChanged(nameof(TI)); } }
        }
        public string TP
        {
            get { return _TP; }
            set { if (value != _TP) { _TP = value; OnPropertyChanged(nameof(TP)); } }
        }
        public string TR
        {
            get { return _TR; }
            set { if (value != _TR) { _TR = value; OnPropertyChanged(nameof(TR)); } }
        }
        public string TT
        {
            get { return _TT; }
            set { if (value != _TT) { _TT = value; OnPropertyChanged(nameof(TT)); } }
        }
        public string V
        {
            get { return _V; }
            set { if (value != _V) { _V = value; OnPropertyChanged(nameof(V)); } }
        }
        public string VC
        {
            get { return _VC; }
            set { if (value != _VC) { _VC = value; OnPropertyChanged(nameof(VC)); } }
        }
        public string VI
        {
            get { return _VI; }
            set { if (value != _VI) { _VI = value; OnPropertyChanged(nameof(VI)); } }
        }
        public string VM
        {
            get { return _VM; }
            set { if (value != _VM) { _VM = value; OnPropertyChanged(nameof(VM)); } }
        }
        public string VR
        {
            get { return _VR; }
            set { if (value != _VR) { _VR = value; OnPropertyChanged(nameof(VR)); } }
        }
        public string WT
        {
            get { return _WT; }
            set { if (value != _WT) { _WT = value; OnPropertyChanged(nameof(WT)); } }
        }
        public string Q1
        {
            get { return _Q1; }
            set { if (value != _Q1) { _Q1 = value; OnPropertyChanged(nameof(Q1)); } }
        }

        #endregion


        #region Non-Protocol Converters
        /// <summary>
        /// Builds the command as text, with the checksum as a single char and a carriage return at
        /// the end. The enum member's name is the command text. UseChecksum is accepted but the
        /// branches below do not read it.
        /// </summary>
        public string ConvertToString(IMSCommands Command, string Value = "", bool UseChecksum = true)
        {
            int lrc;
            string _returnString = "";

            // S is sent as its bare name with no value. Its checksum is derived from 'S' = 83: 83
            // ^ 0xFF = 172, plus 1 = 173, and OR 0x80 keeps 173, so the result is "S" + (char)173
            // + "\r".
            if (Command == IMSCommands.S)
            {
                lrc = CalcLRC(Enum.GetName(typeof(IMSCommands), Command));
                _returnString = Enum.GetName(typeof(IMSCommands), Command) + ((char)lrc).ToString() + '\r'.ToString();
            }
            else if(Command == IMSCommands.StopMovement)
            {
                // StopMovement is sent as the single char with code 5, with no name, checksum or
                // carriage return.
                _returnString = ((char)5).ToString();
            }
            else
            {
                // The checksum input is trimmed inside CalcLRC, so with an empty Value the
                // trailing space after the name still appears in the returned string but adds
                // nothing to the checksum.
                lrc = CalcLRC(Enum.GetName(typeof(IMSCommands), Command) + " " + Value);
                _returnString = Enum.GetName(typeof(IMSCommands), Command) + " " + Value + ((char)lrc).ToString() + '\r'.ToString();
            }

            return _returnString;
        }

        /// <summary>
        /// Byte-array form of ConvertToString: the same three cases, but the text is ASCII-encoded
        /// and the whole frame is assembled by CommandBuffer.
        /// </summary>
        public byte[] ConvertToBuffer(IMSCommands Command, string Value = "", bool UseChecksum = true)
        {
          
            if (Command == IMSCommands.S)
            {
                return CommandBuffer(Enum.GetName(typeof(IMSCommands), Command));
            }
            else if (Command == IMSCommands.StopMovement)
            {
                // Matches the single char that ConvertToString returns for StopMovement.
                return new byte[] { 5 };
            }
            else
            {
                // CommandBuffer trims the text, so with an empty Value the frame carries only the
                // name, its checksum and 0x0D.
                return CommandBuffer(Enum.GetName(typeof(IMSCommands), Command) + " " + Value);
            }
           
        }


        /// <summary>
        ///     Feed in the ASCII command (e.g. "IC 0" or "P" without "\r" or CheckSum)
        ///     and get back lrc char
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private int CalcLRC(string command)
        {
            // The checksum is the two's-complement negation of the low byte of the byte sum, with
            // bit 7 then forced on. For "P" (0x50 = 80) the steps are 80, then 80 ^ 0xFF + 1 =
            // 176, then 176 | 0x80 = 176 (0xB0), and 80 + 176 = 256 wraps to 0.
            int accumulator = 0;

            // Code page 1252 maps characters above 0x7F to their own single byte;
            // CalcLRCUsingASCII differs only in using ASCII, so the two agree for plain ASCII
            // text.
            byte[] mes = Encoding.GetEncoding(1252).GetBytes(command.Trim());
            foreach (byte c in mes)
            {
                accumulator = accumulator + c;
            }
            // Keeps only the low byte of a sum that can exceed 255: a sum of 300 becomes 44, and
            // then 44 ^ 0xFF + 1 = 212.
            accumulator = accumulator & 0xFF;
            accumulator = System.Math.Abs(accumulator);
            // XOR with 0xFF followed by +1 negates the byte modulo 256, so the byte sum plus this
            // value is a multiple of 256.
            accumulator = (accumulator ^ 0xFF) + 0x01;
            // Needed for a zero sum: 0 ^ 0xFF + 1 = 256, which this mask turns back into 0, giving
            // 0x80 after the OR below.
            accumulator = accumulator & 0xFF; // again, must be rem limited to 255 -> remember circular arithmetic 
            accumulator = System.Math.Abs(accumulator);
            // Forcing bit 7 gives results between 0x80 and 0xFF, so the checksum byte can never
            // equal the 0x0D terminator or any other ASCII control code.
            accumulator = accumulator | 0x80;

            return accumulator;
        }

        /// <summary>
        ///     Creates a full buffer including CheckSum bit
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private byte[] CommandBuffer(string command)
        {
            // The frame size is the trimmed text length plus one checksum byte and one terminator;
            // "P" gives a 3-byte buffer {0x50, 0xB0, 0x0D}.
            byte[] _txBuffer = new byte[command.Trim().Length + 2];
          
            // ASCII yields one byte per char, so the copied byte count matches the trimmed
            // character count used for the offsets below.
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(command.Trim()), 0, _txBuffer, 0, command.Trim().Length);
            // -> the checksum adds "128" to make the byte value sent "printable"
            byte cs = (byte)CalcLRCUsingASCII(command);
            // The checksum byte goes right after the command text, before the terminator.
            _txBuffer[command.Trim().Length] = cs;
            // 0x0D is the carriage return that ends every frame, matching the '\r' in
            // ConvertToString.
            _txBuffer[command.Trim().Length + 1] = 0x0D;

            return _txBuffer;
        }


        /// <summary>
        /// Same checksum arithmetic as CalcLRC, worked out from the ASCII bytes that CommandBuffer
        /// actually sends; .NET's ASCII encoder replaces any char above 0x7F with '?' (63), so the
        /// checksum covers those substituted bytes.
        /// </summary>
        private int CalcLRCUsingASCII(string command)
        {
            int accumulator = 0;

            // Trimming here matches the trimmed text copied into the frame, so the checksum covers
            // exactly the bytes sent before it.
            byte[] mes = Encoding.ASCII.GetBytes(command.Trim());
            foreach (byte c in mes)
            {
                accumulator = accumulator + c;
            }
            accumulator = accumulator & 0xFF;
            accumulator = System.Math.Abs(accumulator);
            accumulator = (accumulator ^ 0xFF) + 0x01;
            accumulator = accumulator & 0xFF; // again, must be rem limited to 255 -> remember circular arithmetic 
            accumulator = System.Math.Abs(accumulator);
            accumulator = accumulator | 0x80;

            return accumulator;
        }
        #endregion
    }
}
