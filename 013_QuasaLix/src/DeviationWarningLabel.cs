/*
 * A report label whose text states whether any result entry of one chromatogram channel has a
 * deviation result other than ResultEntry.DEVIATION_OK. LoadData takes the per-channel result
 * array and fills a missing channel slot through LoadChannelResult. It then scans that list and
 * puts either the invalid or the valid text into Text. Printable combines that outcome with the
 * two display switches. The texts start as resource strings and, like the switches, are edited
 * through the DeviationWarningLabelControl that the designer hook creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing.Drawing2D;

using System.Windows.Forms;

using SolbeVo.Chromatogramm;
using SolbeVo.Peak;
using SolbeVo.PeakDataControl;

using DADView;
using ZedGraph;

namespace QuasaLix
{
    /// #D DeviationWarningLabel
    /// if the resutls shows an non fixed deviation, 
    /// this warning will be printed.
    /// 
    public class DeviationWarningLabel : ReportLabel
    {
        #region Meber

        /// <summary>
        /// LoadData copies one of these texts into Text, so changing a text afterwards shows only
        /// after the next LoadData.
        /// </summary>
        private string _DeviationTextOK;
        private string _DeviationTextInvalid;

        /// <summary>
        /// Switches read by Printable: one for the outcome with no deviation, one for the outcome
        /// with a deviation.
        /// </summary>
        private bool _bDsiplayValid;
        private bool _bDsiplayInvalid;

        /// <summary>
        /// _bLoaded is set only when a result list was found; _bDeviationAvailable is set when at
        /// least one entry is not DEVIATION_OK.
        /// </summary>
        private bool _bLoaded;
        private bool _bDeviationAvailable;

        string _Filename;
        List<ResultEntry>[] _Results;
        int _nChannel;
        #endregion
        #region Constructor
        public DeviationWarningLabel()
        {
            this.Text = "";
            _DeviationTextOK = GetResourceString("ValidDeviation");
            _DeviationTextInvalid = GetResourceString("InvalidDeviation");

            _bDsiplayValid = true;
            _bDsiplayInvalid = true;

            _bLoaded = false;
            _bDeviationAvailable = false;
        }
        #endregion
        #region Designer and Editor
        protected override void MoreDisignerLoadings()
        {
            ReportControl = new DeviationWarningLabelControl(this);
        }
        #endregion
        #region Data Load and Save
        /// #M LoadData
        /// <param name="FileName">Filename of the chrfile</param>
        /// <param name="Results">the result list from chromatogramitem</param>
        /// <param name="nChannel">The channel to check after deviation</param>
        public void LoadData(string FileName, ref List<ResultEntry>[] Results, int nChannel)
        {
            List<ResultEntry> lResults = null;
            // Both flags and Text are reset first, so each early return below leaves the label
            // empty and not printable.
            _bLoaded = false;
            _bDeviationAvailable = false;
            this.Text = "";

            _Filename = FileName;
            _Results = Results;
            _nChannel = nChannel;

            // nChannel is one-based, so channel 1 maps to Results[0]. A channel of 0 or less, a
            // null array, or a channel past the array end leaves lResults null.
            if (nChannel < 1)
                return;

            if (Results == null)
                return;

            if (nChannel - 1 < Results.Length)
            {
                // The loaded list is written into the caller's array slot, so later calls for the
                // same channel reuse it. A failed load stores null there, and the next call tries
                // the file again.
                if (Results[nChannel - 1] == null)
                {
                    //Tryo to load results
                    lResults = Results[nChannel - 1] = LoadChannelResult(_Filename, nChannel);
                }
                else
                    lResults = Results[nChannel - 1];
            }

            if (lResults != null)
            {
                //Check for deviation
                for (int i = 0; i < lResults.Count; i++)
                {
                    // The scan stops at the first entry that is not DEVIATION_OK. An empty list
                    // counts as no deviation and shows the valid text.
                    if (lResults[i].DeviationResult != ResultEntry.DEVIATION_OK)
                    {
                        _bDeviationAvailable = true;
                        break;
                    }
                }

                if (_bDeviationAvailable)
                    Text = _DeviationTextInvalid;
                else
                    Text = _DeviationTextOK;
                _bLoaded = true;
            }
        }
        #endregion
        #region Overrides
        public override bool Printable
        {
            // True only after a successful load, and only if the switch matching the outcome is
            // on. Example: with a deviation found and DsiplayInvalid false, the result is false
            // even though Text holds the invalid text.
            get { return (_bDeviationAvailable && _bDsiplayInvalid || !_bDeviationAvailable && _bDsiplayValid) && _bLoaded; }
        }
        #endregion
        #region Internal Functions
        /// #M LoadChannelResult - Loads the result from the file
        public List<ResultEntry> LoadChannelResult(string Filename, int nChannel)
        {
            // Any exception, and any nonzero return code from LoadResults, ends in a null result
            // instead of a partial list.
            try
            {
                List<ResultEntry> Results = new List<ResultEntry>();
                PeakDataContainer c = new PeakDataContainer(Filename, null);
                if (c.LoadResults(ref Results, nChannel) != 0)
                    throw new Exception();

                return Results;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Properties

        /// #P DeviationTextOK - The text after the test
        /// #P DeviationTextInvalid - The test after the test
        public string DeviationTextOK
        {
            get { return _DeviationTextOK; }
            set { _DeviationTextOK = value; }
        }

        public string DeviationTextInvalid
        {
            get { return _DeviationTextInvalid; }
            set { _DeviationTextInvalid = value; }
        }

        public bool DsiplayValid
        {
            get { return _bDsiplayValid; }
            set { _bDsiplayValid = value; }
        }

        public bool DsiplayInvalid
        {
            get { return _bDsiplayInvalid; }
            set { _bDsiplayInvalid = value; }
        }
        #endregion
    }
}
