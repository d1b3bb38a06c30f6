/*
 * Runs peak integration or re-integration on one channel of a data file, saves the resulting peak
 * and result lists, and returns a numeric status. The constructor copies the file name into
 * unmanaged memory held in pFileName, and Dispose passes that block to Module1.gt once and clears
 * the field. Each integration call builds a new PeakDetection from the given defaults and file
 * name. Afterwards it keeps the method that PeakDetection reports, so GetIntegrationMethod can
 * return it.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Peak;

using System.Runtime.InteropServices;
using SolbeVo.Method;

using SolbeVo.Sequence;
namespace SolbeVo.PeakDataControl
{
    public unsafe partial class PeakDataContainer : IDisposable
    {
        private string Filename;
        private String InstrumentName;
        char* pFileName;
        private SolbeVo.Method.MethodContainer _UpdatedMethod;
        public PeakDataContainer(string Filename,  string InstrumentName)
        {
            this.Filename = Filename;
            // StringToHGlobalUni allocates a null-terminated UTF-16 copy that stays valid until it
            // is released explicitly.
            IntPtr ptr2 = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(Filename);
            this.pFileName = (char*)(void*)ptr2;
            this.InstrumentName = InstrumentName;
            // Stays null until an integration gets past its first step, so GetIntegrationMethod
            // returns null before then.
            _UpdatedMethod = null;
        }

        private void ReleaseFileName()
        {
            // Copying to a local and nulling the field before the call keeps a second call from
            // passing the same block again.
            char* fileName = pFileName;
            if (fileName != null)
            {
                pFileName = null;
                Module1.gt(fileName);
            }
        }

       public uint DoIntegration(PeakIntegrationDefaults ConfigDefaults,String Username, int Channel)
       {
           try
           {
               PeakDetection peak = new PeakDetection(ConfigDefaults, Filename);
               List<PeakArrayEntry> peakarray = new List<PeakArrayEntry>();
               List<ResultEntry> resultarray = new List<ResultEntry>();
               uint ret = 0;
               // A return of 0 means detection succeeded; any other value yields status 2, and
               // nothing is saved or stored.
               if (peak.Peak(Channel, ref peakarray, InstrumentName) == 0)
               {
                   peak.BaselineCorrection(ref peakarray, ref resultarray);
                   peak.Calcul(ref resultarray, 1, false, InstrumentName, Channel, null);

                   if (SavePeakArray(peakarray, Channel, Username) != 0)
                   {
                       ret = 4;
                   }

                   // Both saves run even if the first fails. Because this check comes second, a
                   // double failure reports 3, not 4.
                   if (SaveResult(resultarray, Channel, Username) != 0)
                   {
                       ret = 3;
                   }

                   this._UpdatedMethod = peak.GetIntegrationMethod();
               }
               else
               {
                   ret = 2;
               }
               peakarray.Clear();
               resultarray.Clear();
               return ret;
           }
           catch (Exception e)
           {
              
               // The original exception is dropped, so callers see only this generic message.
               throw (new Exception("DoIntegration failed"));
           }
       }

       public uint DoReIntegration(PeakIntegrationDefaults ConfigDefaults, String Username, int Channel)
       {
           try
           {
               PeakDetection peak = new PeakDetection(ConfigDefaults, Filename);
               List<PeakArrayEntry> peakarray = new List<PeakArrayEntry>();
               List<ResultEntry> resultarray = new List<ResultEntry>();
               uint ret = 0;

               // Starts from the previously saved peak list instead of detecting peaks again.
               if (LoadPeakArray(ref peakarray, Channel) == 0)
               {
                   if (peak.ReBaselineCorrection(ref peakarray, ref resultarray, Channel) == 0)
                   {
                       peak.Calcul(ref resultarray, 1, false, InstrumentName, Channel, null);

                       if (SavePeakArray(peakarray, Channel, Username) != 0)
                       {
                           ret = 4;
                       }

                       if (SaveResult(resultarray, Channel, Username) != 0)
                       {
                           ret = 3;
                       }
                   }
                   else
                   {
                       // Status 6 marks a failed re-baseline, yet the method is still captured
                       // below.
                       ret = 6;
                   }

                   this._UpdatedMethod = peak.GetIntegrationMethod();
               }
               else
               {
                   ret = 2;
               }
               return ret;
           }
           catch (Exception e)
           {
               throw (new Exception("DoReIntegration failed"));
           }
       }
       public MethodContainer GetIntegrationMethod()
        {
            return this._UpdatedMethod;
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The unmanaged name is released only when called with true, which here happens only
            // through Dispose().
            if (disposing)
            {
                char* fileName = pFileName;
                if (fileName != null)
                {
                    pFileName = null;
                    Module1.gt(fileName);
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
