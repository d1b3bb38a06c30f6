/*
 * Applies in-place signal transformations to a Chromatogram's Data array and header fields, and
 * compares spectra. Each transformation either rewrites Data in place or builds a new float array
 * and assigns it to Data; several also set slirt, no, vmin or vmax in the header. Smooth,
 * FirstDerivative and SecoundDerivative only choose a weight table and a divisor, then pass them
 * to ApplyGolay, which does the convolution. Several methods turn time arguments into sample
 * indexes by multiplying by 60000 and dividing by slirt. CompareSpectra calls GetNormIndex, which
 * also leaves a minimum index in a static field that CompareSpectra reads right after that call.
 */
using System;
using System.Linq;
using SolbeVo.Chromatogramm;

namespace SolbeVo.Chromatogramm
{
    public partial class Transformation
    {
        /// <summary>
        /// Resamples Data to a new slirt. Old sample i lands at index (int)(slirt / fNewSlirt * i),
        /// empty slots start as NaN, and each gap is then filled along a straight line between its
        /// filled neighbours. Example: slirt 1000, fNewSlirt 500 and 3 samples give 6 slots. Old
        /// samples go to 0, 2 and 4, the last one is also copied to 5, and slots 1 and 3 are
        /// interpolated. When fNewSlirt is larger than slirt, several old samples share a slot and
        /// the last one written wins.
        /// </summary>
        public static void ConvertSliceWidth(Chromatogram Chromatogram, float fNewSlirt)
        {
            ChromatogramHeader Header = Chromatogram.Header;
            float[] pData = Chromatogram.Data;
            // The ratio of old to new slirt scales the sample count, and the cast truncates, so
            // 2.5 slots become 2. Both arrays need at least one element, since the last slot and
            // the last old sample are accessed below.
            float[] pNew = new float[(int)(Header.slirt / fNewSlirt * pData.Length)];

            int i;
            // NaN marks slots that no old sample reaches; the gap filling below looks for exactly
            // these.
            for (i = 0; i < pNew.Length; i++)
                pNew[i] = float.NaN;

            for(i = 0; i < pData.Length; i++)
                pNew[(int)(Header.slirt / fNewSlirt * i)] = pData[i];

            // Pinning the last slot to the last old sample gives a trailing gap its right end
            // point; because of the truncation, the scattered samples usually stop short of that
            // slot.
            pNew[pNew.Length - 1] = pData[pData.Length - 1];


            int nIndex;
            // UpRate and SetOffPoint hold the line for the gap being filled. They stay set while
            // the gap is walked and are reset to NaN when the next slot is already filled, so each
            // gap gets one line built from its own two end points.
            float UpRate = float.NaN, SetOffPoint = float.NaN;
            for (nIndex = 0; nIndex + 1 < pNew.Length; nIndex++)
            {
                // A gap starts where a filled slot is followed by NaN. Each slot filled here
                // becomes the filled left neighbour on the next pass, so this branch runs once per
                // missing slot.
                if (float.IsNaN(pNew[nIndex + 1]) && !float.IsNaN(pNew[nIndex]))
                {
                    if (float.IsNaN(UpRate) || float.IsNaN(SetOffPoint))
                    {
                        int iIndex;
                        // Searches for the right end of the gap: the first non-NaN slot after
                        // nIndex + 1.
                        for (iIndex = nIndex + 2; iIndex < pNew.Length; iIndex++)
                        {
                            if (!float.IsNaN(pNew[iIndex]))
                                break;
                        }
                        //Kein Interpolationspunkt Gegeben.
                        if (iIndex >= pNew.Length) continue;

                        // The two end points are passed as (index, value) pairs, and the ref
                        // results are evaluated below as index * UpRate + SetOffPoint. A false
                        // return clears both, so this gap stays NaN.
                        if (!GetLiniarFunction((float)nIndex, pNew[nIndex], (float)iIndex, pNew[iIndex], ref UpRate, ref SetOffPoint))
                        {
                            UpRate = float.NaN;
                            SetOffPoint = float.NaN;
                        }
                    }

                    if (!float.IsNaN(UpRate) || !float.IsNaN(SetOffPoint))
                    {
                        // Because this slot is now filled, the next pass sees it as the left
                        // neighbour and reuses the stored line without searching again.
                        pNew[nIndex + 1] = (float)((nIndex + 1) * UpRate + SetOffPoint);
                    }
                }
                else
                {
                    UpRate = float.NaN;
                    SetOffPoint = float.NaN;
                }
            }


            // The header keeps only the integer part of fNewSlirt, while the spacing above used
            // the full float value.
            Chromatogram.Header.slirt = (uint)fNewSlirt;
            Chromatogram.Header.no = (uint)pNew.Length;
            Chromatogram.Data = pNew;
        }

        /// <summary>
        /// Scales every sample in place by fFactor. The header's vmin and vmax are left as they
        /// were.
        /// </summary>
        public static void Multiply(Chromatogram Chromatogram, float fFactor)
        {
            int i;
            float[] pData = Chromatogram.Data;

            for (i = 0; i < pData.Length; i++)
            {
                pData[i] = (float)(pData[i] * fFactor);
            }
        }

        /// <summary>
        /// Moves sample i to index Length - 1 - i. The new array is assigned to Data before it is
        /// filled, so the writes below still end up in the chromatogram.
        /// </summary>
        public static void Reverse(Chromatogram Chromatogram)
        {
            int i;
            float[] pOld = Chromatogram.Data;
            float[] pNew = new float[pOld.Length];
            Chromatogram.Data = pNew;

            for (i = pOld.Length - 1; i >= 0; i--)
                pNew[pOld.Length - 1 - i] = pOld[i];
        }

        /// <summary>
        /// Overwrites the samples between two times with the straight line i * fm + fn fitted to
        /// the samples at those times. Times become indexes as time * 60000 / slirt: Start 1 and
        /// End 2 with slirt 1000 give 60 and 120. Both end indexes are included and must lie inside
        /// Data, because nothing is clamped.
        /// </summary>
        public static void ReplaceLiniar(Chromatogram Chromatogram, float Start, float End)
        {
            int i;
            float fm = 0, fn = 0;
            int nIndexStart, nIndexEnd;
            float fSlirt = (float)Chromatogram.Header.slirt;
            float[] pData;
            nIndexStart = (int)(Start * 60000 / fSlirt);
            nIndexEnd = (int)(End * 60000 / fSlirt);
            pData = Chromatogram.Data;

            if (!GetLiniarFunction(nIndexStart, pData[nIndexStart],
                nIndexEnd, pData[nIndexEnd], ref fm, ref fn))
            {
                throw (new System.Exception("Can not calculate the interpolation function."));
            }

            pData = Chromatogram.Data;
            for (i = nIndexStart; i <= nIndexEnd; i++)
            {
                pData[i] = (float)(i * fm + fn);
            }
        }

        /// <summary>
        /// Convolves Data with an odd-length weight table centred on each sample and divides each
        /// sum by NormalizationFactor, writing the result as a new Data array. Positions outside
        /// the data are clamped to the first or last sample. With 5 weights at i = 0, the reads are
        /// Old[0], Old[0], Old[0], Old[1] and Old[2].
        /// </summary>
        public static void ApplyGolay(Chromatogram Chromatogram, float[] Coeffitients, float NormalizationFactor)
        {
            int FilterLength = Coeffitients.Length;
            // Halving and then doubling with integer division gives back the length only when it
            // is even (4 / 2 * 2 = 4, but 5 / 2 * 2 = 4), so even tables, which have no centre,
            // are rejected.
            if ((FilterLength / 2) * 2 == FilterLength)
            {
                throw (new System.Exception("the Coeffitients lengeth must be impair"));
            }


            float[] Old = Chromatogram.Data;
            int Cnt = Old.Length;
            float[] New = new float[Cnt];


            int i;
            // New starts as a copy of Data. If the data is not longer than the table, the filter
            // loop is skipped and Data keeps its values.
            for (i = 0; i < Cnt; i++)
                New[i] = Old[i];
            
            ChromatogramHeader Header = Chromatogram.Header;
            Header.vmin = float.MaxValue;
            Header.vmax = float.MinValue;

            int j;
            Cnt = Old.Length;
            if (Cnt > Coeffitients.Length)
            {
                for (i = 0; i < Chromatogram.Data.Length; i++)
                {
                    float Data = 0;
                    FilterLength = Coeffitients.Length;

                    Old = Chromatogram.Data;
                    int l = Old.Length;
                    // Index starts half a table before i, so weight j meets sample i -
                    // FilterLength / 2 + j.
                    int Index = i - FilterLength / 2;
                    for (j = 0; j < FilterLength; j++)
                    {
                        int k = Index;
                        if (Index < 0) k = 0;
                        if (k >= l) k = l - 1;
                        Data = (float)(Old[k] * Coeffitients[j] + Data);

                        Index++;
                    }



                    New[i] = Data / NormalizationFactor;

                    Header = Chromatogram.Header;
                    Header.vmin = Math.Min(Header.vmin, New[i]);
                    Header = Chromatogram.Header;
                    Header.vmax = Math.Max(Header.vmax, New[i]);
                }
            }


            Chromatogram.Data = New;
            Header = Chromatogram.Header;
            // The final limits are scaled, so vmax 200 becomes 220 and vmin 10 becomes 9.
            Header.vmax = (float)(Header.vmax * 1.1);
            Header.vmin = (float)(Header.vmin * 0.9);
        }
        

        /// <summary>
        /// Picks a fixed smoothing table for FilterLength 5, 7, 9, 11, 13 or 15 and applies it
        /// through ApplyGolay; any other length throws. In each table the weights sum to the
        /// divisor (-3 + 12 + 17 + 12 - 3 = 35). A constant signal therefore comes out unchanged,
        /// edges included, because ApplyGolay repeats the edge samples.
        /// </summary>
        public static void Smooth(Chromatogram Chromatogram, int FilterLength)
        {
            float[] pBiasOrkalum;
            float iBiasOrkalom;

            switch (FilterLength)
            {
                case 5:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-3);
                    pBiasOrkalum[1] = (12);
                    pBiasOrkalum[2] = (17);
                    pBiasOrkalum[3] = (12);
                    pBiasOrkalum[4] = (-3);
                    iBiasOrkalom = 35;
                    break;

                case 7:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-2);
                    pBiasOrkalum[1] = (3);
                    pBiasOrkalum[2] = (6);
                    pBiasOrkalum[3] = (7);
                    pBiasOrkalum[4] = (6);
                    pBiasOrkalum[5] = (3);
                    pBiasOrkalum[6] = (-2);
                    iBiasOrkalom = 21;
                    break;

                case 9:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-21);
                    pBiasOrkalum[1] = (14);
                    pBiasOrkalum[2] = (39);
                    pBiasOrkalum[3] = (54);
                    pBiasOrkalum[4] = (59);
                    pBiasOrkalum[5] = (54);
                    pBiasOrkalum[6] = (39);
                    pBiasOrkalum[7] = (14);
                    pBiasOrkalum[8] = (-21);
                    iBiasOrkalom = 231;
                    break;

                case 11:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-36);
                    pBiasOrkalum[1] = (9);
                    pBiasOrkalum[2] = (44);
                    pBiasOrkalum[3] = (69);
                    pBiasOrkalum[4] = (84);
                    pBiasOrkalum[5] = (89);
                    pBiasOrkalum[6] = (84);
                    pBiasOrkalum[7] = (69);
                    pBiasOrkalum[8] = (44);
                    pBiasOrkalum[9] = (9);
                    pBiasOrkalum[10] = (-36);
                    iBiasOrkalom = 429;
                    break;

                case 13:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-11);
                    pBiasOrkalum[1] = (0);
                    pBiasOrkalum[2] = (9);
                    pBiasOrkalum[3] = (16);
                    pBiasOrkalum[4] = (21);
                    pBiasOrkalum[5] = (24);
                    pBiasOrkalum[6] = (25);
                    pBiasOrkalum[7] = (24);
                    pBiasOrkalum[8] = (21);
                    pBiasOrkalum[9] = (16);
                    pBiasOrkalum[10] = (9);
                    pBiasOrkalum[11] = (0);
                    pBiasOrkalum[12] = (-11);
                    iBiasOrkalom = 143;
                    break;

                case 15:
                    pBiasOrkalum = new float[FilterLength];
                    pBiasOrkalum[0] = (-78);
                    pBiasOrkalum[1] = (-13);
                    pBiasOrkalum[2] = (42);
                    pBiasOrkalum[3] = (87);
                    pBiasOrkalum[4] = (122);
                    pBiasOrkalum[5] = (147);
                    pBiasOrkalum[6] = (162);
                    pBiasOrkalum[7] = (167);
                    pBiasOrkalum[8] = (162);
                    pBiasOrkalum[9] = (147);
                    pBiasOrkalum[10] = (122);
                    pBiasOrkalum[11] = (87);
                    pBiasOrkalum[12] = (42);
                    pBiasOrkalum[13] = (-13);
                    pBiasOrkalum[14] = (-78);
                    iBiasOrkalom = 1105;
                    break;

                default:
                    throw(new System.Exception("Invalid Filter. Valid Filters sizes are: 5,7,9,11,13,15"));                    
            }

            ApplyGolay(Chromatogram, pBiasOrkalum, iBiasOrkalom);
        }

        /// <summary>
        /// For FilterLength = 2h + 1, uses the weights -h to h and applies them through ApplyGolay.
        /// Each divisor is the sum of the squared weights (4 + 1 + 0 + 1 + 4 = 10 for 5 points), so
        /// a ramp rising by s per sample gives s away from the edges. The result is per sample;
        /// nothing divides by slirt.
        /// </summary>
        public static void FirstDerivative(Chromatogram Chromatogram, int FilterLength)
        {
            float[] pCoeffitients;
            float iNormalizationFactor;

            switch (FilterLength)
            {
                case 5:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -2;
                    pCoeffitients[1] = -1;
                    pCoeffitients[2] = 0;
                    pCoeffitients[3] = 1;
                    pCoeffitients[4] = 2;
                    iNormalizationFactor = 10;
                    break;

                case 7:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -3;
                    pCoeffitients[1] = -2;
                    pCoeffitients[2] = -1;
                    pCoeffitients[3] = 0;
                    pCoeffitients[4] = 1;
                    pCoeffitients[5] = 2;
                    pCoeffitients[6] = 3;
                    iNormalizationFactor = 28;
                    break;

                case 9:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -4;
                    pCoeffitients[1] = -3;
                    pCoeffitients[2] = -2;
                    pCoeffitients[3] = -1;
                    pCoeffitients[4] = 0;
                    pCoeffitients[5] = 1;
                    pCoeffitients[6] = 2;
                    pCoeffitients[7] = 3;
                    pCoeffitients[8] = 4;
                    iNormalizationFactor = 60;
                    break;

                case 11:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -5;
                    pCoeffitients[1] = -4;
                    pCoeffitients[2] = -3;
                    pCoeffitients[3] = -2;
                    pCoeffitients[4] = -1;
                    pCoeffitients[5] = 0;
                    pCoeffitients[6] = 1;
                    pCoeffitients[7] = 2;
                    pCoeffitients[8] = 3;
                    pCoeffitients[9] = 4;
                    pCoeffitients[10] = 5;
                    iNormalizationFactor = 110;
                    break;

                case 13:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -6;
                    pCoeffitients[1] = -5;
                    pCoeffitients[2] = -4;
                    pCoeffitients[3] = -3;
                    pCoeffitients[4] = -2;
                    pCoeffitients[5] = -1;
                    pCoeffitients[6] = 0;
                    pCoeffitients[7] = 1;
                    pCoeffitients[8] = 2;
                    pCoeffitients[9] = 3;
                    pCoeffitients[10] = 4;
                    pCoeffitients[11] = 5;
                    pCoeffitients[12] = 6;
                    iNormalizationFactor = 182;
                    break;

                case 15:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = -7;
                    pCoeffitients[1] = -6;
                    pCoeffitients[2] = -5;
                    pCoeffitients[3] = -4;
                    pCoeffitients[4] = -3;
                    pCoeffitients[5] = -2;
                    pCoeffitients[6] = -1;
                    pCoeffitients[7] = 0;
                    pCoeffitients[8] = 1;
                    pCoeffitients[9] = 2;
                    pCoeffitients[10] = 3;
                    pCoeffitients[11] = 4;
                    pCoeffitients[12] = 5;
                    pCoeffitients[13] = 6;
                    pCoeffitients[14] = 7;
                    iNormalizationFactor = 280;
                    break;

                default:
                    throw (new System.Exception("Invalid Filter. Valid Filters sizes are: 5,7,9,11,13,15"));                     
            }

            ApplyGolay(Chromatogram, pCoeffitients, iNormalizationFactor);
        }

        /// <summary>
        /// Applies a symmetric weight table for FilterLength 5 to 15 (odd values only) through
        /// ApplyGolay, and throws for any other length. Each table sums to zero, so constants and
        /// straight lines give 0. For the 5-point table and x = i * i, the weighted sum is 2*4 - 1
        /// - 1 + 2*4 = 14 at any i, and 14 / 7 = 2.
        /// </summary>
        public static void SecoundDerivative(Chromatogram Chromatogram, int FilterLength)
        {
            float[] pCoeffitients;
            float iNormalizationFactor;

            switch (FilterLength)
            {
                case 5:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 2;
                    pCoeffitients[1] = -1;
                    pCoeffitients[2] = -2;
                    pCoeffitients[3] = -1;
                    pCoeffitients[4] = 2;
                    iNormalizationFactor = 7;
                    break;

                case 7:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 5;
                    pCoeffitients[1] = 0;
                    pCoeffitients[2] = -3;
                    pCoeffitients[3] = -4;
                    pCoeffitients[4] = -3;
                    pCoeffitients[5] = 0;
                    pCoeffitients[6] = 5;
                    iNormalizationFactor = 42;
                    break;

                case 9:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 28;
                    pCoeffitients[1] = 7;
                    pCoeffitients[2] = -8;
                    pCoeffitients[3] = -17;
                    pCoeffitients[4] = -20;
                    pCoeffitients[5] = -17;
                    pCoeffitients[6] = -8;
                    pCoeffitients[7] = 7;
                    pCoeffitients[8] = 28;
                    iNormalizationFactor = 462;
                    break;

                case 11:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 15;
                    pCoeffitients[1] = 6;
                    pCoeffitients[2] = -1;
                    pCoeffitients[3] = -6;
                    pCoeffitients[4] = -9;
                    pCoeffitients[5] = -10;
                    pCoeffitients[6] = -9;
                    pCoeffitients[7] = -6;
                    pCoeffitients[8] = -1;
                    pCoeffitients[9] = 6;
                    pCoeffitients[10] = 15;
                    iNormalizationFactor = 429;
                    break;

                case 13:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 22;
                    pCoeffitients[1] = 11;
                    pCoeffitients[2] = 2;
                    pCoeffitients[3] = -5;
                    pCoeffitients[4] = -10;
                    pCoeffitients[5] = -13;
                    pCoeffitients[6] = -14;
                    pCoeffitients[7] = -13;
                    pCoeffitients[8] = -10;
                    pCoeffitients[9] = -5;
                    pCoeffitients[10] = 2;
                    pCoeffitients[11] = 11;
                    pCoeffitients[12] = 22;
                    iNormalizationFactor = 1001;
                    break;

                case 15:
                    pCoeffitients = new float[FilterLength];
                    pCoeffitients[0] = 91;
                    pCoeffitients[1] = 52;
                    pCoeffitients[2] = 19;
                    pCoeffitients[3] = -8;
                    pCoeffitients[4] = -29;
                    pCoeffitients[5] = -44;
                    pCoeffitients[6] = -53;
                    pCoeffitients[7] = -56;
                    pCoeffitients[8] = -53;
                    pCoeffitients[9] = -44;
                    pCoeffitients[10] = -29;
                    pCoeffitients[11] = -8;
                    pCoeffitients[12] = 19;
                    pCoeffitients[13] = 52;
                    pCoeffitients[14] = 91;
                    iNormalizationFactor = 6188;
                    break;

                default:
                    throw(new System.Exception("Invalid Filter. Valid Filters sizes are: 5,7,9,11,13,15"));
            }

            ApplyGolay(Chromatogram, pCoeffitients, iNormalizationFactor);
        }


       
        /// <summary>
        /// Sharpens Data by comparing each sample with a weighted neighbourhood. The output is x[i]
        /// * (1 + Σw) - Σ w * x, which equals x[i] plus the weighted differences between x[i] and
        /// each neighbour. The count from SlopeWidth sizes the buffers, and the window then uses
        /// half of it. Only the first Length minus that half are computed; the remaining outputs
        /// stay 0.
        /// </summary>
        public static void PeakEnhenchment(Chromatogram Chromatogram, float SlopeWidth)
        {
            // SlopeWidth 0.1 with slirt 500 gives 12, so the buffers hold 25 entries. After the
            // halving to 6, the window spans 13 samples and the ring buffer wraps at 13.
            int HalfIndex = (int)(SlopeWidth * 60000 / Chromatogram.Header.slirt);
            int fitPoints = HalfIndex * 2 + 1;

            double[] Win = new double[fitPoints];
            double[] inpbuf = new double[fitPoints];


            int DataIndex, i;

            float[] outbuf = new float[Chromatogram.Data.Length];
            HalfIndex = HalfIndex / 2;

            // Win[k] = (1 - cos(π k / H)) / 2 for the halved H. It is 0 at k = 0, 1 at the centre
            // k = H and 0 again at k = 2H; entries past 2H are never read.
            for (i = 0; i < Win.Length; i++)
                Win[i] = (Math.Cos(i * 2.0 * Math.PI / (HalfIndex * 2) + Math.PI) + 1.0) * 0.5;

            // Preloads the ring buffer with the first 2H samples; later samples are written one
            // per loop step, H ahead of the current index.
            for (i = 0; i < Math.Min(HalfIndex * 2, Chromatogram.Data.Length); i++)
                inpbuf[i] = Chromatogram.Data[i];


            ChromatogramHeader Header = Chromatogram.Header;
            Header.vmin = float.MaxValue;
            Header.vmax = float.MinValue;
      
            for (DataIndex = 0; DataIndex < Chromatogram.Data.Length - HalfIndex; DataIndex++)
            {
                fitPoints = HalfIndex * 2 + 1;

                double sum = 0, sum1 = 0, sum2 = 0;
                
                // Stores the sample H ahead of DataIndex in its ring slot, repeating the last
                // sample past the end. The ring has 2H + 1 slots, so every index from DataIndex -
                // H to DataIndex + H maps to a slot of its own.
                inpbuf[(HalfIndex + DataIndex) % fitPoints] = Chromatogram.Data[Math.Min(HalfIndex + DataIndex, Chromatogram.Data.Length - 1)];
                // sum2 is the current sample, read back from the ring. When H is 1 or less, sum2
                // stays 0 and sum1 starts from the raw sample instead.
                if (HalfIndex > 1)
                {
                    sum2 = inpbuf[DataIndex % fitPoints];
                }
                else
                {
                    sum1 = Chromatogram.Data[DataIndex];
                }
                
                int k;
                // m and n clip the window to the data. k starts at the window position of m, so a
                // window cut at the start skips its leading weights.
                int m = (int)Math.Max(0, DataIndex - HalfIndex);
                int n = (int)Math.Min(HalfIndex + DataIndex + 1, Chromatogram.Data.Length);
                if (m != n)
                {
                     k = m  - DataIndex + HalfIndex;
                     double w;
                     int j1;
                    for (int j = m; j < n; j++)
                    {
                        w = Win[k];
                        sum += w;

                        j1 = j % fitPoints;
                        sum1 += inpbuf[j1] * w;


                        ++k;
                    }
                }

                // Example with H = 2: the weights are 0, 0.5, 1, 0.5, 0 and the samples 1, 1, 4,
                // 1, 1, giving 4 * (2 + 1) - (0.5 + 4 + 0.5) = 7.
                outbuf[DataIndex] = (float)((sum + 1) * sum2 - sum1);

                
                Header = Chromatogram.Header;
                Header.vmin = Math.Min(Chromatogram.Header.vmin, outbuf[DataIndex]);
                Chromatogram.Header.vmax = Math.Max(Header.vmax, outbuf[DataIndex]);


            }


            Chromatogram.Data = outbuf;
            Header = Chromatogram.Header;

            Header.vmax = (float)(Header.vmax * 1.1);
            Header.vmin = (float)(Header.vmin * 0.9);
        }

        /// <summary>
        /// Low-pass filters Data with a weighted average that uses the same raised-cosine window
        /// and ring buffer as PeakEnhenchment. The width comes from 1000 / (slirt *
        /// CutOfFrequency), and the window uses half of that. Every output index is computed, and
        /// the header is not updated.
        /// </summary>
        public static void FreqencyFilter(Chromatogram Chromatogram, float CutOfFrequency)
        {
                       
            // slirt 100 and CutOfFrequency 0.5 give 1000 / 50 = 20, so the buffers hold 41
            // entries; after the halving to 10, the window covers 21 samples.
            int HalfIndex = (int)(1000.0 / (Chromatogram.Header.slirt * CutOfFrequency));
            int Cnt = HalfIndex * 2 + 1;

            double[] Win = new double[Cnt];
            double[] inpbuf = new double[Cnt];
            

            int i;

            float[] outbuf = new float[Chromatogram.Data.Length];

            HalfIndex = HalfIndex / 2;
            for (i = 0; i < Cnt; i++)
                Win[i] = (Math.Cos(i * 2.0 * Math.PI / (HalfIndex * 2) + Math.PI) + 1.0) * 0.5;


            for (i = 0; i < Math.Min(HalfIndex * 2, Chromatogram.Data.Length); i++)
                inpbuf[i] = Chromatogram.Data[i];

            
            for (i = 0; i < Chromatogram.Data.Length; i++)
            {
                Cnt = HalfIndex * 2 + 1;
                double sumw = 0;
                double filt = 0;
                inpbuf[(HalfIndex + i) % Cnt] = Chromatogram.Data[Math.Min(HalfIndex + i, Chromatogram.Data.Length - 1)];

                if (HalfIndex > 1)
                {
                    int m = (int)Math.Max(0, i - HalfIndex);
                    int n = (int)Math.Min(HalfIndex + i + 1, Chromatogram.Data.Length);
                    int k;

                    if (m != n)
                    {
                        k = m - i + HalfIndex;
                        for (int j = m; j <= n-1; j++)
                        {
                            sumw += Win[k];
                            filt = inpbuf[j % Cnt] * Win[k] + filt;

                            ++k;
                        }
                    }
                    // sumw is at least 1, because the centre weight Win[H] = 1 always lies inside
                    // [m, n). Near the edges the truncated window is therefore still averaged over
                    // the weights it actually used.
                    filt /= sumw;
                }
                else
                {
                    // When H is 1 or less, the sample passes through unfiltered.
                    filt = Chromatogram.Data[i];
                }

                outbuf[i] = (float)filt;
            }

            Chromatogram.Data = outbuf;
        }

        /// <summary>
        /// From index Start onward, subtracts the line through the samples at indexes Start and
        /// LiniarFncPoint, evaluated as i * m + n; samples before Start keep their values. Both
        /// arguments are sample indexes, not times, and must lie inside Data.
        /// </summary>
        public static void BaseLineCorrection(Chromatogram Chromatogram, int Start, int LiniarFncPoint)
        {

            float[] pData = Chromatogram.Data;
            int i;
            float m = 0, n = 0;

            if (!GetLiniarFunction((float)Start, pData[Start], (float)LiniarFncPoint, pData[LiniarFncPoint], 
                                    ref m, ref n))
                throw (new System.Exception("Can not calculation a Liniar Function"));

            for (i = Start; i < pData.Length; i++)
            {
                pData[i] = (float)(pData[i] - (i * m + n));

                // vmax and vmin are not reset first, so they can only widen from their previous
                // values before the final scaling.
                Chromatogram.Header.vmax = Math.Max(Chromatogram.Header.vmax, pData[i]);
                Chromatogram.Header.vmin = Math.Min(Chromatogram.Header.vmin, Chromatogram.Data[i]);
            }

            Chromatogram.Header.vmax = (float)(Chromatogram.Header.vmax * 1.1);
            Chromatogram.Header.vmin = (float)(Chromatogram.Header.vmin * 0.9);

        }

        /// <summary>
        /// Appends Apend's samples after Base's and adds up the sample counts and runtimes; it
        /// throws if the two slirt values differ. Base takes the higher vmax and the lower vmin of
        /// the two headers.
        /// </summary>
        public static void ApendChromatogram(Chromatogram Base, Chromatogram Apend)
        {
            ChromatogramHeader BaseHeader = Base.Header;
            ChromatogramHeader ApendHeader = Apend.Header;
            if (BaseHeader.slirt != ApendHeader.slirt)
            {
                throw (new System.Exception("unequal slice width"));
            }

            BaseHeader.no += ApendHeader.no;
            Base.Header.vmax = Math.Max(Base.Header.vmax, Apend.Header.vmax);
            BaseHeader.vmin = Math.Min(BaseHeader.vmin, ApendHeader.vmin);
            BaseHeader.runtime = ApendHeader.runtime + BaseHeader.runtime;

            int i;
            float[] BaseData = Base.Data;
            float[] ApendData;
            // NewData is sized from the summed header counts, so each header's no must match its
            // Data length. A larger count leaves trailing zeros, and a smaller one makes the copy
            // run past the end of NewData.
            float[] NewData = new float[(int)BaseHeader.no];
            Base.Data = NewData;
            
            
            for (i = 0; i < BaseData.Length; i++)
                NewData[i] = BaseData[i];

            ApendData = Apend.Data;

            for (i = 0; i < ApendData.Length; i++)
                NewData[BaseData.Length + i] = ApendData[i];
        }

        /// <summary>
        /// Reverses an exponential decay. The mean of the samples between the Start and End times
        /// is taken as the level, and each sample's distance from it is multiplied by exp(i / fl),
        /// which is 2 raised to i over the half-life in samples. With fHalfLife 1 and slirt 1000,
        /// that is 60 samples, so at i = 60 a sample 3 above the mean ends up 6 above it.
        /// </summary>
        public static void DecayConstruction(Chromatogram Chromatogram, float fHalfLife, float Start, float End)
        {
            int i;
            float[] pData;

            double ff = (60000.0 / Chromatogram.Header.slirt * fHalfLife);
            double fl = ff / Math.Log(2);

            float fMean;

            float fhSlirt = (float)Chromatogram.Header.slirt;
            int nIndexa = (int)(Start * 60000 / fhSlirt);
            // Only the end index is clamped to the data; Start must already map to an index inside
            // Data.
            int nIndexb = Math.Min((int)(End * 60000 / fhSlirt), Chromatogram.Data.Length);

            fMean = 0;
            for (i = nIndexa; i < nIndexb; i++)
                fMean += Chromatogram.Data[i];
            // If both times map to the same index, this is 0 / 0 and the mean becomes NaN, which
            // then spreads into every sample. If End maps before Start, nothing is added and the
            // mean is 0.
            fMean /= (nIndexb - nIndexa);

            pData = Chromatogram.Data;
            for (i = 0; i < pData.Length; i++)
            {
                double Data = pData[i] - fMean;
                
                pData = Chromatogram.Data;
                pData[i] = (float) (Math.Exp(i / fl) * Data + fMean);
            }
        }

        // Berechnet sum((Ref[i]-No[i])^2/(Ref[i]^2+No[i]^2).
        private static int minimumForNormalisation;
        /// <summary>
        /// Scores how well Spectrum matches Reference on a scale from 1 (equal) down to -1.
        /// Spectrum is first scaled in place so that it matches Reference at the normalisation
        /// index, or so that its rise from the minimum index to that index matches. The score is 1
        /// minus the mean of (S - R)² / (R² + S²), which lies between 0 and 2. The caller's array
        /// keeps the scaling, and -1 also comes back when the lengths differ or no valid index
        /// exists.
        /// </summary>
        public static float CompareSpectra(float[] Reference, float[] Spectrum, int nNormalisationIndex)
        {
            int nLoop;

            int SizeReference = Reference.Length;
            float[] refMean;
            float fAktuell, fMean;
            double fTemp;
            double fQuot;
            int nCnt;
            double fQuotient;
            refMean = new float[SizeReference];
     

            // Smooth
            SmoothSpectrumforComparison(Reference, refMean, 19);

            int nNormIndexReference;
            int nNormIndexSpectrum;

            nNormIndexReference =  GetNormIndex(Reference);

            
            // The static field is set by the GetNormIndex call just above, so that call must run
            // first for this Reference.
            int nMinimumIndex = minimumForNormalisation;

            // An out-of-range nNormalisationIndex falls back to the reference's own normalisation
            // index.
            if(nNormalisationIndex < 0 || nNormalisationIndex >= Spectrum.Length)
                nNormIndexSpectrum = nNormIndexReference;
            else
                nNormIndexSpectrum = nNormalisationIndex;

            int SizeSpectrum;
            SizeSpectrum = Spectrum.Length;
            if (Reference.Length != SizeSpectrum
                || nNormIndexSpectrum < 0
                || nNormIndexSpectrum >= SizeSpectrum) return -1;


            // Normalisierung
			if (nMinimumIndex <= -1)
			{
				// Without a minimum index, the factor is Reference / Spectrum at the normalisation
				// index, so 50 / 25 = 2 doubles Spectrum. A spectrum value of zero or less leaves
				// the factor at 1.
				if (Spectrum[nNormIndexSpectrum] > 0)
					fAktuell = (float)(Reference[nNormIndexSpectrum] / Spectrum[nNormIndexSpectrum]);
				else
					fAktuell =  1;
			}
			else
            {
                // With a minimum index, the factor matches the rise from the minimum to the
                // normalisation index instead, so a constant offset in Spectrum does not change
                // the factor.
                double fTpTx = Spectrum[nNormIndexSpectrum] - Spectrum[nMinimumIndex];
				if (fTpTx > 0)
					fAktuell = (float)((Reference[nNormIndexSpectrum] - Reference[nMinimumIndex]) / fTpTx);
				else
					fAktuell =  1;
			}

            fQuot = 0;
            nCnt = 0;

            // Only points where Reference is above this threshold are scored: the reference value
            // at the minimum index, or 0 when there is none.
            if (nMinimumIndex <= -1)
                fMean = 0;
            else
                fMean = Reference[nMinimumIndex];

            for (nLoop = 0; nLoop < Spectrum.Length; nLoop++)
            {
                Spectrum[nLoop] = (float)(Spectrum[nLoop] * fAktuell);
                if (Reference[nLoop] > fMean)
                {
                    ++nCnt;
                    fTemp = (Math.Pow(Reference[nLoop], 2) + Math.Pow(Spectrum[nLoop], 2));
                    if (fTemp > 0)
                        fQuotient = (Math.Pow((Spectrum[nLoop] - Reference[nLoop]), 2) / fTemp);
                    else
                        fQuotient = 0;


                    refMean[nLoop] = (float)fQuotient;

                    fTemp = (Math.Pow(Reference[nLoop], 2) + Math.Pow(Spectrum[nLoop], 2));
                    if (fTemp > 0)
                        fQuotient = (Math.Pow((Spectrum[nLoop] - Reference[nLoop]), 2) / fTemp);
                    else
                        fQuotient = 0;
                    
                    fQuot = fQuotient + fQuot;
                }
            }

                // If no point passed the threshold, nCnt is 0 and the result is NaN.
                fTemp = fQuot / nCnt;


            return (float)(1.0 - fTemp);
        }

        /// <summary>
        /// Writes into meanRef a moving average of nMean points starting nMean / 2 before each
        /// index (19 points cover index - 9 to index + 9), counting only indexes that exist. Index
        /// 0 never enters a window, because the check needs i &gt; 0. Returns 1 without writing
        /// anything if the lengths differ, otherwise 0. With nMean of 0 or less, the values are
        /// copied.
        /// </summary>
        public static int SmoothSpectrumforComparison(float[] Reference, float[] meanRef, int nMean)
        {
            int nLoop, i, nLoop1, nCnt;
            float fMean;
            int SizeReference = Reference.Length;
            if (meanRef.Length != SizeReference) return 1;
            for (nLoop = 0; nLoop < SizeReference; nLoop++)
            {
                fMean = 0;
                nCnt = 0;
                if (nMean > 0)
                {
                    for (i = nLoop - nMean / 2, nLoop1 = nMean; nLoop1 > 0; i++, nLoop1--)
                    {
                        if (i > 0 && i < SizeReference)
                        {
                            fMean = (float)(fMean + Reference[i]);
                            nCnt++;
                        }
                    }
                    // When no point of the window exists, as at index 0 with nMean 1, the raw
                    // value is kept.
                    if (nCnt > 0)
                    {
                        meanRef[nLoop] = (float)(fMean / nCnt);
                        continue;
                    }
                }
                meanRef[nLoop] = Reference[nLoop];
            }
            return 0;
        }

        /// <summary>
        /// Picks a normalisation index by scanning the 19-point smoothed copy for extrema. A
        /// minimum (or maximum) is no higher (or lower) than both neighbours and strictly below (or
        /// above) the points 10 away on each side. Returns the maximum with the largest raw value
        /// after the first minimum, failing that the largest such maximum overall, otherwise -9999.
        /// Returns -99 if smoothing fails.
        /// </summary>
        public static int GetNormIndex(float[] Reference)
        {
            int SizeReference = Reference.Length;

            int error;
            int nLoopDrift;
            float[] ref_drift;

            ref_drift = new float[SizeReference];
            error = SmoothSpectrumforComparison(Reference, ref_drift, 19);
            
            if (error > 0) return -99;

            nLoopDrift = -1;

            int startIndexmax = -9999,
                startIndexmin =  -9999,
                endeIndexmax = -9999,
                startIndex =  -9999;
            float endData = -9999,
                  startData = 99999,
                  mData = -9999;

            for (int nLoop = 0; nLoop < SizeReference; nLoop++)
            {
                                
                if (Reference[nLoop] > 0 && startIndex < 0)
                    startIndex = nLoop;


				// Only indexes 11 to Length - 11 are tested, so the comparisons 10 points away
				// stay inside the array; with fewer than 22 samples nothing is tested and -9999 is
				// returned.
				if (nLoop > 10 && nLoop < SizeReference - 10 && nLoop > 1 && nLoop < SizeReference - 1)
				{
					// nLoopl is the left neighbour nLoop - 1; nLoop + 1 - 11 and nLoop + 1 + 9 are
					// the points 10 to the left and 10 to the right.
					int nLoopl = nLoop + 1 - 2;
                    if (ref_drift[nLoop] <= ref_drift[nLoopl]
                        && ref_drift[nLoop] <= ref_drift[nLoop + 1]
						&& ref_drift[nLoop] < ref_drift[nLoop + 1 - 11]
						&& ref_drift[nLoop] < ref_drift[nLoop + 1 + 9]
						&& nLoopDrift == -1)
						nLoopDrift = nLoop;

                    if (ref_drift[nLoop] >= ref_drift[nLoopl]
                        && ref_drift[nLoop] >= ref_drift[nLoop + 1]
                        && ref_drift[nLoop] > ref_drift[nLoop + 1 - 11]
						&& ref_drift[nLoop] > ref_drift[nLoop + 1 + 9]
						&& Reference[nLoop] > mData)
					{
						mData = Reference[nLoop];
						endeIndexmax = nLoop;
					}

					// Only extrema after the first minimum feed startIndexmax and startIndexmin.
					if (nLoopDrift > -1 && nLoop > nLoopDrift)
					{
                        if (ref_drift[nLoop] >= ref_drift[nLoopl]
                            && ref_drift[nLoop] >= ref_drift[nLoop + 1]
							&& ref_drift[nLoop] > ref_drift[nLoop + 1 - 11]
							&& ref_drift[nLoop] > ref_drift[nLoop + 1 + 9]
							&& Reference[nLoop] > endData)
						{
							endData = Reference[nLoop];
							startIndexmax = nLoop;
						}

                        if (ref_drift[nLoop] <= ref_drift[nLoopl]
                            && ref_drift[nLoop] <= ref_drift[nLoop + 1]
							&& ref_drift[nLoop] < ref_drift[nLoop + 1 - 11]
							&& ref_drift[nLoop] < ref_drift[nLoop + 1 + 9]
							&& Reference[nLoop] < startData)
						{
							startData = Reference[nLoop];
							startIndexmin = nLoop;
						}

					}
				}
            }

            // startIndexmin is set only after a minimum has been found, so without one the field
            // ends at -9999; CompareSpectra treats any value of -1 or below as no minimum.
            minimumForNormalisation = -999;
            if (nLoopDrift > -1) minimumForNormalisation = nLoopDrift;
            else minimumForNormalisation = startIndexmin;

            return startIndexmax >=0 ? startIndexmax : endeIndexmax;
        }

    }
}
