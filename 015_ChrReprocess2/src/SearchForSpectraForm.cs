/*
 * Searches a chosen folder tree for stored spectra that resemble a reference spectrum and lists
 * the matches. The nested SearchSpectra class holds one spectrum as a float array with an X range,
 * built from given values, from one row of a DAD file, or by parsing a JCAMP file, and can
 * resample itself at any X. After the Reference property is set and a root folder is picked when
 * the form appears, the Start button launches a background thread. That thread collects files
 * ending in .CFD, .DX or .JDX, turns them into SearchSpectra objects and scores each against the
 * reference with CompareSpectrum. Scores of 0.5 or more go through Invoke to the UI thread and
 * into the grid, sorted by score; ticking a row overlays its curve on the chart, and
 * double-clicking a .CFD row raises OnOpenFile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Threading;
using ZedGraph;
using System.Text;
using SolbeVo;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;
using SolbeVo.PeakDataControl;
using SolbeVo.Peak;
using DADView;
using System.Globalization;

namespace ChrReprocess2
{
    public partial class SearchForSpectraForm : Form
    {
        /// <summary>
        /// Holds one spectrum as _Data with the X range _fXMin to _fXMax. When
        /// _bUseDisplayCorrection is set, GetSpectrumLine takes the X of index i from
        /// View3D.GetLamdaFromDPoint with _dP0 to _dP4; otherwise it spreads the points evenly over
        /// the range. GetValueForX always uses GetLamdaFromDPoint and remembers the index it last
        /// returned, so successive calls on one object depend on each other.
        /// </summary>
        public class SearchSpectra : IDisposable
        {
            /// <summary>
            /// Display correction stays off, so GetSpectrumLine spaces the points evenly from XMin;
            /// GetValueForX still calls GetLamdaFromDPoint with the 1 and four zeros set here.
            /// </summary>
            public SearchSpectra(String FileName, float XMin, float XMax, float fTime, float[] Data)
            {
                _nLastReturnedIndex = -1;
                _FileName = FileName;
                _fXMin = XMin;
                _fXMax = XMax;
                _fTime = fTime;
                _Data = Data;
                _Peak = null;
                _bUseDisplayCorrection = false;
                _dP0 = 1d; _dP1 = 0d; _dP2 = 0d; _dP3 = 0d; _dP4 = 0d;
                _Info = "";
                // Fills _Peak only for names ending in .cfd; any other name leaves it null.
                GetPeakInformation();
            }

            /// <summary>
            /// XMin and XMax are not passed in but taken from GetLamdaFromDPoint at the first and
            /// last index, so the range matches the X values GetSpectrumLine plots.
            /// </summary>
            public SearchSpectra(String FileName, float fTime, float[] Data, double dP0, double dP1, double dP2, double dP3, double dP4)
            {
                _nLastReturnedIndex = -1;
                _FileName = FileName;
                _fTime = fTime;
                _Data = Data;
                _Peak = null;
                _bUseDisplayCorrection = true;
                _dP0 = dP0;
                _dP1 = dP1;
                _dP2 = dP2;
                _dP3 = dP3;
                _dP4 = dP4;
                _fXMin = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, 0);
                _fXMax = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, Data.Length - 1);
                _Info = "";
                GetPeakInformation();
            }

            /// <summary>
            /// Reads spectrum nSpecAffiliationNo of a CFD file only for its reference time and
            /// notes; the intensities are copied from the matching row of the DAD data. Throws when
            /// SpectrumContainer.Read returns non-zero, which LoadCfdFile catches for that one
            /// spectrum.
            /// </summary>
            public SearchSpectra(String FileName, int nSpecAffiliationNo, DADFile DAD)
            {
                _nLastReturnedIndex = -1;
                SpectrumContainer Spec = new SpectrumContainer();
                if (Spec.Read(FileName, nSpecAffiliationNo) != 0)
                    throw new Exception("Can not load Spectrum!");
                _FileName = FileName;
                _fTime = Spec.m_fRefTime;
                _Peak = null;
                _bUseDisplayCorrection = true;
                // Adding dShift back makes _dP0 equal to DAD.m_fWStart up to rounding, so that
                // value rather than m_dP0 is passed to GetLamdaFromDPoint.
                double dShift = DAD.m_fWStart - DAD.m_dP0;
                _dP0 = DAD.m_dP0 + dShift;
                _dP1 = DAD.m_dP1;
                _dP2 = DAD.m_dP2;
                _dP3 = DAD.m_dP3;
                _dP4 = DAD.m_dP4;
                _Info = Spec.SpectrumNotes;
                _fXMin = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, 0);
                _fXMax = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, DAD.m_nSpecNo - 1);
                _Data = new float[DAD.m_nSpecNo];
                // Row of m_DADData for the reference time: a time of 2.5 with m_nSlirt 500 gives
                // 2.5 * 60000 / 500 = 300, and the cast truncates any fraction.
                int nLine = (int)(Spec.m_fRefTime * 60000f / DAD.m_nSlirt);
                for (int i = 0; i < DAD.m_nSpecNo; i++)
                    _Data[i] = DAD.m_DADData[nLine, i];
                GetPeakInformation();
            }

            /// <summary>
            /// Same row copy as the constructor above, but from an already loaded
            /// SpectrumContainer: _dP0 is taken without the shift, _FileName is empty and
            /// GetPeakInformation is not called, so Peak stays null.
            /// </summary>
            public SearchSpectra(SpectrumContainer Spectrum, DADFile DAD)
            {
                _nLastReturnedIndex = -1;
                SpectrumContainer Spec = Spectrum;
                _FileName = "";
                _fTime = Spec.m_fRefTime;
                _Peak = null;
                _bUseDisplayCorrection = true;
                _dP0 = DAD.m_dP0;
                _dP1 = DAD.m_dP1;
                _dP2 = DAD.m_dP2;
                _dP3 = DAD.m_dP3;
                _dP4 = DAD.m_dP4;
                _Info = Spec.SpectrumNotes;
                _fXMin = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, 0);
                _fXMax = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, DAD.m_nSpecNo - 1);
                _Data = new float[DAD.m_nSpecNo];
                int nLine = (int)(Spec.m_fRefTime * 60000f / DAD.m_nSlirt);
                for (int i = 0; i < DAD.m_nSpecNo; i++)
                    _Data[i] = DAD.m_DADData[nLine, i];
            }

            /// <summary>
            /// Parses a JCAMP file. Until an ##XYDATA=(X++(Y..Y)) entry is seen every line counts
            /// as a header line; after it only lines starting with ## do, so the header loop ends
            /// holding the first data line in line.
            /// </summary>
            public SearchSpectra(String JCampFile)
            {
                StreamReader File = null;
                String line;
                String keyword, parameter;
                String[] words;
                bool bEntryRead, bReadData;
                double xFactor, yFactor, xIncrement;
                xFactor = yFactor = xIncrement = 1d;
                int nDataLength = 0;
                int state = 0;
                CultureInfo Culture = new CultureInfo("en-us");
                _nLastReturnedIndex = -1;
                _FileName = JCampFile;
                _bUseDisplayCorrection = false;
                try
                {
                    File = new StreamReader(JCampFile);
                    do
                    {
                        line = File.ReadLine();
                        bEntryRead = false;
                        if (line != null)
                            if (line.StartsWith("##") || state == 0)
                            {
                                bEntryRead = true;
                                words = line.Split('=');
                                if (words.Length >= 2)
                                {
                                    keyword = words[0].Trim();
                                    parameter = words[1].Trim();
                                    // A header value that fails to parse is ignored and the
                                    // default stays: factors and RESOLUTION 1, NPOINTS 0, FIRSTX
                                    // and LASTX 0.
                                    try
                                    {
                                        switch (keyword)
                                        {
                                            case "##TITLE": _Info = parameter; break;
                                            case "##XFACTOR": xFactor = double.Parse(parameter, Culture); break;
                                            case "##YFACTOR": yFactor = double.Parse(parameter, Culture); break;
                                            case "##FIRSTX": _fXMin = float.Parse(parameter, Culture); break;
                                            case "##LASTX": _fXMax = float.Parse(parameter, Culture); break;
                                            case "##RESOLUTION": xIncrement = double.Parse(parameter, Culture); break;
                                            // NPOINTS sets the length of _Data; points that map
                                            // beyond it are clamped onto the last slot by
                                            // ReadDataJCampLine.
                                            case "##NPOINTS": nDataLength = int.Parse(parameter);  break;
                                            case "##XYDATA":
                                                // Only this table form is accepted; any other
                                                // ##XYDATA keeps state 0, and the constructor throws
                                                // once the file ends.
                                                if (parameter == "(X++(Y..Y))")
                                                    state = 1;
                                                break;
                                        }
                                    }
                                    catch (Exception)
                                    { }
                                }
                            }
                    } while (bEntryRead);
                    // Reached when the file ended without an accepted ##XYDATA entry.
                    if (state == 0)
                        throw new Exception("Invalid Data Format");
                    if (line != null)
                    {
                        // Slots start as NaN so that points no data line reaches can be told apart
                        // and filled by InterpolateNaNValues below.
                        _Data = new float[nDataLength];
                        for (int i = 0; i < nDataLength; i++)
                            _Data[i] = float.NaN;
                        do
                        {
                            bReadData = false;
                            ReadDataJCampLine(xFactor, yFactor, xIncrement, line);
                            line = File.ReadLine();
                            // At the end of the file ReadLine returns null, Contains throws and
                            // the catch ends the loop, so a file without ##END is still read.
                            try { bReadData = !line.Contains("##END"); }
                            catch (Exception) { bReadData = false; }
                        } while (bReadData && line != null);
                    }
                    File.Close();
                    // Fills gaps between read points linearly; NaN before the first or after the
                    // last read point remains.
                    InterpolateNaNValues(_Data);

                    // A descending file, with FIRSTX above LASTX, was read with a negative step
                    // that still maps rising indices from FIRSTX on; swapping the limits and
                    // reversing _Data gives ascending X from index 0. Example: FIRSTX 400, LASTX
                    // 200 and 100 points store X 300 at (300 - 400) / (-200 / 100) = 50, which
                    // becomes index 49.
                    if (_fXMax < _fXMin)
                    {
                        float h = _fXMax;
                        _fXMax = _fXMin;
                        _fXMin = h;
                        float[] newData = new float[_Data.Length];
                        for (int i = 0; i < _Data.Length;i++ )
                            newData[_Data.Length - 1 - i] = _Data[i];
                        _Data = newData;
                    }

                }
                catch (Exception)
                {
                    // Closes the reader and rethrows, so a failing file yields no object;
                    // LoadJCampFile catches the exception.
                    if (File != null)
                        File.Close();
                    throw;
                }
            }

            /// <summary>
            /// Parses one line of the X++(Y..Y) table. Only the leading digits and decimal points
            /// form the X value, scaled by xFactor. A line without them fails to parse and is
            /// skipped whole. Each following token runs from a non-digit character up to the next
            /// non-digit character other than a decimal point, or to the end of the line. Leading
            /// blanks stay with the token that follows them.
            /// Each stored value moves X on by xInkrement, the RESOLUTION header value, which
            /// defaults to 1. A token that fails to parse leaves its slot unchanged but still
            /// advances X.
            /// </summary>
            void ReadDataJCampLine(double xFactor, double yFactor, double xInkrement, string line)
            {
                double nmStartLine;
                String xItem = "", lastItem = null;
                int nIndex = 0;
                float lastValue = 0f;
                CultureInfo Culture = new CultureInfo("en-us");
                int i = 0;
                // Example with both factors 1: the line "200 A23B45" gives X 200 and the tokens "
                // A23" and "B45", stored as 123 at X 200 and 245 at X 200 plus xInkrement.
                while (i < line.Length && (Char.IsDigit(line[i]) || line[i] == '.'))
                    xItem += line[i++];
                try
                {
                    nmStartLine = double.Parse(xItem, Culture) * xFactor;
                }
                catch (Exception)
                {
                    return;
                }
                while (i < line.Length)
                {
                    xItem = null;
                    do
                    {
                        if (xItem == null)
                            xItem = "";
                        xItem += line[i++];
                        // A token ends before a character that is neither a digit nor a decimal
                        // point, but only once it holds more than blanks, which keeps a letter
                        // that follows leading blanks in the same token.
                        if (i >= line.Length || (!Char.IsDigit(line[i]) && line[i] != '.' && xItem.Trim().Length > 0))
                        {
                            try
                            {
                                // A duplicate count (S to Z and s for 1 to 9, more digits may
                                // follow) repeats the token before it, value or difference, until
                                // it has counted that often, one X step each.
                                string sItem = xItem.Trim();
                                int nDup = "STUVWXYZs".IndexOf(sItem[0]) + 1;
                                if (nDup == 0)
                                    lastItem = sItem;
                                // The repeat count comes from the duplicate letter and its digits,
                                // minus the copy already stored: "T" makes 2 and one more store,
                                // "S3" makes 13 and twelve more. A plain token runs the loop once
                                // with its own text.
                                for (int r = nDup == 0 ? 1 : int.Parse(nDup + sItem.Substring(1)) - 1; r > 0; r--)
                                {
                                    // Slot from X: with _fXMin 200, _fXMax 400 and 100 slots, X
                                    // 251 gives 51 / 2 = 25.5, truncated to 25. A negative result
                                    // is mirrored, and anything past the end is clamped onto the
                                    // last slot.
                                    nIndex = (int)((nmStartLine - _fXMin) / ((_fXMax - _fXMin) / _Data.Length));
                                    if (nIndex < 0)
                                        nIndex *= -1;
                                    // ParseJCampValue adds difference tokens to lastValue, so
                                    // lastValue must track each stored value; it starts at 0 on
                                    // every line.
                                    _Data[Math.Min(_Data.Length - 1, nIndex)] = (float)ParseJCampValue(lastItem, lastValue, yFactor);
                                    lastValue = _Data[Math.Min(_Data.Length - 1, nIndex)];
                                    // Together with the step after the loop, a run of r stores
                                    // moves X on r times, once per stored value.
                                    if (r > 1)
                                        nmStartLine += xInkrement;
                                }
                            }
                            catch (Exception)
                            { }
                            nmStartLine += xInkrement;
                            xItem = null;
                        }
                    } while (i < line.Length);
                }
            }
            float ParseJCampValue(String Value, float fLastValue, double yFactor)
            {
                bool bRepeat = false;
                float fRetVal;
                StringBuilder IntValue = new StringBuilder(Value);
                CultureInfo Culture = new CultureInfo("en-us");
                if (IntValue.Length > 0)
                {
                    switch (Value[0])
                    {
                        case '@': IntValue[0] = '0'; break;
                        case 'A': IntValue[0] = '1'; break;
                        case 'B': IntValue[0] = '2'; break;
                        case 'C': IntValue[0] = '3'; break;
                        case 'D': IntValue[0] = '4'; break;
                        case 'E': IntValue[0] = '5'; break;
                        case 'F': IntValue[0] = '6'; break;
                        case 'G': IntValue[0] = '7'; break;
                        case 'H': IntValue[0] = '8'; break;
                        case 'I': IntValue[0] = '9'; break;
                        case 'a': IntValue[0] = '1'; IntValue.Insert(0, '-'); break;
                        case 'b': IntValue[0] = '2'; IntValue.Insert(0, '-'); break;
                        case 'c': IntValue[0] = '3'; IntValue.Insert(0, '-'); break;
                        case 'd': IntValue[0] = '4'; IntValue.Insert(0, '-'); break;
                        case 'e': IntValue[0] = '5'; IntValue.Insert(0, '-'); break;
                        case 'f': IntValue[0] = '6'; IntValue.Insert(0, '-'); break;
                        case 'g': IntValue[0] = '7'; IntValue.Insert(0, '-'); break;
                        case 'h': IntValue[0] = '8'; IntValue.Insert(0, '-'); break;
                        case 'i': IntValue[0] = '9'; IntValue.Insert(0, '-'); break;
                        case '%': IntValue[0] = '0'; bRepeat = true; break;
                        case 'J': IntValue[0] = '1'; bRepeat = true; break;
                        case 'K': IntValue[0] = '2'; bRepeat = true; break;
                        case 'L': IntValue[0] = '3'; bRepeat = true; break;
                        case 'M': IntValue[0] = '4'; bRepeat = true; break;
                        case 'N': IntValue[0] = '5'; bRepeat = true; break;
                        case 'O': IntValue[0] = '6'; bRepeat = true; break;
                        case 'P': IntValue[0] = '7'; bRepeat = true; break;
                        case 'Q': IntValue[0] = '8'; bRepeat = true; break;
                        case 'R': IntValue[0] = '9'; bRepeat = true; break;
                        case 'j': IntValue[0] = '1'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'k': IntValue[0] = '2'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'l': IntValue[0] = '3'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'm': IntValue[0] = '4'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'n': IntValue[0] = '5'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'o': IntValue[0] = '6'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'p': IntValue[0] = '7'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'q': IntValue[0] = '8'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        case 'r': IntValue[0] = '9'; IntValue.Insert(0, '-'); bRepeat = true; break;
                        // These characters are left as they are, so float.Parse throws on such a
                        // token; ReadDataJCampLine only passes tokens it did not take as duplicate
                        // counts.
                        case 'S': break;
                        case 'T': break;
                        case 'U': break;
                        case 'V': break;
                        case 'W': break;
                        case 'X': break;
                        case 'Y': break;
                        case 'Z': break;
                        case '[': break;
                        case '\\': break;
                        case ']': break;
                        case '^': break;
                        case '_': break;
                        case '`': break;
                    }
                    fRetVal = (float)(float.Parse(IntValue.ToString().Trim(), Culture) * yFactor);
                    if (bRepeat)
                        return (float)(fLastValue + fRetVal);
                    else
                        return fRetVal;
                }
                else throw new Exception("Invalid value");
            }

            /// <summary>
            /// Looks up the peak containing the spectrum time by scanning each RESULT history entry
            /// of a .cfd file and that entry's results; the first whose PeakStart to PeakEnd range
            /// includes _fTime, ends included, wins. The extension check is case-sensitive, and any
            /// failure, other extensions included, leaves _Peak null.
            /// </summary>
            private void GetPeakInformation()
            {
                try
                {
                    if (Path.GetExtension(FileName) == ".cfd")
                    {
                        List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> Results;
                        PeakDataContainer PeakData = new PeakDataContainer(_FileName, null);
                        Results = SolbeVo.FileIOWrapped.History(_FileName, SolbeVo.FileIOWrapped.RESULT);
                        for (int i = 0; i < Results.Count; i++)
                        {
                            List<ResultEntry> newResults = new List<ResultEntry>();
                            // A result set that fails to load, with a non-zero return, is skipped.
                            if (PeakData.LoadResults(ref newResults, (int)Results[i].unAffiliation) == 0)
                                for (int p = 0; p < newResults.Count; p++)
                                    if ((_fTime >= newResults[p].PeakStart) && (_fTime <= newResults[p].PeakEnd))
                                    {
                                        _Peak = newResults[p].Name;
                                        return;
                                    }
                        }
                    }
                    else throw new Exception("Invalid Format.");
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// Reads the slot for nm on an evenly spaced grid, without the neighbour search or the
            /// repeat check of GetValueForX, so CompareSpectrum's last sample is never turned into
            /// NaN. Example: range 200 to 400 with 100 slots, nm 400 gives index 100, clamped to
            /// 99.
            /// </summary>
            public float GetStepValueForX(float nm)
            {
                int idx = (int)((nm - _fXMin) / ((_fXMax - _fXMin) / _Data.Length));
                idx = Math.Min(idx, _Data.Length - 1);
                return _Data[idx];
            }

            /// <summary>
            /// Starts from the evenly spaced guess, then moves idx one step at a time toward nm
            /// while a neighbouring index's X from GetLamdaFromDPoint lies closer to nm than the
            /// current one's. At an array end the absent neighbour is given X 99999.
            /// </summary>
            public float GetValueForX(float nm)
            {
                int idx = (int)((nm - _fXMin) / ((_fXMax - _fXMin) / _Data.Length));
                float lamda = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx);
                float nmPrev = 99999f;
                float nmNext = 99999f;
                if (idx > 0)
                    nmPrev = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx - 1);
                if (idx < _Data.Length - 1)
                    nmNext = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx + 1);
                int nLoop = 0;
                while (Math.Abs(nm - nmPrev) < Math.Abs(nm - lamda) || Math.Abs(nm - nmNext) < Math.Abs(nm - lamda) && nLoop < 5)
                {
                    idx += Math.Sign(nm - lamda);
                    nLoop++;
                    lamda = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx);
                    nmNext = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx - 1);
                    nmPrev = (float)View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, idx + 1);
                }
                // After the search a negative index is mirrored, and one past the end is clamped
                // to the last slot.
                if (idx < 0)
                    idx *= -1;
                if (idx >= _Data.Length)
                    idx = _Data.Length - 1;
                // Returns NaN when the previous call on this object returned the same slot, so a
                // run of samples on one data point keeps only its first value, and CompareSpectrum
                // fills the rest by interpolation. The index is kept across calls, also between
                // separate comparisons that use the same object.
                if (idx == _nLastReturnedIndex)
                    return float.NaN;
                _nLastReturnedIndex = idx;
                return _Data[idx];
            }

            public float[] Data
            {
                get { return _Data; }
            }

            public float XMin
            {
                get { return _fXMin; }
            }

            public float XMax
            {
                get { return _fXMax; }
            }

            public String Peak
            {
                get { return _Peak; }
            }

            public float Time
            {
                get { return _fTime; }
            }

            public String Info
            {
                get { return _Info; }
            }

            public String FileName
            {
                get { return _FileName; }
            }

            /// <summary>
            /// Score written by the search loops from CompareSpectrum; AddSpecToGrid formats and
            /// colours the row from it.
            /// </summary>
            public float Match
            {
                get { return _fMatch; }
                set { _fMatch = value; }
            }

            public double P0
            {
                get { return _dP0; }
            }

            public double P1
            {
                get { return _dP1; }
            }

            public double P2
            {
                get { return _dP2; }
            }

            public double P3
            {
                get { return _dP3; }
            }

            public double P4
            {
                get { return _dP4; }
            }

            public bool UseDisplayCorrection
            {
                get { return _bUseDisplayCorrection; }
            }

            private float[] _Data;
            private float _fXMin, _fXMax;
            private String _Peak;
            private float _fTime;
            private String _Info;
            private String _FileName;
            private float _fMatch;
            /// <summary>
            /// Slot returned by the last GetValueForX call, -1 until the first call.
            /// </summary>
            private int _nLastReturnedIndex;
            private double _dP0, _dP1, _dP2, _dP3, _dP4;
            private bool _bUseDisplayCorrection;

            /// <summary>
            /// Builds a smoothed ZedGraph curve from _Data. Without display correction X is spread
            /// by dividing by the point count, so with range 200 to 400 and 100 points the last
            /// point sits at 200 + 200 * 99 / 100 = 398, not 400.
            /// </summary>
            public ZedGraph.LineItem GetSpectrumLine(String Name, Color c)
            {
                LineItem Line;
                StockPointList Points = new StockPointList();
                for (int i = 0; i < _Data.Length; i++)
                    if (_bUseDisplayCorrection)
                        Points.Add(new PointPair(View3D.GetLamdaFromDPoint(_dP0, _dP1, _dP2, _dP3, _dP4, i), _Data[i]));
                    else
                        Points.Add(new PointPair(_fXMin + ((_fXMax - _fXMin) * i / _Data.Length), _Data[i]));
                Line = new LineItem(Name, Points, c, SymbolType.Default);
                Line.Line.IsAntiAlias = true;
                Line.Line.IsSmooth = true;
                return Line;
            }

            public void Dispose()
            { }
        }

        /// <summary>
        /// Single-argument delegate used for every Invoke from the search thread; each target casts
        /// the argument to what it needs.
        /// </summary>
        delegate void InvokeDelegate(Object Param);
        public delegate void OpenFile(String FileName);

        /// <summary>
        /// Search thread created by StartSearchButt_Click; null until the first search.
        /// </summary>
        private Thread _BackgroundControler;
        private String _SearchRoot;
        private SearchSpectra _SearchSpectra;
        private LineObj _Normalization;
        private BoxObj _CustomWindowMarker;
        /// <summary>
        /// Reads the UI strings from ChrReprocess2.Strings.Strings in the assembly that contains
        /// MainForm.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);

        /// <summary>
        /// Raised on the UI thread with the full path of a double-clicked .CFD result.
        /// </summary>
        public event OpenFile OnOpenFile;
        /// <summary>
        /// SetupZedStyle creates _Normalization and _CustomWindowMarker, which the value and check
        /// box handlers move and show, so it runs here before the user can change those inputs. The
        /// Reference property has to be set before a search starts; otherwise each comparison
        /// throws inside its try and the grid stays empty.
        /// </summary>
        public SearchForSpectraForm()
        {
            InitializeComponent();
            _SearchRoot = null;
            _SearchSpectra = null;
            NewSearchButt.Visible = false;
            SetupZedStyle();
            StatusPanel.Hide();
            DisplayCustomWindowInput(false);
            MatchesDGV.SortCompare += new DataGridViewSortCompareEventHandler(MatchesDGV_SortCompare);
        }

        /// <summary>
        /// Only the Match column is compared here, numerically after the % sign is swapped for a
        /// blank, so "9.5 %" ranks below "87.3 %" rather than above it as text would. Parsing uses
        /// the current culture, the same one AddSpecToGrid formats with; other columns keep the
        /// default order because e.Handled stays false.
        /// </summary>
        void MatchesDGV_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            if (e.Column == MatchColumn)
            {
                float Value1 = float.Parse((e.CellValue1 as String).Replace('%', ' '));
                float Value2 = float.Parse((e.CellValue2 as String).Replace('%', ' '));
                if (Value1 < Value2)
                    e.SortResult = -1;
                else if (Value1 > Value2)
                    e.SortResult = 1;
                else e.SortResult = 0;
                e.Handled = true;
            }
        }

        void OnNormalizationUseChanged(object sender, EventArgs e)
        {
            SpectraView.Invalidate();
        }

        /// <summary>
        /// Shows or hides the shaded window on the chart together with its inputs; the window
        /// values affect the search only while the box is checked, as LoadCfdFile and LoadJCampFile
        /// test.
        /// </summary>
        void OnCustomWindowUseChanged(object sender, EventArgs e)
        {
            _CustomWindowMarker.IsVisible = CustomSearchWindosCB.Checked;
            DisplayCustomWindowInput(CustomSearchWindosCB.Checked);
            SpectraView.Invalidate();
        }

        void DisplayCustomWindowInput(bool bShow)
        {
            FromLBL.Visible = bShow;
            WindowStartNUD.Visible = bShow;
            EndWindowUnitLBL.Visible = bShow;
            WindowEndNUD.Visible = bShow;
            NmToLBL.Visible = bShow;
        }

        /// <summary>
        /// Applies the shared ZSkin first, so the pane settings below override it. The two graph
        /// objects created here stay in GraphObjList for the form's lifetime; the handlers only
        /// move them and switch their visibility.
        /// </summary>
        void SetupZedStyle()
        {
            ChrVisual.ZedGraphAccessories.ZSkin z = new ChrVisual.ZedGraphAccessories.ZSkin();
            z.ApplyOn(SpectraView.GraphPane);
            this.SpectraView.BackColor = Color.Transparent;
            SpectraView.MasterPane.Border.IsVisible = false;
            SpectraView.MasterPane.Fill.IsVisible = false;
            SpectraView.GraphPane.IsPenWidthScaled = false;
            SpectraView.GraphPane.IsFontsScaled = false;
            SpectraView.GraphPane.Border.IsVisible = false;
            SpectraView.GraphPane.Chart.Fill.Color = Color.White;
            SpectraView.GraphPane.Chart.Fill.IsVisible = true;
            SpectraView.GraphPane.Chart.Border.IsVisible = true;
            SpectraView.GraphPane.Y2Axis.IsVisible = false;
            SpectraView.GraphPane.Title.IsVisible = false;
            SpectraView.GraphPane.Legend.Position = LegendPos.InsideTopRight;
            SpectraView.GraphPane.Legend.FontSpec.Size = 10f;
            SpectraView.GraphPane.XAxis.Title.Text = rm.GetString("SpectrumXAxisCaption");
            SpectraView.GraphPane.YAxis.Title.Text = rm.GetString("ChromatogramViewYAxisCaption");
            SpectraView.GraphPane.YAxis.TitleLocationOffset += 25;

            _Normalization = new LineObj();
            _Normalization.Line.Color = Color.Red;
            _Normalization.IsVisible = true;
            // The normalisation line is drawn behind the curves and the window box behind the
            // axes, so neither covers a spectrum.
            _Normalization.ZOrder = ZOrder.E_BehindCurves;
            _Normalization.IsClippedToChartRect = true;

            _CustomWindowMarker = new BoxObj();
            _CustomWindowMarker.Fill.Color = Color.FromArgb(150, Color.LightBlue);
            _CustomWindowMarker.Border.Color = Color.FromArgb(220, Color.LightBlue);
            _CustomWindowMarker.IsVisible = false;
            _CustomWindowMarker.IsClippedToChartRect = true;
            _CustomWindowMarker.ZOrder = ZOrder.D_BehindAxis;

            SpectraView.GraphPane.GraphObjList.Add(_Normalization);
            SpectraView.GraphPane.GraphObjList.Add(_CustomWindowMarker);
        }

        /// <summary>
        /// Set-only. Plots the reference in black as the first curve, fits the X axis and all three
        /// inputs to its range, and then moves the normalisation wavelength to the index
        /// Transformation.GetNormIndex picks. Minimum and Maximum are set before Value because a
        /// NumericUpDown rejects a Value outside its range. Each Value assignment raises the
        /// matching ValueChanged handler, which moves the chart markers.
        /// </summary>
        public SearchSpectra Reference
        {
            set
            {
                _SearchSpectra = value;
                SpectraView.GraphPane.CurveList.Add(_SearchSpectra.GetSpectrumLine(rm.GetString("ReferenceSpectrum"), Color.Black));
                SpectraView.GraphPane.XAxis.Scale.Min = _SearchSpectra.XMin;
                SpectraView.GraphPane.XAxis.Scale.Max = _SearchSpectra.XMax;

                WaveLengthNUD.Minimum = (decimal)_SearchSpectra.XMin;
                WaveLengthNUD.Maximum = (decimal)_SearchSpectra.XMax;
                // Midpoint of the range, for example 300 for 200 to 400; the try block below may
                // replace it.
                WaveLengthNUD.Value = WaveLengthNUD.Minimum + ((WaveLengthNUD.Maximum - WaveLengthNUD.Minimum) / 2);

                WindowStartNUD.Minimum = (decimal)_SearchSpectra.XMin;
                // The start may go up to one unit below XMax and the end down to one unit above
                // XMin, so the start can exceed the end; CompareSpectrum swaps such a pair.
                WindowStartNUD.Maximum = ((decimal)_SearchSpectra.XMax) - 1M;

                WindowEndNUD.Minimum = ((decimal)_SearchSpectra.XMin) + 1M;
                WindowEndNUD.Maximum = (decimal)_SearchSpectra.XMax;

                WindowStartNUD.Value = (decimal)_SearchSpectra.XMin;
                WindowEndNUD.Value = (decimal)_SearchSpectra.XMax;

                SpectraView.AxisChange();
                // If the index maps outside WaveLengthNUD's range, the Value setter throws and the
                // catch keeps the midpoint; without display correction the midpoint is set in any
                // case.
                try
                {
                    int nNormalizationIndex = Transformation.GetNormIndex(_SearchSpectra.Data);
                    if (_SearchSpectra.UseDisplayCorrection)
                        WaveLengthNUD.Value = (decimal)View3D.GetLamdaFromDPoint(
                            _SearchSpectra.P0,
                            _SearchSpectra.P1,
                            _SearchSpectra.P2,
                            _SearchSpectra.P3,
                            _SearchSpectra.P4,
                            nNormalizationIndex);
                    else
                        WaveLengthNUD.Value = WaveLengthNUD.Minimum + ((WaveLengthNUD.Maximum - WaveLengthNUD.Minimum) / 2);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Moves the red marker to the chosen wavelength. Its Y position and height are fixed large
        /// values, not taken from the axis, and clipping to the chart rectangle trims them, so the
        /// marker needs no update when the Y axis rescales.
        /// </summary>
        void OnNormWaveChanged(object sender, EventArgs e)
        {
            _Normalization.Location.X = (double)WaveLengthNUD.Value;
            _Normalization.Location.Width = 1d;
            _Normalization.Location.Y = 10000;
            _Normalization.Location.Height = -20000d;
            SpectraView.Invalidate();
        }

        /// <summary>
        /// Uses the same fixed vertical extent as the normalisation marker; the width is end minus
        /// start, which is negative while the start lies above the end.
        /// </summary>
        void OnSearchWindowChanged(object sender, EventArgs e)
        {
            _CustomWindowMarker.Location.X = (double)WindowStartNUD.Value;
            _CustomWindowMarker.Location.Width = (double)WindowEndNUD.Value - (double)WindowStartNUD.Value;
            _CustomWindowMarker.Location.Y = 10000;
            _CustomWindowMarker.Location.Height = -20000d;
            SpectraView.Invalidate();
        }

        /// <summary>
        /// Asks for the search root as soon as the form appears; cancelling closes the form, so no
        /// search runs without _SearchRoot. The New search button is placed ten pixels right of the
        /// path label and centred on it vertically, but stays hidden until a search finishes.
        /// </summary>
        void OnFormShown(object sender, EventArgs e)
        {
            FolderBrowserDialog Search = new FolderBrowserDialog();
            Search.ShowNewFolderButton = false;
            Search.Description = rm.GetString("SelectSearchRoot");
            if (Search.ShowDialog(this) == DialogResult.OK)
            {
                _SearchRoot = Search.SelectedPath;
                StartDirValueLBL.Text = _SearchRoot;
                NewSearchButt.Location = new Point(StartDirValueLBL.Right + 10, StartDirValueLBL.Location.Y + (StartDirValueLBL.Height / 2) - (NewSearchButt.Height / 2));
            }
            else Close();
        }

        /// <summary>
        /// Picks another root and resets the form for a new run: the grid is cleared, Start is
        /// shown and the inputs are enabled again. The height added here is what OnSearchFinished
        /// removed. Cancelling keeps the old root and results, and a failure while presetting
        /// SelectedPath is ignored.
        /// </summary>
        void NewSearchButt_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog Search = new FolderBrowserDialog();
            Search.ShowNewFolderButton = false;
            Search.Description = rm.GetString("SelectSearchRoot");
            try { Search.SelectedPath = _SearchRoot; }
            catch (Exception) { }
            if (Search.ShowDialog(this) == DialogResult.OK)
            {
                _SearchRoot = Search.SelectedPath;
                StartDirValueLBL.Text = _SearchRoot;
                NewSearchButt.Location = new Point(StartDirValueLBL.Right + 10, StartDirValueLBL.Location.Y + (StartDirValueLBL.Height / 2) - (NewSearchButt.Height / 2));
                NewSearchButt.Hide();
                this.Height += StatusPanel.Height;
                MatchesDGV.Rows.Clear();
                StartSearchButt.Visible = true;
                WaveLengthNUD.Enabled = true;
                CustomSearchWindosCB.Enabled = true;
                WindowStartNUD.Enabled = true;
                WindowEndNUD.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the inputs the search thread reads, stretches the progress panel from the path
        /// label to ten pixels left of Close, and starts BackgroundFileBrowser on a below-normal
        /// priority thread.
        /// </summary>
        private void StartSearchButt_Click(object sender, EventArgs e)
        {
            StartSearchButt.Hide();
            StatusPanel.Show();
            StatusPanel.Left = StartDirLBL.Left;
            StatusPanel.Width = CloseButt.Left - 10 - StatusPanel.Left;

            WaveLengthNUD.Enabled = false;
            CustomSearchWindosCB.Enabled = false;
            WindowStartNUD.Enabled = false;
            WindowEndNUD.Enabled = false;
            _BackgroundControler = new Thread(BackgroundFileBrowser);
            _BackgroundControler.Priority = ThreadPriority.BelowNormal;
            _BackgroundControler.Start();
        }

        void CloseButt_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on the search thread. UI updates go through Invoke, which waits for the UI thread,
        /// so rows arrive in file order. The bar shows marquee style while the tree is listed, then
        /// percentages: after the fourth of eight files, i = 3 gives (int)(100 * 3 / 8) = 37, and
        /// 100 at the end. Failures outside the per-file handling end the search silently, and
        /// OnSearchFinished is then not called.
        /// </summary>
        private void BackgroundFileBrowser()
        {
            try
            {
                Invoke(new InvokeDelegate(SetProgressBarStyle), ProgressBarStyle.Marquee);
                //...suche aller Dateien...
                List<String> ListOfFiles = LoadFiles(_SearchRoot, new String[3] { "*.CFD", "*.DX", "*.JDX" });
                Invoke(new InvokeDelegate(SetProgressBarStyle), ProgressBarStyle.Continuous);
                Invoke(new InvokeDelegate(SetProgressBarPercent), 0);
                for (int i = 0; i < ListOfFiles.Count; i++)
                {
                    try
                    {
                        switch (Path.GetExtension(ListOfFiles[i]).ToUpper())
                        {
                            case ".CFD":
                                LoadCfdFile(ListOfFiles[i]);
                                break;
                            case ".DX":
                            case ".JDX":
                                LoadJCampFile(ListOfFiles[i]);
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception)
                    { }
                    Invoke(new InvokeDelegate(SetProgressBarPercent), (int)(100f * i / ListOfFiles.Count));
                }
                Invoke(new InvokeDelegate(SetProgressBarPercent), 100);
                // new object[1] hands one null argument to OnSearchFinished, which does not use
                // it.
                Invoke(new InvokeDelegate(OnSearchFinished), new object[1]);
            }
            catch (Exception)
            { }
        }

        private void SetProgressBarStyle(Object style)
        {
            SearchProgressPB.Style = (ProgressBarStyle)style;
        }

        private void SetProgressBarPercent(Object style)
        {
            SearchProgressPB.Value = (int)style;
        }

        /// <summary>
        /// Takes the panel height off the form; NewSearchButt_Click adds it back for the next run.
        /// </summary>
        private void OnSearchFinished(Object style)
        {
            StatusPanel.Hide();
            this.Height -= StatusPanel.Height;
            NewSearchButt.Visible = true;
        }

        private List<String> LoadFiles(String Root, String[] Extensions)
        {
            List<String> FoundFiles;
            // The initial capacity of 1000 only reserves room; the list grows past it as needed.
            FoundFiles = new List<String>(1000);
            GetFiles(ref FoundFiles, Root, Extensions);
            return FoundFiles;
        }

        /// <summary>
        /// Walks the tree depth first: the files of dir for each pattern in turn, then every
        /// subdirectory. A directory whose listing fails is skipped without stopping the walk, and
        /// a failure in the file pass still lets its subdirectories be visited.
        /// </summary>
        void GetFiles(ref List<String> FoundFiles, String dir, String[] Extenstioins)
        {
            String[] files, dirs;
            try
            {
                // Substring(1) drops the leading * of each pattern, so "*.DX" matches names ending
                // in ".DX"; a .JDX name has J before DX and so is not listed twice.
                foreach (String Extension in Extenstioins)
                {
                    // The extension is matched without regard to case, as Windows does: Mono on
                    // Linux would match "*.CFD" to upper-case names only.
                    files = Array.FindAll(Directory.GetFiles(dir), f => f.EndsWith(Extension.Substring(1), StringComparison.OrdinalIgnoreCase));
                    foreach (String file in files)
                        FoundFiles.Add(file);
                }
            }
            catch (Exception)
            { }
            try
            {
                dirs = Directory.GetDirectories(dir);
                foreach (String d in dirs)
                    GetFiles(ref FoundFiles, d, Extenstioins);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Scores each SPECTRUM history entry of one CFD file against the reference. Both window
        /// limits at -1 means no custom window, which is the value CompareSpectrum tests for. A
        /// file whose DADFile.Read returns non-zero is skipped.
        /// </summary>
        private void LoadCfdFile(String File)
        {
            float fWinStart=-1f;
            float fWinEnd=-1f;
            if (CustomSearchWindosCB.Checked)
            {
                fWinStart = (float)WindowStartNUD.Value;
                fWinEnd = (float)WindowEndNUD.Value;
            }
            DADFile DAD = new DADFile();
            if (DAD.Read(File) == 0)
            {
                List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> History = SolbeVo.FileIOWrapped.History(File, SolbeVo.FileIOWrapped.SPECTRUM);
                for (int i = 0; i < History.Count; i++)
                { //Geht alle Spektren durch
                    try
                    {
                        SearchSpectra Spectrum = new SearchSpectra(File, (int)History[i].unAffiliation, DAD);
                        Spectrum.Match = CompareSpectrum(_SearchSpectra, Spectrum, (float)WaveLengthNUD.Value, fWinStart, fWinEnd);
                        // Only scores of 0.5 or more reach the grid; AddSpecToGrid runs on the UI
                        // thread through Invoke.
                        if (Spectrum.Match >= 0.5f)
                            Invoke(new InvokeDelegate(AddSpecToGrid), Spectrum);
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// A JCAMP file gives one spectrum, scored and filtered the same way as CFD spectra; a file
        /// that fails to parse is skipped.
        /// </summary>
        void LoadJCampFile(String File)
        {
            float fWinStart = -1f;
            float fWinEnd = -1f;
            if (CustomSearchWindosCB.Checked)
            {
                fWinStart = (float)WindowStartNUD.Value;
                fWinEnd = (float)WindowEndNUD.Value;
            }
            try
            {
                SearchSpectra Spec = new SearchSpectra(File);
                Spec.Match = CompareSpectrum(_SearchSpectra, Spec, (float)WaveLengthNUD.Value, fWinStart, fWinEnd);
                if (Spec.Match >= 0.5)
                    Invoke(new InvokeDelegate(AddSpecToGrid), Spec);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs on the UI thread. Adds one result row, keeps the SearchSpectra in the row's Tag for
        /// the check box and double-click handlers, draws a thumbnail of the curve into the image
        /// column, and sorts again by score.
        /// </summary>
        private void AddSpecToGrid(Object spec)
        {
            DataGridViewRow NewRow;
            GraphPane Pane;
            int Row = MatchesDGV.Rows.Add();
            NewRow = MatchesDGV.Rows[Row];
            NewRow.Tag = spec;
            // A negative score shows 0.0 %, exactly 1 shows 100 %, and any other one decimal in
            // the current culture: 0.8734 gives "87.3 %".
            NewRow.Cells["MatchColumn"].Value = (((SearchSpectra)spec).Match < 0) ? "0.0 %" :
                (((SearchSpectra)spec).Match == 1f) ? "100 %" : (((SearchSpectra)spec).Match * 100f).ToString("N1") + " %";
            NewRow.Cells["InfoColumn"].Value = ((SearchSpectra)spec).Info;
            NewRow.Cells["PeakColumn"].Value = ((SearchSpectra)spec).Peak;
            NewRow.Cells["FileNameColumn"].Value = Path.GetFileName(((SearchSpectra)spec).FileName);
            NewRow.Cells["FileNameColumn"].ToolTipText = (((SearchSpectra)spec).FileName);
            // Later tests override earlier ones, so the highest band reached sets the colour: 0.7
            // gets the second colour, 0.95 the third.
            if (((SearchSpectra)spec).Match >= 0.5f)
                NewRow.DefaultCellStyle.BackColor = Color.FromArgb(246, 180, 180);
            if (((SearchSpectra)spec).Match >= 0.65f)
                NewRow.DefaultCellStyle.BackColor = Color.FromArgb(252, 255, 161);
            if (((SearchSpectra)spec).Match >= 0.9f)
                NewRow.DefaultCellStyle.BackColor = Color.FromArgb(212, 247, 167);
            // The thumbnail pane is the size of the image cell, with axes, legend, fills and
            // borders hidden so only the line is drawn.
            Pane = new GraphPane(new RectangleF(0, 0, SpectrumColumn.Width, NewRow.Height), "", "", "");
            Pane.Title.IsVisible = false;
            Pane.Fill.IsVisible = false;
            Pane.Border.IsVisible = false;
            Pane.Chart.Fill.IsVisible = false;
            Pane.Chart.Border.IsVisible = false;
            Pane.Legend.IsVisible = false;
            Pane.XAxis.IsVisible = false;
            Pane.YAxis.IsVisible = false;
            Pane.X2Axis.IsVisible = false;
            Pane.Y2Axis.IsVisible = false;
            Pane.CurveList.Add(((SearchSpectra)spec).GetSpectrumLine("", Color.Black));
            Pane.AxisChange();
            Image Spectrum = Pane.GetImage();
            NewRow.Cells["SpectrumColumn"].Value = Spectrum;
            // Sorting after every insert keeps the best matches on top while results stream in.
            MatchesDGV.Sort(MatchColumn, ListSortDirection.Descending);
        }

        /// <summary>
        /// Compares over the whole common range, normalized at the wavelength of the reference's
        /// point nNormIndex (as Transformation.GetNormIndex finds it).
        /// </summary>
        public static float CompareSpectrum(SearchSpectra Reference, SearchSpectra ComparedSpec, int nNormIndex)
        {
            // Example: a reference from 200 to 400 with 101 points and nNormIndex 50 gives 200 +
            // 200 * 50 / 100 = 300. Math.Max keeps the divisor at least 1 for a one-point
            // reference.
            float NormWave = Reference.XMin + (Reference.XMax - Reference.XMin) * nNormIndex / Math.Max(1, Reference.Data.Length - 1);
            return CompareSpectrum(Reference, ComparedSpec, NormWave, -1f, -1f);
        }

        /// <summary>
        /// Resamples both spectra on a shared grid of two samples per X unit and passes the buffers
        /// to Transformation.CompareSpectra. The window is the overlap of both ranges, narrowed to
        /// the custom window when neither limit is -1. Example: reference 200 to 400, compared
        /// spectrum 250 to 600 and custom limits 350 and 300 give the window 300 to 350, 100
        /// samples spaced 50 / 99 apart, and NormWave 325 maps to (325 - 300) / (50 / 100) = 50.
        /// </summary>
        public static float CompareSpectrum(SearchSpectra Reference, SearchSpectra ComparedSpec, float NormWave, float fWinStart, float fWinEnd)
        {
            float fWindowStart, fWindowEnd, fHelp;
            int nInterpolationSteps;
            float nm;
            int nNormalizationIndex = -1; // index of Normation
            fWindowStart = Math.Max(ComparedSpec.XMin, Reference.XMin);
            fWindowEnd = Math.Min(ComparedSpec.XMax, Reference.XMax);
            if (fWinStart != -1f && fWinEnd != -1f)
            {
                if (fWinEnd < fWinStart) //...check windows order...
                {
                    fHelp = fWinEnd;
                    fWinEnd = fWinStart;
                    fWinStart = fHelp;
                }
                fWindowStart = Math.Max(fWinStart, fWindowStart);
                fWindowEnd = Math.Min(fWinEnd, fWindowEnd);
            }
            nInterpolationSteps = (int)((fWindowEnd - fWindowStart) * 2f);
            float[] RefBuffer = new float[nInterpolationSteps];
            float[] CompBuffer = new float[nInterpolationSteps];
            // Every sample but the last comes from GetValueForX, so repeated slots turn into NaN;
            // the last uses GetStepValueForX at the window end.
            for (int i = 0; i < nInterpolationSteps - 1; i++)
            {
                nm = fWindowStart + ((fWindowEnd - fWindowStart) / (nInterpolationSteps - 1)) * i;
                RefBuffer[i] = Reference.GetValueForX(nm);
                CompBuffer[i] = ComparedSpec.GetValueForX(nm);
            }
            RefBuffer[nInterpolationSteps - 1] = Reference.GetStepValueForX(fWindowEnd);
            CompBuffer[nInterpolationSteps - 1] = ComparedSpec.GetStepValueForX(fWindowEnd);
            // Fills those NaN samples linearly; a NaN at the start of a buffer stays.
            InterpolateNaNValues(RefBuffer);
            InterpolateNaNValues(CompBuffer);
            nNormalizationIndex = (int)((NormWave - fWindowStart) / ((fWindowEnd - fWindowStart) / nInterpolationSteps));
            // A normalisation wavelength outside the window is passed on as -1.
            if (nNormalizationIndex < 0 || nNormalizationIndex >= nInterpolationSteps)
                nNormalizationIndex = -1;
            return Transformation.CompareSpectra(RefBuffer, CompBuffer, nNormalizationIndex);
        }

        /// <summary>
        /// Fills each run of NaN that has a number on both sides. At the first NaN after a number
        /// it finds the next number at x2 and gets d1 and k from Transformation.GetLiniarFunction
        /// for the points (i - 1, value) and (x2, value); each NaN of the run becomes d1 * i + k.
        /// Example [1, NaN, NaN, 4]: x2 is 3, the pair is fetched at i = 1, reused at i = 2 and
        /// dropped at i = 3. A run with no number after it, a leading NaN, or a failed
        /// GetLiniarFunction call leaves NaN.
        /// </summary>
        private static void InterpolateNaNValues(float[] buffer)
        {
            int x2 = -1;
            float d1 = float.NaN;
            float k = float.NaN;
            for (int i = 1; i < buffer.Length; i++)
            {
                if (float.IsNaN(buffer[i]) && !float.IsNaN(buffer[i-1]))
                {
                    if (float.IsNaN(d1) || float.IsNaN(k))
                    {
                        x2 = -1;
                        for (int j = i + 1; j < buffer.Length; j++)
                            if (!float.IsNaN(buffer[j]))
                            {
                                x2 = j;
                                break;
                            }
                        if (x2 < 0)
                            continue;
                        if (!Transformation.GetLiniarFunction(i - 1, buffer[i - 1], x2, buffer[x2], ref d1, ref k))
                        {
                            d1 = float.NaN;
                            k = float.NaN;
                        }
                    }
                    if (!float.IsNaN(d1) || !float.IsNaN(k))
                        buffer[i] = (d1 * i + k);
                }
                else
                {
                    d1 = float.NaN;
                    k = float.NaN;
                }
            }
        }

        /// <summary>
        /// Stops a running search when the form closes; if no search was started the field is null
        /// and the resulting exception is ignored.
        /// </summary>
        private void OFormClosing(object sender, FormClosingEventArgs e)
        {
            try { _BackgroundControler.Abort(); }
            catch (Exception) { }
        }

        /// <summary>
        /// Adds or removes a row's curve on the main chart when its Display check box changes. The
        /// curve's Tag holds the same SearchSpectra as the row's Tag, which is how a duplicate is
        /// detected and the curve is found again.
        /// </summary>
        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            LineItem Item = null;
            SearchSpectra spec;
            String Name = "";
            try
            {
                if (MatchesDGV.Columns[e.ColumnIndex].Name == "DisplayColumn")
                {
                    spec = MatchesDGV.Rows[e.RowIndex].Tag as SearchSpectra;
                    if ((bool)MatchesDGV[e.ColumnIndex, e.RowIndex].Value)
                    {
                        // The peak name gets the score in percent when it is longer than one
                        // character; otherwise the file name and the raw score are appended, for
                        // example "Sample (0.87)".
                        Name += spec.Peak;
                        if (Name.Length > 1)
                            Name += " (" + (spec.Match * 100f).ToString("N1") + "%)";
                        else Name += Path.GetFileNameWithoutExtension(spec.FileName) + " (" + spec.Match + ")";
                        // The colour follows the number of curves already plotted; with only the
                        // reference present the count is 1, giving orange.
                        Item = spec.GetSpectrumLine(Name, GetLineColor(SpectraView.GraphPane.CurveList.Count));
                        Item.Tag = spec;
                        // Returns without redrawing if this spectrum is already plotted.
                        for (int i = 0; i < SpectraView.GraphPane.CurveList.Count; i++)
                            if (SpectraView.GraphPane.CurveList[i].Tag == spec)
                                return;
                        SpectraView.GraphPane.CurveList.Add(Item);
                    }
                    else
                    {
                        for (int i = 0; i < SpectraView.GraphPane.CurveList.Count; i++)
                            if (SpectraView.GraphPane.CurveList[i].Tag == spec)
                            {
                                Item = SpectraView.GraphPane.CurveList[i] as LineItem;
                                break;
                            }
                        if (Item != null)
                            SpectraView.GraphPane.CurveList.Remove(Item);
                    }
                    SpectraView.AxisChange();
                    SpectraView.Invalidate();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Commits the check box edit at mouse up, so CellValueChanged fires on the click instead
        /// of only when the cell loses focus.
        /// </summary>
        private void MatchesDGV_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            MatchesDGV.EndEdit();
        }

        /// <summary>
        /// Cycles through five colours by curve count: 7 gives 7 % 5 = 2, green.
        /// </summary>
        private Color GetLineColor(int line)
        {
            line %= 5;
            switch (line)
            {
                case 0: return Color.LightBlue;
                case 1: return Color.Orange;
                case 2: return Color.Green;
                case 3: return Color.DeepPink;
                case 4: return Color.Gray;
                case 5: return Color.OldLace;
                default: return Color.Blue;
            }
        }

        /// <summary>
        /// Double-clicks on the check box column are ignored so toggling does not open a file. Only
        /// .CFD rows raise OnOpenFile, and only with a handler attached; a header double-click, row
        /// index -1, throws inside the try and is ignored.
        /// </summary>
        private void OnCellDoubleClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (MatchesDGV.Columns[e.ColumnIndex].Name == DisplayColumn.Name)
                    return;
                SearchSpectra spec = MatchesDGV.Rows[e.RowIndex].Tag as SearchSpectra;
                if (System.IO.Path.GetExtension(spec.FileName).ToUpper() == ".CFD" && OnOpenFile != null)
                    OnOpenFile(spec.FileName);
            }
            catch (Exception)
            { }
        }
    }
}
