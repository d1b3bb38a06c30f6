/*
 * Holds a chromatogram as a header plus a float array of data points. It also copies .NET strings
 * into raw 16-bit character buffers through a temporary unmanaged copy.
 */
using System;
using System.Windows;

using System.Runtime.InteropServices;
using SolbeVo.Method;
using SolbeVo.PeakDataControl;

namespace SolbeVo.Chromatogramm
    {
    /// <summary>
    /// Chromatogram
    /// </summary>
    public class Chromatogram
        {
        /// <summary>
        /// Header
        /// </summary>
        public ChromatogramHeader Header;
        /// <summary>
        /// Data
        /// </summary>
        public float[] Data;
        }
    /// <summary>
    /// ChromContainerControl
    /// </summary>
    public partial class ChromContainerControl
        {
        unsafe public static void StringToWBuff(string s, char* pBuffToWrite, int nSize)
            {
            // The string is marshalled to unmanaged UTF-16 memory and read from there; that memory
            // is freed at the end in every case that returns normally.
            IntPtr hglobal = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(s);
            char* p2 = (char*)hglobal.ToPointer();
            int j;

            if(s.Length > 0)
                {
                // Copies at most nSize characters and stops after the last character of s. For
                // example, "abc" with nSize 10 writes 3 characters and leaves the rest of the
                // buffer, including any terminator, untouched; an empty string writes nothing.
                for(j=0; j<nSize; j++)
                    {
                    pBuffToWrite[j] = p2[j];
                    if(j + 1 >= s.Length)
                        {
                        break;
                        }
                    }
                }
            System.Runtime.InteropServices.Marshal.FreeHGlobal(hglobal);
            }
            
        }
    }
