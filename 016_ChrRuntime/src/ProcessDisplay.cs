using System;
using System.Windows.Forms;
using System.Drawing;

namespace ChrRuntime
{
    /// <summary>
    /// Anzeige der interpretierten Methode
    /// Damit kann der aktuelle Ablauf zur Laufzeit überwacht werden
    /// </summary>
    public partial class ProcessDisplay : Form
    {
        /// <summary>
        /// Identifies a list row by sequence number, vial counter and injection counter.
        /// GetLineIndex matches a row only when all three agree.
        /// </summary>
        private class ListTag
        {
            public int nSequenceNo;
            public int nInjectionVial;
            public int nInjectionPerVial;

            public ListTag(int nSequenceNo, int nInjectionVial, int nInjectionPerVial)
            {
                this.nSequenceNo = nSequenceNo;
                this.nInjectionVial = nInjectionVial;
                this.nInjectionPerVial = nInjectionPerVial;
            }
        }

        private enum LineColorType
        {
            Normal = 0,
            Analysis = 1,
            Finished = 2,
        }

        private LorsaRia.LCProcControl _TimeTableDisplay;
        private MethodProcess _MethodProcess;
        private SolbeVo.Sequence.Sequence _CurrentSequence;
        private ToolStripMenuItem _WindowMenuEntry;
        private ToolStripMenuItem _Menu;
        private Rectangle _ShowLastBounds;
        private bool _bIsSettingWindowPosition;

        private System.ComponentModel.IContainer components;
        private TabControl MainTab;
        private TabPage TimeTablePage;
        private TabPage SequencePage;
        private ListView ProcessView;
        private ColumnHeader VialInjectionColumn;
        private ColumnHeader InjectionPerVialColumn;
        private ColumnHeader SampleIDColumn;
        private ColumnHeader StatusColumn;
        private ColumnHeader FileNameColumn;
        private ContextMenuStrip ProgressMenu;
        private ToolStripMenuItem BrowseFolderTSMenuItem;
        private ToolStripMenuItem OpenFileTSMenuItem;
        
        /// <summary>
        /// Anzeige erzeugen
        /// </summary>
        /// <param name="cfg"></param>
        public ProcessDisplay(RALRONEX.ConfigFileReader cfg)
            : base()
        {
            InitializeComponent();
            _MethodProcess = null;
            _Menu = null;
            _CurrentSequence = null;
            // Empty bounds mean the window has not been placed yet.
            _ShowLastBounds = Rectangle.Empty;
            _bIsSettingWindowPosition = false;

            _TimeTableDisplay = new LorsaRia.LCProcControl(cfg);
            _TimeTableDisplay.Dock = DockStyle.Fill;
            _TimeTableDisplay.SetRuntimeView(); //für Runtime: Kein Editieren der Zeitebene, immer light-Ansicht

            TimeTablePage.Controls.Add(_TimeTableDisplay);

            Text = ResourceControl.GetString("ProcessFormCaption");
        }

        /// <summary>
        /// Anzeigen des Fensters einschließlich der Anzeige für den Titel in den Unterfenstern und Anzeige in der Form ganz unten im Desktop
        /// </summary>
        /// <param name="f"></param>
        /// <param name="MainMenu"></param>
        public void ViewForm(Form f, ToolStripMenuItem MainMenu)
        {
            // The form becomes an MDI child and starts hidden. The menu entry added below starts
            // unchecked to match.
            MdiParent = f;
            Hide();

            //Menü-Markierung einfügen
            _Menu = MainMenu;
            _WindowMenuEntry = new ToolStripMenuItem(Text);
            _WindowMenuEntry.Click += new EventHandler(OnMenuItemClicked);
            _WindowMenuEntry.Checked = false;
            _WindowMenuEntry.CheckOnClick = false;
            // The entry is owned by MainMenu and is removed again in ReleaseToolStripItem.
            MainMenu.DropDownItems.Add(_WindowMenuEntry);
        }

        /// <summary>
        /// Wenn der Menüeintrag im Menü Anzeige für die Hand-Modul-Bedienung angeklickt wird, soll das Fenster an den letzten Ort (zuletzt angehakt) gebracgt werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMenuItemClicked(object sender, EventArgs e)
        {
            if (_WindowMenuEntry != null)
            {
                // Rectangle.Empty means no bounds have been recorded yet. In that case the window
                // keeps its current placement.
                if (_ShowLastBounds != Rectangle.Empty)
                {
                    // Location and Size are set one after the other, and each raises
                    // LocationChanged or Resize. Without this flag the first assignment would
                    // record the new location together with the old size in _ShowLastBounds.
                    _bIsSettingWindowPosition = true;
                    //wenn das Fenster nicht zum ersten Mal geöffnet wird, wieder an letzten Ort platzieren
                    Location = _ShowLastBounds.Location;
                    Size = _ShowLastBounds.Size;
                    _bIsSettingWindowPosition = false;
                }
                // Toggles the window. Changing Visible raises OnVisibleChanged, which sets Checked
                // to Visible again, so both stay in step.
                _WindowMenuEntry.Checked = !_WindowMenuEntry.Checked;
                Visible = _WindowMenuEntry.Checked;
            }
        }

        /// <summary>
        /// Anwendung kann auch ein Fenster mit der Sicht Prozessanzeige anfordern
        /// </summary>
        public void DisplayForm()
        {
            _bIsSettingWindowPosition = true;

            //wenn das Fenster nicht zum ersten Mal geöffnet wird, wieder an letzten Ort platzieren
            //In ProcessDisplay.DisplayForm() wird das Fenster an die letzte Position gesetzt.
            //Wenn die Anzeige ausgeschaltet wird (ProcessDisplay.Visible = false), merkt sich ProcessDisplay die letzte Fensterposition und Fenstergröße,
            //damit beim nächsten Anzeigen diese Fensterposition und Fenstergröße (ShowLastBounds) verwendet werden kann.
            if (_ShowLastBounds != Rectangle.Empty)
            {
                Location = _ShowLastBounds.Location;
                Size = _ShowLastBounds.Size;
            }
            
            _bIsSettingWindowPosition = false;

            // The menu entry is checked first and then the window is shown. OnVisibleChanged keeps
            // the two consistent afterwards.
            Visible = _WindowMenuEntry.Checked = true;
        }

        public Rectangle ShowLastBounds
        {
            get
            {
                return _ShowLastBounds;
            }
            set
            {
                _ShowLastBounds = value;
            }
        }

        /// <summary>
        /// Das MethodProzess-Objekt angeben
        /// </summary>
        public MethodProcess Method
        {
            get
            {
                return _MethodProcess;
            }
            set
            {
                // Detaches from the previous process first, so it can no longer call into this
                // form after the switch.
                DeRegisterEvent();

                _MethodProcess = value;
                _TimeTableDisplay.LCTable = _MethodProcess.GetMethod().LCPrud;

                _MethodProcess.OnProcessingTimeTable += new MethodProcess.ProcessingTimeTable(OnProcessingTimeTable);

                // Brings the timetable view up to the lines already processed instead of waiting
                // for the next event.
                OnProcessingTimeTable(_MethodProcess.ProcessedLines);
            }
        }

        /// <summary>
        /// Sequenz angeben
        /// </summary>
        public SolbeVo.Sequence.Sequence Sequence
        {
            get
            {
                return _CurrentSequence;
            }
            set
            {
                _CurrentSequence = value;
                ProcessView.Items.Clear();
                // The per-vial injection column is shown only for this sequence type and is
                // inserted back at position 1 when missing. Every other type drops it.
                if (_CurrentSequence.Typ == SolbeVo.Sequence.SeqenceTyp.Autosampler)
                {
                    if (!ProcessView.Columns.Contains(InjectionPerVialColumn))
                    {
                        ProcessView.Columns.Insert(1, InjectionPerVialColumn);
                    }
                }
                else
                {
                    ProcessView.Columns.Remove(InjectionPerVialColumn);
                    VialInjectionColumn.Text = ResourceControl.GetString("Injection");
                }
                // The list is built from the start of the sequence, then every row gets the normal
                // alternating colour.
                LoadItems(0, 0, 0);
                SetBaseColor(0);
            }
        }

        /// <summary>
        /// Starte einen neuen Analyse-Vorgang
        /// </summary>
        /// <param name="nSequenceNo">Nummer der Sequenz</param>
        /// <param name="nInjectionVial">Zähler der verschiedenen Proben</param>
        /// <param name="nInjectionPerVial">Zähler der Injektionen pro Probe</param>
        public void StartAnalysis(int nSequenceNo, int nInjectionVial, int nInjectionPerVial)
        {
            try
            {
                int nIndex = GetLineIndex(nSequenceNo, nInjectionVial, nInjectionPerVial);
                if ((nIndex >= 0) && (nIndex < ProcessView.Items.Count))
                {
                    ProcessView.Items[nIndex].BackColor = GetLineColor(nIndex, LineColorType.Analysis);
                    // The status text goes into the last subitem. This assumes StopAnalysis has
                    // not yet appended a file name to the row.
                    ProcessView.Items[nIndex].SubItems[ProcessView.Items[nIndex].SubItems.Count - 1].Text = ResourceControl.GetString("StatusAnalysis");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Zeilenindex finden
        /// Kommt die Kombination <paramref name="nSequenceNo"/>, <paramref name="nInjectionVial"/>, <paramref name="nInjectionPerVial"/> nicht vor, wird -1 zurückgegeben
        /// </summary>
        /// <param name="nSequenceNo">Nummer der Sequenz</param>
        /// <param name="nInjectionVial">Zähler der verschiedenen Proben</param>
        /// <param name="nInjectionPerVial">Zähler der Injektionen pro Probe</param>
        /// <returns>-1 oder Listenindex</returns>
        private int GetLineIndex(int nSequenceNo, int nInjectionVial, int nInjectionPerVial)
        {
            int iResult = -1;

            for (int nIndex = 0; nIndex < ProcessView.Items.Count; nIndex++)
            {
                //Datenstruktur
                if (   (ProcessView.Items[nIndex].Tag is ListTag) && 
                       (((ListTag)ProcessView.Items[nIndex].Tag).nSequenceNo == nSequenceNo) && 
                       (((ListTag)ProcessView.Items[nIndex].Tag).nInjectionVial == nInjectionVial) && 
                       (((ListTag)ProcessView.Items[nIndex].Tag).nInjectionPerVial == nInjectionPerVial))
                {
                    // Returns the first matching row, so duplicate combinations resolve to the
                    // earliest one.
                    iResult = nIndex;
                    break;
                }
            }

            return iResult;
        }

        /// <summary>
        /// Stoppe einen Analyse-Vorgang
        /// </summary>
        /// <param name="nSequenceNo">Nummer der Sequenz</param>
        /// <param name="nInjectionVial">Zähler der verschiedenen Proben</param>
        /// <param name="nInjectionPerVial">Zähler der Injektionen pro Probe</param>
        /// <param name="FileName">Datei wurde erfolgreich geschrieben</param>
        public void StopAnalysis(int nSequenceNo, int nInjectionVial, int nInjectionPerVial, string FileName)
        {
            try
            {
                int nIndex = GetLineIndex(nSequenceNo, nInjectionVial, nInjectionPerVial);
                if ((nIndex >= 0) && (nIndex < ProcessView.Items.Count))
                {
                    ProcessView.Items[nIndex].SubItems[ProcessView.Items[nIndex].SubItems.Count - 1].Text = ResourceControl.GetString("StateFinished");
                    // From here on the file name is the row's last subitem. GetSelectedFileName
                    // reads exactly that subitem.
                    ProcessView.Items[nIndex].SubItems.Add(FileName);
                }
                //alle vorherigen Zeilen in den Vordergrund bis zu dieser Zeile
                for(int i = 0; i <= nIndex; i++)
                {
                    ProcessView.Items[i].BackColor = GetLineColor(i, LineColorType.Finished);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sequenz aktualisieren
        /// </summary>
        /// <param name="s">Sequenz</param>
        /// <param name="nSequenceNo">Nummer der Sequenz</param>
        /// <param name="nInjectionVial">Zähler der verschiedenen Proben</param>
        /// <param name="nInjectionPerVial">Zähler der Injektionen pro Probe</param>
        public void UpdateSequence(SolbeVo.Sequence.Sequence s, int nSequenceNo, int nInjectionVial, int nInjectionPerVial)
        {
            _CurrentSequence = s;
            int nIndex = GetLineIndex(nSequenceNo, nInjectionVial, nInjectionPerVial);
            // Rows from the current injection onward are removed before LoadItems runs, while
            // earlier rows keep their status, file name and finished colour. With 10 rows and the
            // current injection at index 4, rows 4 to 9 are removed. An unknown combination sets
            // nIndex to Count, so no row is removed.
            if (nIndex < 0)
            {
                nIndex = ProcessView.Items.Count;
            }
            //falls schon welche im Ergebnis stehen (falls vor der Änderung der Sequenz zur Laufzeit schon welche im Ergebnis standen)
            while (ProcessView.Items.Count - 1 >= nIndex) 
                ProcessView.Items.RemoveAt(ProcessView.Items.Count - 1); //alle löschen
            LoadItems(nSequenceNo, nInjectionVial, nInjectionPerVial);

            // nIndex is never negative here. SetBaseColor restripes only rows from nIndex onward,
            // so rows that are already finished keep their colour.
            if (nIndex >= 0)
            {
                SetBaseColor(nIndex);
            }
        }

        /// <summary>
        /// Adds a row for each injection of the sequence from line nSequenceNo, vial (or manual
        /// injection) nInjectionVial, injection nInjectionPerVial on, that has no row yet.
        /// </summary>
        private void LoadItems(int nSequenceNo, int nInjectionVial, int nInjectionPerVial)
        {
            if (_CurrentSequence == null)
                return;
            for (int s = Math.Max(0, nSequenceNo); s < _CurrentSequence.Sequences.Count; s++)
            {
                SolbeVo.Sequence.AutosamplerSequence AS = _CurrentSequence.Sequences[s] as SolbeVo.Sequence.AutosamplerSequence;
                SolbeVo.Sequence.ManualSequence MS = _CurrentSequence.Sequences[s] as SolbeVo.Sequence.ManualSequence;
                if (AS != null)
                {
                    foreach (SolbeVo.Sequence.AutosamplerVial vial in AS.Vials)
                        for (int j = 0; j < vial.Injections; j++)
                            AddItem(s, vial.VialNo, j, vial.SampleID, nSequenceNo, nInjectionVial, nInjectionPerVial);
                }
                else if (MS != null)
                {
                    for (int k = 0; k < MS.Injections.Count; k++)
                        AddItem(s, MS.Injections[k].InjectionNumber > 0 ? MS.Injections[k].InjectionNumber : k + 1, 0,
                            MS.Injections[k].SampleID, nSequenceNo, nInjectionVial, nInjectionPerVial);
                }
            }
        }

        private void AddItem(int s, int nVial, int nInj, string SampleID, int nFromSeq, int nFromVial, int nFromInj)
        {
            if (s == nFromSeq && (nVial < nFromVial || (nVial == nFromVial && nInj < nFromInj)))
                return;
            if (GetLineIndex(s, nVial, nInj) >= 0)
                return;
            ListViewItem item = new ListViewItem(nVial.ToString());
            if (ProcessView.Columns.Contains(InjectionPerVialColumn))
                item.SubItems.Add((nInj + 1).ToString());
            item.SubItems.Add(SampleID ?? "");
            item.SubItems.Add("");
            item.Tag = new ListTag(s, nVial, nInj);
            ProcessView.Items.Add(item);
        }

        /// <summary>
        /// Grundfarbe für abgearbeitete Sequenz setzen
        /// </summary>
        /// <param name="iFrom"></param>
        private void SetBaseColor(int iFrom)
        {
            for (int i = iFrom; i < ProcessView.Items.Count; i++)
            {
                ProcessView.Items[i].BackColor = GetLineColor(i, LineColorType.Normal);
            }
        }

        /// <summary>
        /// Vordergrundfarben der Seriesanzeige ermitteln (für Zeilen in Liste)
        /// </summary>
        /// <param name="nLineNo">Zeilennummer</param>
        /// <param name="ColorType">Modus Vorder- oder Hintergrund</param>
        /// <returns>DarstellungsFarbe</returns>
        private Color GetLineColor(int nLineNo, LineColorType ColorType)
        {
            switch (ColorType)
            {
                case LineColorType.Normal:
                    // Stripes follow the row index, so they stay regular after rows are removed
                    // and reloaded from that index.
                    return (nLineNo % 2 == 0) ? Color.White : Color.FromArgb(231,239,245);

                case LineColorType.Analysis:
                    return Color.FromArgb(121, 208, 253);

                case LineColorType.Finished:
                    // Finished rows alternate between two shades, following the same even/odd rule
                    // as normal rows.
                    return (nLineNo % 2 == 0) ? Color.FromArgb(253, 191, 191) : Color.FromArgb(249, 154, 154);
            }

            // Reached only for values outside the three enum members.
            return Color.White;
        }

        /// <summary>
        /// Prozess-Zeit-Tabelle bewegt sich weiter
        /// </summary>
        /// <param name="nLineNo"></param>
        private void OnProcessingTimeTable(int nLineNo)
        {
            try
            {
                MethodProcess.ProcessingTimeTable Invoker = new MethodProcess.ProcessingTimeTable(ProcessingTimeTableInvoked);

                // Invoke runs the update on the UI thread and blocks the calling process thread
                // until it finishes. If the window handle does not exist yet or the form is
                // already disposed, Invoke throws, and the catch drops only that one step.
                this.Invoke(Invoker, new object[] { nLineNo });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Invoker-Funktion für MethodProcess.OnProcessingTimeTable
        /// Die Zeitebenen-Ansicht wird weitergeschaltet
        /// </summary>
        /// <param name="nLineNo"></param>
        private void ProcessingTimeTableInvoked(int nLineNo)
        {
            try
            {
                // The table is reassigned on every step, so the view follows whatever LCPrud the
                // method returns at that moment.
                _TimeTableDisplay.LCTable = _MethodProcess.GetMethod().LCPrud;
                _TimeTableDisplay.ProcessToLine(nLineNo);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deregistrieren der Ereignisse
        /// </summary>
        private void DeRegisterEvent()
        {
            try
            {
                if (_MethodProcess != null)
                {
                    // A newly created delegate removes the earlier subscription because delegates
                    // compare equal by target and method.
                    _MethodProcess.OnProcessingTimeTable -= new MethodProcess.ProcessingTimeTable(OnProcessingTimeTable);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ein- und ausgeschaltet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            //Menü-Eintrag entsprechend aktualisieren
            if (_WindowMenuEntry != null)
            {
                _WindowMenuEntry.Checked = Visible;
            }
        }

        /// <summary>
        /// Eigenen Menüeintrag entfernen
        /// </summary>
        public void ReleaseToolStripItem()
        {
            if ((_Menu != null) && (_WindowMenuEntry != null))
            {
                // Besides removing the menu entry, this also stops receiving timetable events from
                // the current process.
                _Menu.DropDownItems.Remove(_WindowMenuEntry);
            }
            DeRegisterEvent();
        }

        /// <summary>
        /// Nur ausblenden
        /// Bei Ausführung in einem Endlos-DA-Überwachungsbetrieb könnten sonst zu viele Anzeigefenster geöffnet sein, auch wenn sie nicht angezeigt werden
        /// Das Form kann aber jederzeit ausgeblendet werden.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into Hide. Closing by the MDI parent, by application
            // exit or from code still disposes the form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Öffnen des Kontextmenüs für Fortschrittsanzeige
        /// Aktivieren der Menüeinträge wenn gültiger Dateipfad gefunden wurde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProgressMenuOpening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ProcessView.SelectedItems != null)
            {
                // Both entries are enabled only when the selected row's last subitem is a path to
                // an existing file.
                BrowseFolderTSMenuItem.Enabled = (GetSelectedFileName() != null) ? true : false;
                OpenFileTSMenuItem.Enabled = BrowseFolderTSMenuItem.Enabled;
            }
        }

        /// <summary>
        /// Datei im Windows-Explorer suchen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBrowseFolder(object sender, EventArgs e)
        {
            string strFileName=GetSelectedFileName();
            if (strFileName!=null)
            {
                // The /select switch opens the containing folder with the file highlighted. The
                // quotes keep paths with spaces in one argument.
                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + strFileName + "\"");
            }
        }

        /// <summary>
        /// Datei mit Systemanwendung anzeigen und bearbeiten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnOpenResultFile(object sender, EventArgs e)
        {
            try
            {
                string strFileName=GetSelectedFileName();
                if (strFileName!=null)
                {
                    // Passing the file to explorer opens it with the application associated with
                    // its type.
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + strFileName + "\"");
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// In der Liste der Ergebnisdateien den Titel der markierten Datei feststellen
        /// Die Datei muss existieren
        /// </summary>
        /// <returns>Dateipfad oder null</returns>
        private string GetSelectedFileName()
        {
            if (ProcessView.SelectedItems!=null)
            {
                if (ProcessView.SelectedItems.Count>0)
                {
                    string str=ProcessView.SelectedItems[0].SubItems[ProcessView.SelectedItems[0].SubItems.Count - 1].Text;
                    // File.Exists returns false for empty or malformed paths instead of throwing.
                    if (System.IO.File.Exists(str))
                    {
                        return str;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Aktualieren der letzten Fensterposition
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWindowLocationChanged(object sender, EventArgs e)
        {
            // Location and size are always stored together, so Location and Size can later be
            // restored as one set of bounds.
            if (!_bIsSettingWindowPosition)
            {
                _ShowLastBounds = new Rectangle(Location, Size);
            }
        }

        /// <summary>
        /// Aktualisieren der letzten Fenstergröße
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnWindowResize(object sender, EventArgs e)
        {
            // Skipped while the code itself places the window, so only moves and resizes by the
            // user are remembered.
            if (!_bIsSettingWindowPosition)
            {
                _ShowLastBounds = new Rectangle(Location, Size);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessDisplay));
            this.MainTab = new TabControl();
            this.TimeTablePage = new TabPage();
            this.SequencePage = new TabPage();
            this.ProcessView = new ListView();
            this.VialInjectionColumn = new ColumnHeader();
            this.InjectionPerVialColumn = new ColumnHeader();
            this.SampleIDColumn = new ColumnHeader();
            this.StatusColumn = new ColumnHeader();
            this.FileNameColumn = new ColumnHeader();
            this.ProgressMenu = new ContextMenuStrip(this.components);
            this.BrowseFolderTSMenuItem = new ToolStripMenuItem();
            this.OpenFileTSMenuItem = new ToolStripMenuItem();
            this.MainTab.SuspendLayout();
            this.SequencePage.SuspendLayout();
            this.ProgressMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTab
            // 
            this.MainTab.Controls.Add(this.TimeTablePage);
            this.MainTab.Controls.Add(this.SequencePage);
            resources.ApplyResources(this.MainTab, "MainTab");
            this.MainTab.Name = "MainTab";
            this.MainTab.SelectedIndex = 0;
            // 
            // TimeTablePage
            // 
            resources.ApplyResources(this.TimeTablePage, "TimeTablePage");
            this.TimeTablePage.Name = "TimeTablePage";
            this.TimeTablePage.UseVisualStyleBackColor = true;
            // 
            // SequencePage
            // 
            this.SequencePage.Controls.Add(this.ProcessView);
            resources.ApplyResources(this.SequencePage, "SequencePage");
            this.SequencePage.Name = "SequencePage";
            this.SequencePage.UseVisualStyleBackColor = true;
            // 
            // ProcessView
            // 
            this.ProcessView.BorderStyle = BorderStyle.None;
            this.ProcessView.Columns.AddRange(new ColumnHeader[] {
                this.VialInjectionColumn,
                this.InjectionPerVialColumn,
                this.SampleIDColumn,
                this.StatusColumn,
                this.FileNameColumn});
            this.ProcessView.ContextMenuStrip = this.ProgressMenu;
            resources.ApplyResources(this.ProcessView, "ProcessView");
            this.ProcessView.FullRowSelect = true;
            this.ProcessView.MultiSelect = false;
            this.ProcessView.Name = "ProcessView";
            this.ProcessView.UseCompatibleStateImageBehavior = false;
            this.ProcessView.View = View.Details;
            // 
            // VialInjectionColumn
            // 
            resources.ApplyResources(this.VialInjectionColumn, "VialInjectionColumn");
            // 
            // InjectionPerVialColumn
            // 
            resources.ApplyResources(this.InjectionPerVialColumn, "InjectionPerVialColumn");
            // 
            // SampleIDColumn
            // 
            resources.ApplyResources(this.SampleIDColumn, "SampleIDColumn");
            // 
            // StatusColumn
            // 
            resources.ApplyResources(this.StatusColumn, "StatusColumn");
            // 
            // FileNameColumn
            // 
            resources.ApplyResources(this.FileNameColumn, "FileNameColumn");
            // 
            // ProgressMenu
            // 
            this.ProgressMenu.Items.AddRange(new ToolStripItem[] {
                this.BrowseFolderTSMenuItem,
                this.OpenFileTSMenuItem});
            this.ProgressMenu.Name = "ProgressMenu";
            resources.ApplyResources(this.ProgressMenu, "ProgressMenu");
            this.ProgressMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnProgressMenuOpening);
            // 
            // BrowseFolderTSMenuItem
            // 
            this.BrowseFolderTSMenuItem.Name = "BrowseFolderTSMenuItem";
            resources.ApplyResources(this.BrowseFolderTSMenuItem, "BrowseFolderTSMenuItem");
            this.BrowseFolderTSMenuItem.Click += new EventHandler(this.OnBrowseFolder);
            // 
            // OpenFileTSMenuItem
            // 
            this.OpenFileTSMenuItem.Name = "OpenFileTSMenuItem";
            resources.ApplyResources(this.OpenFileTSMenuItem, "OpenFileTSMenuItem");
            this.OpenFileTSMenuItem.Click += new EventHandler(this.OnOpenResultFile);
            // 
            // ProcessDisplay
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.MainTab);
            this.MaximizeBox = false;
            this.Name = "ProcessDisplay";
            this.VisibleChanged += new EventHandler(this.OnVisibleChanged);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.Resize += new EventHandler(this.OnWindowResize);
            this.LocationChanged += new EventHandler(this.OnWindowLocationChanged);
            this.MainTab.ResumeLayout(false);
            this.SequencePage.ResumeLayout(false);
            this.ProgressMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
