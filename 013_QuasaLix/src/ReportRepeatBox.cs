/*
 * Repeats a box's child reports once per data source when printing, either once per file name or
 * once per listed channel of one file. LoadFiles or LoadChannels must run first; each builds a
 * list of DataStore entries holding fresh clones of the current children. OnPrintBegin loads
 * values into the clones, saves the original children and size, puts the clones in their place and
 * stacks them down the page. OnPrintEnded puts the saved children and size back, so between the
 * two calls the child list holds clones.
 */
namespace QuasaLix
{
    public class ReportRepeatBox : ReportBox
    {
        public enum DisplayTyp { Files, Channels };

        /// <summary>
        /// One entry per repetition, in file or channel order, each with one clone per original
        /// child.
        /// </summary>
        private System.Collections.Generic.List<DataStore> _DataAffiliation;
        /// <summary>
        /// Originals kept during printing; null means LoadData has not run, so OnPrintEnded changes
        /// nothing.
        /// </summary>
        private System.Collections.Generic.List<BaseReport> _SubReportSave;
        System.Drawing.SizeF _SavedSize;

        private DisplayTyp _DisplayTyp;

        private System.Collections.Generic.List<int> _ChannelList;
        public ReportRepeatBox()
        {
            _SubReports.Clear();
            _CaptionPosition = CaptionStyle.NoText;

            _bIsSplitable = true;
            _SubReportSave = null;
            _ChannelList = new System.Collections.Generic.List<int>(4);
            _DisplayTyp = DisplayTyp.Files;
            _SavedSize = System.Drawing.SizeF.Empty;
        }

        [System.Xml.Serialization.XmlArrayItem("Channel")]
        [System.Xml.Serialization.XmlArray("ChannelData")]
        public System.Collections.Generic.List<int> Channels
        {
            get { return _ChannelList; }
            set { _ChannelList = value; }
        }

        [System.Xml.Serialization.XmlElement("RepeatTyp")]
        public DisplayTyp RepeatTyp
        {
            get { return _DisplayTyp; }
            set { _DisplayTyp = value; }
        }

        /// <summary>
        /// Installs the repeat box control and turns resize events on, then lets every child load
        /// its controls. Each child must be a SelectableReport, or the foreach cast throws.
        /// </summary>
        protected override void MoreDisignerLoadings()
        {
            ReportControl = new ReportRepeatBoxControl(this);
            _bEnableResizeEvents = true;
            foreach (SelectableReport br in _SubReports)
            {
                br.LoadControls();
            }
        }

        /// <summary>
        /// Replaces any earlier repetitions with one DataStore per file name, in list order. The
        /// child list must not change before printing, because GetYLocationForItem counts on each
        /// store holding exactly one clone per child.
        /// </summary>
        public void LoadFiles(System.Collections.Generic.List<string> FileNames)
        {

            _DataAffiliation = new System.Collections.Generic.List<DataStore>(FileNames.Count);
            foreach (string sc in FileNames)
            {
                _DataAffiliation.Add(new DataStore(sc));
                foreach (BaseReport br in _SubReports)
                {
                    _DataAffiliation[_DataAffiliation.Count - 1].AddCloneItem(br);
                }
            }
        }

        /// <summary>
        /// A null file name leaves the earlier repetitions as they were. Otherwise each channel in
        /// Channels gets its own DataStore on the same file, and an empty list yields none.
        /// </summary>
        public void LoadChannels(string FileName)
        {
            if (FileName == null)
            {
                return;
            }
            _DataAffiliation = new System.Collections.Generic.List<DataStore>(_ChannelList.Count);
            foreach (int i in _ChannelList)
            {
                _DataAffiliation.Add(new DataStore(FileName, i));
                foreach (BaseReport br in _SubReports)
                {
                    _DataAffiliation[_DataAffiliation.Count - 1].AddCloneItem(br);
                }
            }
        }

        /// <summary>
        /// The first pass fills each store's clones from its file through a temporary ReportPage;
        /// the second swaps the clones in and positions them.
        /// </summary>
        private void LoadData()
        {
            if (_DataAffiliation == null)
            {
                return;
            }

            ReportPage rp;
            foreach (DataStore ds in _DataAffiliation)
            {
                // A failure while loading one store is ignored, so the remaining stores still
                // load.
                try
                {
                    rp = new ReportPage();
                    foreach (BaseReport br in ds._ClonedBaseReports)
                    {
                        rp.ReportBodyItems.Add(br);
                    }

                    rp.LoadValues(ds._FileName);
                }
                catch (System.Exception)
                {
                }
            }

            // Saved before the swap so OnPrintEnded can restore them and GetYLocationForItem can
            // measure the original gaps.
            _SubReportSave = _SubReports;
            _SavedSize = new System.Drawing.SizeF(_Size.Width, _Size.Height);

            _SubReports = new System.Collections.Generic.List<BaseReport>();
            foreach (DataStore ds in _DataAffiliation)
            {
                foreach (BaseReport br in ds._ClonedBaseReports)
                {
                    SubReports.Add(br);
                }
            }
            _bPrintAllways = true;

            // Items are placed in the order they were added to _SubReports, because each position
            // is measured from the clone placed just before it.
            for (int FileCount = 0; FileCount < _DataAffiliation.Count; FileCount++)
            {
                for (int ItemCount = 0; ItemCount < _DataAffiliation[FileCount]._ClonedBaseReports.Count; ItemCount++)
                {
                    _DataAffiliation[FileCount]._ClonedBaseReports[ItemCount].Location = new System.Drawing.PointF(_DataAffiliation[FileCount]._ClonedBaseReports[ItemCount].Location.X, GetYLocationForItem(FileCount, ItemCount));
                    if (ItemCount == 0)
                    {
                        // Only the first clone of a set gets a top margin: the distance of the
                        // first original child below the box top.
                        _DataAffiliation[FileCount]._ClonedBaseReports[ItemCount].TopReportMargin = _SubReportSave[0].Location.Y - Location.Y;
                    }
                }
            }
        }

        /// <summary>
        /// Y position for item nItemCount of set nFileCount. The first item of the first set keeps
        /// its original offset from the box top. The first item of any later set is placed after
        /// the last item of the previous set, with the same space that the last original item left
        /// to the box bottom. Any other item keeps the original space below the previous item.
        /// </summary>
        private float GetYLocationForItem(int nFileCount, int nItemCount)
        {
            int ArrayPosition;
            float GaplessHeight = 0;
            float Result = 0;

            try
            {
                if (nItemCount == 0 & nFileCount == 0)
                {
                    GaplessHeight = _SubReportSave[0].Location.Y - _Location.Y;
                }
                else if (nItemCount == 0)
                {
                    GaplessHeight = _Location.Y + _Size.Height - (_SubReportSave[_SubReportSave.Count - 1].Location.Y + _SubReportSave[_SubReportSave.Count - 1].Size.Height);
                }
                else
                {
                    GaplessHeight = _SubReportSave[nItemCount].Location.Y - (_SubReportSave[nItemCount - 1].Location.Y + _SubReportSave[nItemCount - 1].Size.Height);
                }

                // Index of the previous clone in the flat _SubReports list, which assumes every
                // set has as many clones as there are originals. Example: box at Y 10 with height
                // 100, originals at Y 15 (height 20) and Y 40 (height 30). Set 0 item 0: index -1,
                // so 10 + 5 = 15. Item 1: 15 + 20 + 5 = 40. Set 1 item 0: 40 + 30 + bottom gap 40
                // = 110. Item 1: 110 + 20 + 5 = 135.
                ArrayPosition = (nFileCount * _SubReportSave.Count) + nItemCount - 1;
                if (ArrayPosition < 0)
                {
                    Result = _Location.Y + GaplessHeight;
                    return Result;
                }
                Result = _SubReports[ArrayPosition].Location.Y +
                                    _SubReports[ArrayPosition].Size.Height + GaplessHeight;
            }
            catch (System.Exception)
            {
                // A failed lookup returns the bare gap rather than a page position.
                return GaplessHeight;
            }
            return Result;
        }

        class DataStore
        {
            public string _FileName;
            int _nChannel;
            public System.Collections.Generic.List<BaseReport> _ClonedBaseReports;
            public DataStore(string FileName)
            {
                _FileName = FileName;
                _nChannel = -1;
                _ClonedBaseReports = new System.Collections.Generic.List<BaseReport>();

            }
            public DataStore(string FileName, int channel)
            {
                _FileName = FileName;
                _nChannel = channel;
                _ClonedBaseReports = new System.Collections.Generic.List<BaseReport>();
            }
            public void AddCloneItem(BaseReport br)
            {
                BaseReport ClonedSubReport = (BaseReport)br.Clone();
                _ClonedBaseReports.Add(ClonedSubReport);
                // Only a channel above 0 retargets the clone, so a listed channel 0 keeps each
                // clone's own channel settings.
                if (_nChannel > 0)
                {
                    UpdateChannels(ClonedSubReport, _nChannel);
                }
            }

            /// <summary>
            /// Walks the clone tree: boxes are docked on the channel, chromatograms get a new list
            /// holding only that channel, and the children of every report are updated the same
            /// way.
            /// </summary>
            private void UpdateChannels(BaseReport br, int nChannel)
            {

                if (br is QuasaLix.ReportBox)
                {
                    (br as QuasaLix.ReportBox).DockedOnChannel = nChannel;
                }
                else if (br is QuasaLix.ReportChromatogram)
                {
                    (br as QuasaLix.ReportChromatogram).Channels = new System.Collections.Generic.List<int>();
                    (br as QuasaLix.ReportChromatogram).Channels.Add(nChannel);
                }
                foreach (BaseReport BR in br.SubReports)
                {
                    UpdateChannels(BR, nChannel);
                }
            }
        }

        public override void OnPrintBegin()
        {
            LoadData();
        }

        /// <summary>
        /// Base work runs first. Then, if LoadData ran, the size and the designed children saved at
        /// print start are put back.
        /// </summary>
        public override void OnPrintEnded()
        {
            base.OnPrintEnded();
            if (_SubReportSave != null)
            {
                _Size = new System.Drawing.SizeF(_SavedSize.Width, _SavedSize.Height);
                _SubReports = _SubReportSave;
            }
        }

        public override bool Printable
        {
            get
            {
                return true;
            }
        }
    }
}
