/*
 * Builds an editable documentation form from text: each "Header=" line starts a group box, and
 * each line after it becomes a row with a label and a text box. InitDocumentationTab and
 * CreateDokumentGroubBox read from the same StreamReader. They pass a header line that the inner
 * method read too early back to the outer loop through the ReadMeFirst field. The controls
 * themselves hold the data: GetDocumentTable reads groups and rows back out of them, while the
 * Documentation setter and RefreshDocumentTable rebuild them from a list. Two flags set edit
 * access, and the ReprocessView setter combines them; it runs again after each rebuild so new
 * groups get the current lock state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RALRONEX;
using EvtaVan;
using SolbeVo;
using SolbeVo.Method;
using System.Text.RegularExpressions;


namespace LorsaRia
{
    public partial class DocumentatipnPage2 : UserControl
    {
        /// <summary>
        /// Holds the last list assigned or read back; user edits in the text boxes reach it only
        /// when the Documentation getter runs.
        /// </summary>
        List<DocumentGroup> DocumentTable;
        /// <summary>
        /// A header line already read by CreateDokumentGroubBox, waiting for InitDocumentationTab
        /// to process it; null when there is none.
        /// </summary>
        string ReadMeFirst;
        ConfigFileReader Instrument;
        /// <summary>
        /// Stores the inverse of ReprocessView: true means groups may be enabled.
        /// </summary>
        private bool bReprocessView;
        private bool bCanEdit;
        public DocumentatipnPage2(ConfigFileReader Instrument)
        {
            InitializeComponent();

            this.Instrument = Instrument;
            // Starting unlocked and editable means groups built from the document start enabled.
            bReprocessView = true;
            bCanEdit = true;
            // Without a document the page stays empty until a list is assigned.
            if (Instrument.GetDoc() != null)
            {
                if (!InitDocumentationTab(Instrument.GetDoc().Documentation))
                {
                    throw new Exception("Failur while init the DOc table");
                }
            }

        }
        public void SetPermission(bool bCanEdit)
        {
            this.bCanEdit = bCanEdit;
            // Assigning the property to itself leaves bReprocessView unchanged but runs the setter
            // again, which re-enables or disables every group with the new bCanEdit.
            ReprocessView = ReprocessView; // do the rest of the job
        }


        /// <summary>
        /// Lines before the first header are skipped. If anything throws, the exception message is
        /// shown and false is returned.
        /// </summary>
        public bool InitDocumentationTab(string Doc)
        {
            Regex GroupHeader = new Regex("Header=.*");
            try
            {
                // now fill this stuf with the entrys from teh Documentation section
                string FileName = Path.GetTempFileName();
                // The text goes through a temp file so a StreamReader can read it line by line.
                StreamWriter sw = new StreamWriter(FileName);
                sw.Write(Doc);
                sw.Close();

                StreamReader srGoOn = new StreamReader(FileName);
                string GoOn;
                do
                {
                    // A header consumed by CreateDokumentGroubBox is handled here before any
                    // further line is read.
                    if (ReadMeFirst != null)
                    {
                        GoOn = ReadMeFirst;
                        ReadMeFirst = null;
                    }
                    else
                    {
                        GoOn = srGoOn.ReadLine();
                    }
                    if (GoOn != null)
                    {
                        // look if we have a new GroupBox
                        Match m = GroupHeader.Match(GoOn);
                        // The pattern can match anywhere in the line, so "x Header=A" also starts
                        // a group; m.Value always begins at "Header=".
                        if (m.Value != "")
                        {
                            // CreateDokumentGroubBox reads the following lines from the same
                            // reader, so this loop resumes after that group's rows.
                            flpDocumentTable.Controls.Add(CreateDokumentGroubBox(GetValueBehindTheEqualSign(m.Value), srGoOn));
                        }
                    }

                } while (GoOn != null);
                srGoOn.Close();
                try
                {
                    // A failed delete is ignored so that a successful parse still returns true.
                    File.Delete(FileName);
                }
                catch (Exception) { }
                return (true);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                return (false);
            }
        }

        /// <summary>
        /// Rebuilds groups from the Instrument's document text, then copies back the values the
        /// user had typed. Entries that are new in the base text appear, and entries that already
        /// existed keep their values.
        /// </summary>
        public void MergeWithBase()
        {
            // The snapshot must be taken before the controls are cleared below.
            List<DocumentGroup> k = GetDocumentTable();
            DocumentTable = new List<DocumentGroup>();
            flpDocumentTable.Controls.Clear();
            InitDocumentationTab(Instrument.GetDoc().Documentation);
            ReprocessView = ReprocessView; // reapply the lock state to the rebuilt groups
            if (k != null)
            {
                foreach (Control LocGrp in flpDocumentTable.Controls)
                {
                    string GroupName = LocGrp.Text;
                    foreach (Control LocEntry in LocGrp.Controls)
                    {
                        // Controls[0] is the label and Controls[1] the text box, in the order
                        // CreateDocumentGBoxEntry adds them.
                        string PanelName = LocEntry.Controls[0].Text;
                        // we have to find the matching group and panel name and copy the
                        // value back
                        foreach (DocumentGroup LocGroup in k)
                        {
                            // Names compare without regard to case. Only the first group in the
                            // snapshot with a matching name is searched, and rows with no match
                            // keep the base text.
                            if (LocGroup.GroupName.ToUpperInvariant() == GroupName.ToUpperInvariant())
                            {
                                foreach (DocumentEntry LocDocEntry in LocGroup.GroupEntrys)
                                {
                                    if (LocDocEntry.name.ToUpperInvariant() == PanelName.ToUpperInvariant())
                                    {
                                        LocEntry.Controls[1].Text = LocDocEntry.value;
                                        break; // look hat the next PanelName 
                                    }
                                }
                                // Stops at the first matching group, so a later group with the
                                // same name is never used.
                                break; // look hat the next PanelName 
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads rows until the next header or the end of input. A header ends the loop and is
        /// parked in ReadMeFirst. Every other line, blank ones included, becomes a row labelled
        /// with the line plus ":".
        /// </summary>
        private GroupBox CreateDokumentGroubBox(string name, StreamReader srGoOn)
        {
            GroupBox LocalGB = new GroupBox();
            Panel LocalPanel;

            // need a Regular expression to icecut the entry
            Regex GroupHeader = new Regex("Header=.*");

            // We can and need this line had already read, we will copy and create
            // an new Box
            ReadMeFirst = null;

            LocalGB.Text = name;
            string goOn;
            do
            {
                goOn = srGoOn.ReadLine();
                if (goOn != null)
                {
                    // look if we have a new GroupBox
                    Match m = GroupHeader.Match(goOn);
                    if (m.Value == "")
                    {
                        LocalPanel = CreateDocumentGBoxEntry(goOn + ":");
                        AddPanelToGBox(ref LocalGB, ref LocalPanel);
                    }
                    else
                    {
                        ReadMeFirst = goOn;
                    }
                }
            } while (goOn != null && ReadMeFirst == null);
            return (LocalGB);
        }

        private void AddPanelToGBox(ref GroupBox gb, ref Panel p)
        {
            // Rows stack by index: with a row height of 28, the third row (count 2) sits at y = 56
            // + 15 = 71 and the box grows to 56 + 50 = 106. The height is set before the row is
            // added, so the new row always fits.
            p.Location = new Point(5, gb.Controls.Count * p.Size.Height + 15);
            gb.Size = new Size(flpDocumentTable.Size.Width - 80,
                                gb.Controls.Count * p.Size.Height + 50);
            gb.Controls.Add(p);
        }

        private Panel CreateDocumentGBoxEntry(string label)
        {
            // we create a Label and a TextBox
            Panel Container = new Panel();
            Label NewLBL = new Label();
            TextBox NewTB = new TextBox();
            // Sizes follow the flow panel's width at the moment of creation; resizing the panel
            // later does not change them.
            Container.Size = new Size(flpDocumentTable.Size.Width - 90, 28);
            NewLBL.Location = new Point(0, 4);
            NewLBL.Size = new Size(100, 20);
            NewLBL.Text = label;
            NewTB.Location = new Point(100, 4);
            NewTB.Size = new Size(420, 20);

            // The order matters: the label becomes Controls[0] and the text box Controls[1], which
            // GetDocumentTable and MergeWithBase rely on.
            Container.Controls.Add(NewLBL);
            Container.Controls.Add(NewTB);

            return (Container);
        }

        private string GetValueBehindTheEqualSign(string s)
        {
            // s=ik will das haben
            string[] sub1;
            Regex subLBL = new Regex("=");
            sub1 = subLBL.Split(s);
            // "Header=Setup" gives "Setup", but "Header=a=b" gives only "a", because text after a
            // second "=" lands in a further element.
            return (sub1[1]);
        }


        // projectinterface
        /// <summary>
        /// property to set/get Documentation
        /// </summary>
        public List<DocumentGroup> Documentation
        {
            // Assigning a list throws away all current controls and rebuilds them from that list.
            set
            {
                DocumentTable = value;
                RefreshDocumentTable();
            }
            // Reads the current control contents, so the result includes user edits.
            get
            {
                ReadDocumentTable();
                return (DocumentTable);
            }
        }

        private void ReadDocumentTable()
        {
            DocumentTable = GetDocumentTable();
        }

        /// <summary>
        /// Returns a new list on each call. Row names are the label text as shown, including the
        /// ":" suffix added when parsing a document.
        /// </summary>
        public List<DocumentGroup> GetDocumentTable()
        {
            List<DocumentGroup> NewDocumentTable = new List<DocumentGroup>();
            foreach (Control Group in flpDocumentTable.Controls)
            {
                DocumentGroup LocalDocGroup = new DocumentGroup();
                LocalDocGroup.GroupName = Group.Text;
                LocalDocGroup.GroupEntrys = new List<DocumentEntry>();
                foreach (Control Entry in Group.Controls)
                {
                    DocumentEntry LocalDocEntry = new DocumentEntry();
                    LocalDocEntry.name = Entry.Controls[0].Text;
                    LocalDocEntry.value = Entry.Controls[1].Text;
                    LocalDocGroup.GroupEntrys.Add(LocalDocEntry);
                }
                NewDocumentTable.Add(LocalDocGroup);
            }
            return (NewDocumentTable);
        }

        public void RefreshDocumentTable(ref List<DocumentGroup> DocumentTable)
        {
            this.DocumentTable = DocumentTable;
            RefreshDocumentTable();
        }


        /// <summary>
        /// repains all the Panels and Groupbox if a new list too documentation entrys
        /// is given
        /// </summary>
        private void RefreshDocumentTable()
        {
            flpDocumentTable.Controls.Clear();
            // Unlike parsing, entry names are used as labels unchanged; a null list throws here.
            foreach (DocumentGroup DocGroup in DocumentTable)
            {
                GroupBox Gb = new GroupBox();
                Gb.Text = DocGroup.GroupName;
                // Applies only the lock flag; the ReprocessView assignment at the end also folds
                // in bCanEdit.
                Gb.Enabled = bReprocessView;
                foreach (DocumentEntry DocEntry in DocGroup.GroupEntrys)
                {
                    Panel P = CreateDocumentGBoxEntry(DocEntry.name);
                    P.Controls[1].Text = DocEntry.value;
                    AddPanelToGBox(ref Gb, ref P);
                }
                flpDocumentTable.Controls.Add(Gb);
            }
            // An empty list falls back to the Instrument's default document, parsed into the panel
            // that was just cleared.
            if (DocumentTable.Count == 0)
            {
                if (Instrument.GetDoc() != null)
                {
                    if (!InitDocumentationTab(Instrument.GetDoc().Documentation))
                    {
                        throw new Exception("Failur while init the DOc table");
                    }
                }
            }
            ReprocessView = ReprocessView; // do the rest of the job
        }

        /// <summary>
        /// True locks all groups. Groups are enabled only when this is false and bCanEdit is true.
        /// </summary>
        public bool ReprocessView
        {
            set
            {
                bReprocessView = !value;
                foreach (Control Ctrl in flpDocumentTable.Controls)
                {
                    Ctrl.Enabled = bReprocessView && bCanEdit;
                }
            }
            get { return (!bReprocessView); }
        }

    }
}
