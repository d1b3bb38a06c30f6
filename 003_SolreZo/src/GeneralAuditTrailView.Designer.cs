using System;
using System.Collections.Generic;
using System.Collections;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Text;
using System.IO;
using System.Resources;
using EvtaVan;

namespace SolreZo
{
    public class GeneralAuditTrailView : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListView uxAuditTrailView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ListBox uxAvailableAuditTrails;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label ToLBL;
        private System.Windows.Forms.ComboBox EndTimeCB;
        private System.Windows.Forms.Label FromLBL;
        private System.Windows.Forms.ComboBox StartTimeCB;
        private System.Windows.Forms.Label ViewItemsLBL;
        private System.Windows.Forms.Label AdditionalLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralAuditTrailView));
            this.uxAuditTrailView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.uxAvailableAuditTrails = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ToLBL = new System.Windows.Forms.Label();
            this.EndTimeCB = new System.Windows.Forms.ComboBox();
            this.FromLBL = new System.Windows.Forms.Label();
            this.StartTimeCB = new System.Windows.Forms.ComboBox();
            this.ViewItemsLBL = new System.Windows.Forms.Label();
            this.AdditionalLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uxAuditTrailView
            // 
            resources.ApplyResources(this.uxAuditTrailView, "uxAuditTrailView");
            this.uxAuditTrailView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.uxAuditTrailView.FullRowSelect = true;
            this.uxAuditTrailView.GridLines = true;
            this.uxAuditTrailView.Name = "uxAuditTrailView";
            this.uxAuditTrailView.UseCompatibleStateImageBehavior = false;
            this.uxAuditTrailView.View = System.Windows.Forms.View.Details;
            this.uxAuditTrailView.ColumnClick += new ColumnClickEventHandler(OnColumnClicked);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // uxAvailableAuditTrails
            // 
            resources.ApplyResources(this.uxAvailableAuditTrails, "uxAvailableAuditTrails");
            this.uxAvailableAuditTrails.FormattingEnabled = true;
            this.uxAvailableAuditTrails.Name = "uxAvailableAuditTrails";
            this.uxAvailableAuditTrails.SelectedIndexChanged += new EventHandler(OnSelectionChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // ToLBL
            // 
            resources.ApplyResources(this.ToLBL, "ToLBL");
            this.ToLBL.Name = "ToLBL";
            // 
            // EndTimeCB
            // 
            resources.ApplyResources(this.EndTimeCB, "EndTimeCB");
            this.EndTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndTimeCB.FormattingEnabled = true;
            this.EndTimeCB.Name = "EndTimeCB";
            this.EndTimeCB.SelectedIndexChanged += new EventHandler(OnViewRangeSelectionChanged);
            // 
            // FromLBL
            // 
            resources.ApplyResources(this.FromLBL, "FromLBL");
            this.FromLBL.Name = "FromLBL";
            // 
            // StartTimeCB
            // 
            resources.ApplyResources(this.StartTimeCB, "StartTimeCB");
            this.StartTimeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartTimeCB.FormattingEnabled = true;
            this.StartTimeCB.Name = "StartTimeCB";
            this.StartTimeCB.SelectedIndexChanged += new EventHandler(OnViewRangeSelectionChanged);
            // 
            // ViewItemsLBL
            // 
            resources.ApplyResources(this.ViewItemsLBL, "ViewItemsLBL");
            this.ViewItemsLBL.Name = "ViewItemsLBL";
            // 
            // AdditionalLabel
            // 
            resources.ApplyResources(this.AdditionalLabel, "AdditionalLabel");
            this.AdditionalLabel.Name = "AdditionalLabel";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AdditionalLabel);
            this.Controls.Add(this.ToLBL);
            this.Controls.Add(this.EndTimeCB);
            this.Controls.Add(this.FromLBL);
            this.Controls.Add(this.StartTimeCB);
            this.Controls.Add(this.ViewItemsLBL);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxAvailableAuditTrails);
            this.Controls.Add(this.uxAuditTrailView);
            this.Name = "GeneralAuditTrailView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        ResourceManager rm = new ResourceManager("SolreZo.Strings.Strings", typeof(MainForm).Assembly);
        ListViewColumnSorter _ColumnSorter;
        string _CurrentUserName;
        string _CurrentFileName;
        DateInputOverlayForm _DateInput;
        string _MachineName;
        private DateTime _MinViewed = DateTime.MaxValue;
        private DateTime _MaxVewied = DateTime.MinValue;
        PageSettings _PrintPageSettings;
        List<string[]> _PrintData;
        int _nPageCount;
        int _nTotalPageCount;

        public GeneralAuditTrailView()
        {
            InitializeComponent();

            _DateInput = new DateInputOverlayForm();
            _CurrentUserName = "";
            _CurrentFileName = null;
            _MachineName = null;

            _ColumnSorter = new ListViewColumnSorter();
            uxAuditTrailView.ListViewItemSorter = _ColumnSorter;

            SetupTimeMenu();


            uxAvailableAuditTrails.Items.Add(new ListBoxAuditTrailEntry(Path.Combine(Application.StartupPath, "GAT.bin"), rm.GetString("CurrentGAT")));
            uxAvailableAuditTrails.Sorted = true;
            try
            {
                string[] files = Directory.GetFiles(Path.Combine(Application.StartupPath, "Documentation"));
                foreach (string file in files)
                {
                    if (file.Contains("GAT"))
                    {
                        uxAvailableAuditTrails.Items.Add(new ListBoxAuditTrailEntry(file));
                    }
                }
            }
            catch (Exception)
            {
                // ignore all errors
            }

            uxAvailableAuditTrails.SelectedIndex = uxAvailableAuditTrails.Items.Count - 1;
        }

        private void SetupTimeMenu()
        {
            StartTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.First, rm));
            StartTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Costum, rm));

            EndTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Last, rm));
            EndTimeCB.Items.Add(new TimeItem(TimeItem.TimeMode.Costum, rm));

            StartTimeCB.SelectedIndex = 0;
            EndTimeCB.SelectedIndex = 0;
        }

        public string CurrentUserName
        {
            get { return _CurrentUserName; }
            set { _CurrentUserName = value; }
        }

        private void DisplayContent(string FileName)
        {
            DateTime MinTime = DateTime.MinValue;
            DateTime MaxTime = DateTime.MaxValue;
            DateTime MinTimeFound = DateTime.MaxValue;
            DateTime MaxTimeFound = DateTime.MinValue;
            _MinViewed = DateTime.MaxValue;
            _MaxVewied = DateTime.MinValue;
            _MachineName = null;

            if (FileName != null)
            {
                _CurrentFileName = FileName;
            }
            else
            {
                FileName = _CurrentFileName;
            }

            try
            {
                uxAuditTrailView.Items.Clear();

                if (!(StartTimeCB.SelectedItem is TimeItem) || !(EndTimeCB.SelectedItem is TimeItem) || FileName == null)
                {
                    return;
                }
                if ((StartTimeCB.SelectedItem as TimeItem)._Typ != TimeItem.TimeMode.First)
                {
                    MinTime = (StartTimeCB.SelectedItem as TimeItem)._CostumDate;
                }
                if ((EndTimeCB.SelectedItem as TimeItem)._Typ != TimeItem.TimeMode.Last)
                {
                    MaxTime = (EndTimeCB.SelectedItem as TimeItem)._CostumDate;
                }

                List<GeneralAuditTrailEntry> elements = GeneralAuditTrail.Load(FileName);

                uxAuditTrailView.SuspendLayout();

                List<ListViewItem> items = new List<ListViewItem>(elements.Count);
                for (int i = 0; i < elements.Count; i++)
                {
                    GeneralAuditTrailEntry element = elements[i];
                    if (i == 0 && element.Text.Contains("["))
                    {
                        _MachineName = element.Text.Split(new char[] { '[', ']' })[1];
                    }
                    else
                    {

                        if (element.Time < MinTimeFound)
                        {
                            MinTimeFound = element.Time;
                        }
                        if (element.Time > MaxTimeFound)
                        {
                            MaxTimeFound = element.Time;
                        }
                        if (element.Time.Date >= MinTime.Date)
                        {
                            if (element.Time.Date <= MaxTime.Date)
                            {
                                if (element.Time < _MinViewed)
                                {
                                    _MinViewed = element.Time;
                                }
                                if (element.Time > _MaxVewied)
                                {
                                    _MaxVewied = element.Time;
                                }
                                items.Add(new ListViewItem(new string[] { element.Time.ToString(), element.User, element.Text }));
                            }
                        }
                    }
                }
                uxAuditTrailView.Items.Clear();
                uxAuditTrailView.Items.AddRange(items.ToArray());

                uxAuditTrailView.ResumeLayout();

                _DateInput.SelectedTime = MinTimeFound;
                _DateInput.SelectionRange = new SelectionRange(MinTimeFound, MaxTimeFound);

                if (_MachineName == null)
                {
                    AdditionalLabel.Text = String.Format(rm.GetString("GATViewInformation"), _MinViewed.Date.ToShortDateString(), _MaxVewied.Date.ToShortDateString());
                }
                else
                {
                    AdditionalLabel.Text = String.Format(rm.GetString("GATViewInformationPCName"), _MinViewed.Date.ToShortDateString(), _MaxVewied.Date.ToShortDateString(), _MachineName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            ListBoxAuditTrailEntry item = uxAvailableAuditTrails.SelectedItem as ListBoxAuditTrailEntry;
            if (item != null)
            {
                DisplayContent(item.FileName);
            }
        }

        private void OnColumnClicked(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == _ColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (_ColumnSorter.Order == SortOrder.Ascending)
                {
                    _ColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    _ColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                _ColumnSorter.SortColumn = e.Column;
                _ColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            uxAuditTrailView.Sort();
        }

        public class ListViewColumnSorter : IComparer
        {
            private int ColumnToSort;
            private SortOrder OrderOfSort;
            private CaseInsensitiveComparer ObjectCompare;

            public ListViewColumnSorter()
            {
                ColumnToSort = 0;
                OrderOfSort = SortOrder.None;

                ObjectCompare = new CaseInsensitiveComparer();
            }

            public int Compare(object x, object y)
            {
                int compareResult;
                ListViewItem listviewX, listviewY;

                listviewX = (ListViewItem)x;
                listviewY = (ListViewItem)y;

                DateTime dx, dy;

                if (DateTime.TryParse(listviewX.SubItems[ColumnToSort].Text, out dx) && DateTime.TryParse(listviewY.SubItems[ColumnToSort].Text, out dy))
                {
                    if (dx < dy)
                    {
                        compareResult = -1;
                    }
                    else if (dx > dy)
                    {
                        compareResult = 1;
                    }
                    else
                    {
                        compareResult = 0;
                    }
                }
                else
                {
                    compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
                }

                if (OrderOfSort == SortOrder.Ascending)
                {
                    return (compareResult);
                }
                else if (OrderOfSort == SortOrder.Descending)
                {
                    return (-compareResult);
                }
                else
                {
                    return 0;
                }
            }

            public int SortColumn
            {
                set
                {
                    ColumnToSort = value;
                }
                get
                {
                    return ColumnToSort;
                }
            }

            public SortOrder Order
            {
                set
                {
                    OrderOfSort = value;
                }
                get
                {
                    return OrderOfSort;
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            PrintDialog p = new PrintDialog();
            PrintDocument printDoc = new PrintDocument();
            if (p.ShowDialog(this) == DialogResult.OK)
            {
                printDoc.PrinterSettings = p.PrinterSettings;
                printDoc.BeginPrint += new PrintEventHandler(d_BeginPrint);
                printDoc.PrintPage += new PrintPageEventHandler(d_PrintPage);
                _PrintPageSettings = printDoc.PrinterSettings.DefaultPageSettings;
                printDoc.Print();
            }
        }

        private void d_BeginPrint(object sender, PrintEventArgs e)
        {
            _nPageCount = 0;
            _nTotalPageCount = 0;
            _PrintData = new List<string[]>(uxAuditTrailView.Items.Count);
            for (int i = 0; i < uxAuditTrailView.Items.Count; i++)
            {
                _PrintData.Add(new string[] { " " + uxAuditTrailView.Items[i].SubItems[0].Text, uxAuditTrailView.Items[i].SubItems[1].Text, uxAuditTrailView.Items[i].SubItems[2].Text });
            }

            Bitmap bmp = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(bmp);
            PrintPageEventArgs pe = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, _PrintPageSettings);
            do
            {
                _nTotalPageCount++;
                pe.HasMorePages = false;
                d_PrintPage(sender, pe);
            }
            while (pe.HasMorePages);

            _PrintData = new List<string[]>(uxAuditTrailView.Items.Count);
            for (int i = 0; i < uxAuditTrailView.Items.Count; i++)
            {
                _PrintData.Add(new string[] { " " + uxAuditTrailView.Items[i].SubItems[0].Text, uxAuditTrailView.Items[i].SubItems[1].Text, uxAuditTrailView.Items[i].SubItems[2].Text });
            }
            _nPageCount = 0;
        }

        private void d_PrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;

            Pen p = new Pen(Color.Black, .2F);
            Font HeaderFont = new Font("Arial", 8f, FontStyle.Bold);
            Font HeaderInfoFont = new Font("Arial", 8f);
            Font HeadlineFont = new Font("Verdana", 14f, FontStyle.Italic);
            float leftMargin = 20f;
            float topMargin = 10f;
            float rightMargin = 20f;
            float bottomMargin = 15f;
            int nItemsPrinted;
            RectangleF bounds = new RectangleF(leftMargin, topMargin, e.PageSettings.PaperSize.Width * 0.254f - (rightMargin + leftMargin), e.PageSettings.PaperSize.Height * 0.254f - (bottomMargin + topMargin));


            graph.PageUnit = GraphicsUnit.Millimeter;
            graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
            graph.SmoothingMode = SmoothingMode.HighQuality;
            graph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            graph.PixelOffsetMode = PixelOffsetMode.HighQuality;
            graph.CompositingQuality = CompositingQuality.HighQuality;

            RectangleF Header = new RectangleF(bounds.X, bounds.Y, bounds.Width, 20f);
            RectangleF Footer = new RectangleF(bounds.Left, bounds.Bottom - 8, bounds.Width, 8f);
            RectangleF content = new RectangleF(bounds.Left, Header.Bottom, bounds.Width, Footer.Top - Header.Bottom);
            graph.DrawRectangle(p, Header.Left, Header.Top, Header.Width, Header.Height);
            graph.DrawRectangle(p, content.Left, content.Top, content.Width, content.Height);

            DrawHeader(graph, HeadlineFont, HeaderInfoFont, Header, ++_nPageCount, _nTotalPageCount);

            if (_PrintData != null)
            {
                nItemsPrinted = DrawTable(graph, content, 6f, new float[] { 20f, 10f, 70f }, new string[] { " " + uxAuditTrailView.Columns[0].Text, uxAuditTrailView.Columns[1].Text, uxAuditTrailView.Columns[2].Text }, 4f, _PrintData, HeaderFont, HeaderInfoFont);
                _PrintData.RemoveRange(0, nItemsPrinted);

                if (_PrintData.Count > 0)
                {
                    e.HasMorePages = true;
                }
            }
        }

        private void DrawHeader(Graphics g, Font HeaderFont, Font HeaderInfoFont, RectangleF Header, int nPage, int nTotalpages)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(" " + rm.GetString("GATPrintHeader"), HeaderFont, Brushes.Black, Header, sf);
            string HeaderDate = rm.GetString("GATPrintHeaderDate");
            string HeaderDateValue = DateTime.Now.ToString() + " ";
            string HeaderHeaderPage = rm.GetString("GATPrintHeaderPage");
            string HeaderPage = nPage.ToString() + " / " + nTotalpages.ToString() + " ";
            string HeaderUserName = rm.GetString("GTAPrintUserName");
            string HeaderUserNameValue = CurrentUserName;
            string HeaderFrom = rm.GetString("GATPrintHeaderFrom");
            string HeaderFromValue = _MinViewed.Date.ToShortDateString();
            string HeaderTo = rm.GetString("GATPrintHeaderTo");
            string HeaderToValue = _MaxVewied.Date.ToShortDateString();
            string HeaderPCName = rm.GetString("GATPrintHeaderPCName");


            SizeF sizeHeaderDate = g.MeasureString(HeaderDate, HeaderInfoFont);
            SizeF sizeHeaderDateValue = g.MeasureString(HeaderDateValue, HeaderInfoFont);
            SizeF sizeHeaderHeaderPage = g.MeasureString(HeaderHeaderPage, HeaderInfoFont);
            SizeF sizeHeaderPage = g.MeasureString(HeaderPage, HeaderInfoFont);
            SizeF sizeHeaderUserName = g.MeasureString(HeaderUserName, HeaderInfoFont);
            SizeF sizeHeaderUserNameValue = g.MeasureString(HeaderUserNameValue, HeaderInfoFont);
            SizeF sizeHeaderFrom = g.MeasureString(HeaderFrom, HeaderInfoFont);
            SizeF sizeHeaderFromValue = g.MeasureString(HeaderFromValue, HeaderInfoFont);
            SizeF sizeHeaderTo = g.MeasureString(HeaderTo, HeaderInfoFont);
            SizeF sizeHeaderToValue = g.MeasureString(HeaderToValue, HeaderInfoFont);
            SizeF sizeHeaderPCName = g.MeasureString(HeaderPCName, HeaderInfoFont);
            SizeF sizeHeaderPCNameValue = new SizeF(0, 0);
            if (_MachineName != null)
            {
                sizeHeaderPCNameValue = g.MeasureString(_MachineName, HeaderInfoFont);
            }

            float left = Math.Max(sizeHeaderDate.Width, Math.Max(sizeHeaderHeaderPage.Width, Math.Max(sizeHeaderUserName.Width, Math.Max(sizeHeaderFrom.Width, sizeHeaderTo.Width))));
            float right = Math.Max(sizeHeaderDateValue.Width, Math.Max(sizeHeaderPage.Width, Math.Max(sizeHeaderUserNameValue.Width, Math.Max(sizeHeaderFromValue.Width, sizeHeaderToValue.Width))));
            float MergeHeaderLeftRight = Header.Right - (left + right);
            float HeaderRight = Header.Right - right;
            float HeaderLines = Header.Height / 5;
            if (_MachineName != null)
            {
                HeaderLines = Header.Height / 6;
            }

            g.DrawString(HeaderDate, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 1) - HeaderLines));
            g.DrawString(HeaderDateValue, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 1) - HeaderLines));
            g.DrawString(HeaderHeaderPage, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 2) - HeaderLines));
            g.DrawString(HeaderPage, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 2) - HeaderLines));
            g.DrawString(HeaderUserName, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 3) - HeaderLines));
            g.DrawString(HeaderUserNameValue, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 3) - HeaderLines));
            g.DrawString(HeaderFrom, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 4) - HeaderLines));
            g.DrawString(HeaderFromValue, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 4) - HeaderLines));
            g.DrawString(HeaderTo, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 5) - HeaderLines));
            g.DrawString(HeaderToValue, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 5) - HeaderLines));
            if (_MachineName != null)
            {
                g.DrawString(HeaderPCName, HeaderInfoFont, Brushes.Black, new PointF(MergeHeaderLeftRight, Header.Top + (HeaderLines * 6) - HeaderLines));
                g.DrawString(_MachineName, HeaderInfoFont, Brushes.Black, new PointF(HeaderRight, Header.Top + (HeaderLines * 6) - HeaderLines));
            }
        }


        private int DrawTable(Graphics g, RectangleF Rect, float HeaderHeight, float[] HeaderSizes, string[] HeaderCaptions, float fLineHeight, List<string[]> Lines, Font HeaderFont, Font ItemFont)
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            if (Rect.Height < HeaderHeight + fLineHeight)
            {
                return 0;
            }
            g.DrawLine(new Pen(Color.Black, .2f), Rect.Left, Rect.Top + HeaderHeight, Rect.Right, Rect.Top + HeaderHeight);

            float nItemLeft = Rect.Left;
            float fItemWidth;
            for (int i = 0; i < HeaderCaptions.Length; i++)
            {
                fItemWidth = Rect.Width * (HeaderSizes[i] / 100f);
                g.DrawString(HeaderCaptions[i], HeaderFont, Brushes.Black, new RectangleF(nItemLeft, Rect.Top, fItemWidth, HeaderHeight), sf);
                nItemLeft += fItemWidth;
            }
            for (int j = 0; j < Lines.Count; j++)
            {
                if (Rect.Top + HeaderHeight + (j * fLineHeight) + (fLineHeight / 2) > Rect.Bottom)
                {
                    return j;
                }

                nItemLeft = Rect.Left;
                for (int k = 0; k < Lines[j].Length; k++)
                {
                    fItemWidth = Rect.Width * (HeaderSizes[k] / 100f);
                    g.DrawString(Lines[j][k], ItemFont, Brushes.Black, new RectangleF(nItemLeft, Rect.Top + HeaderHeight + (j * fLineHeight), fItemWidth, fLineHeight), sf);
                    nItemLeft += fItemWidth;
                }
            }
            return Lines.Count;
        }
        private void OnViewRangeSelectionChanged(object sender, EventArgs e)
        {
            ComboBox cb = sender as ComboBox;
            if ((cb.SelectedItem as TimeItem)._Typ == TimeItem.TimeMode.Costum)
            {
                List<object> costumdates = new List<object>();
                foreach (object item in cb.Items)
                {
                    if (item is TimeItem)
                    {
                        if ((item as TimeItem)._Typ == TimeItem.TimeMode.CostumDate)
                        {
                            costumdates.Add(item);
                        }
                    }
                    else
                    {
                        costumdates.Add(item);
                    }
                }
                foreach (object item in costumdates)
                {
                    cb.Items.Remove(item);
                }

                _DateInput.StartPosition = FormStartPosition.Manual;
                _DateInput.Location = cb.Parent.PointToScreen(cb.Location);
                if (_DateInput.ShowDialog(this) == DialogResult.OK)
                {
                    TimeItem nextTime = new TimeItem(TimeItem.TimeMode.CostumDate, rm);
                    nextTime._CostumDate = _DateInput.SelectedTime;
                    cb.Items.Add(nextTime);
                    cb.SelectedItem = nextTime;
                }
            }
            DisplayContent(null);
        }

        private class ListBoxAuditTrailEntry
        {
            private string _FileName;
            private string _DisplayName;
            public ListBoxAuditTrailEntry(string FileName)
            {
                _FileName = FileName;
                _DisplayName = System.IO.Path.GetFileNameWithoutExtension(_FileName);
                _DisplayName = _DisplayName.Replace("GAT", "").Trim();
            }
            public ListBoxAuditTrailEntry(string FileName, string displayName)
            {
                _FileName = FileName;
                _DisplayName = displayName;
            }

            public string FileName
            {
                get { return _FileName; }
            }

            public override string ToString()
            {
                return _DisplayName;
            }
        }

    }

    

}
