/*
 * Shows a dialog that lists a report designer's items in a tree grouped as header, body and
 * footer. Each item's location, size and a delete flag can be edited on a per-item copy, and the
 * edits are applied to the items only when OK is pressed. LoadItems stores a ReportItemBoundaries
 * snapshot in each item node's Tag. Selecting a node copies that snapshot into the numeric fields
 * through DisplayData, and field edits flow back into it through OnBoundChanged; _bUpdating stops
 * the fields being echoed back while they are filled. On OK, UpdateData walks the tree and calls
 * Update on every snapshot; toggling the filter rebuilds the tree from the items and so discards
 * unsaved edits.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using QuasaLix;

#endregion

namespace BraleTor
{
    public class PaperItemsForm : Form
    {
        /// <summary>
        /// Pending edit for one report item. PointF and SizeF are value types, so changing
        /// ReportLocation or ReportSize does not touch Report until Update runs.
        /// </summary>
        private class ReportItemBoundaries
        {
            public BaseReport Report;

            public PointF ReportLocation;

            public SizeF ReportSize;

            public bool Delete;

            /// <summary>
            /// List that owns Report; Update removes Report from it when Delete is set, and a null
            /// Holder means deletion is never applied.
            /// </summary>
            private List<BaseReport> Holder;
            public ReportItemBoundaries()
            {
                Report = null;
                ReportLocation = PointF.Empty;
                ReportSize = SizeF.Empty;

                Delete = false;

                Holder = null;
            }

            public ReportItemBoundaries(BaseReport br, PointF location, SizeF size, List<BaseReport> store)
            {
                Report = br;
                ReportLocation = location;
                ReportSize = size;

                Delete = false;

                Holder = store;
            }

            /// <summary>
            /// Writes the stored bounds onto Report even when it is flagged for deletion, then
            /// removes it from Holder. The Contains check skips an item that is no longer in the
            /// list. Nothing happens when Report is null.
            /// </summary>
            public void Update()
            {
                if (Report != null)
                {
                    Report.Location = ReportLocation;
                    Report.Size = ReportSize;

                    if (Holder != null && Delete == true)
                    {
                        if (Holder.Contains(Report))
                            Holder.Remove(Report);

                    }
                }
            }
        }

        private IContainer components;
        private Button OKButt;
        private TreeView ItemTreeView;
        private Button CancelButt;
        private CheckBox FilterInvisibelsCB;
        private GroupBox ItemGB;
        private NumericUpDown LocationXNUD;
        private GroupBox PropertieGB;
        private Label LocationXLBL;
        private Label label2;
        private Label SizeLBL;
        private Label label7;
        private Label HeightLBL;
        private NumericUpDown HeightNUD;
        private Label label9;
        private Label WidthLBL;
        private NumericUpDown WidthNUD;
        private Label LocationLBL;
        private Label label3;
        private Label LocationYLBL;
        private NumericUpDown LocationYNUD;
        private CheckBox DeleteCB;

        /// <summary>
        /// _SelectedData is the Tag of the selected item node, or null after the filter changes;
        /// _bUpdating is true only while DisplayData fills the fields.
        /// </summary>
        private ReportDisigner _Disigner;
        ReportItemBoundaries _SelectedData;

        private bool _bUpdating;

        ResourceManager _rm;
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BraleTor.PaperItemsForm));
            this.OKButt = new System.Windows.Forms.Button();
            this.ItemTreeView = new System.Windows.Forms.TreeView();
            this.CancelButt = new System.Windows.Forms.Button();
            this.FilterInvisibelsCB = new System.Windows.Forms.CheckBox();
            this.ItemGB = new System.Windows.Forms.GroupBox();
            this.LocationXNUD = new System.Windows.Forms.NumericUpDown();
            this.PropertieGB = new System.Windows.Forms.GroupBox();
            this.DeleteCB = new System.Windows.Forms.CheckBox();
            this.SizeLBL = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.HeightLBL = new System.Windows.Forms.Label();
            this.HeightNUD = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.WidthLBL = new System.Windows.Forms.Label();
            this.WidthNUD = new System.Windows.Forms.NumericUpDown();
            this.LocationLBL = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.LocationYLBL = new System.Windows.Forms.Label();
            this.LocationYNUD = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.LocationXLBL = new System.Windows.Forms.Label();
            this.ItemGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocationXNUD)).BeginInit();
            this.PropertieGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationYNUD)).BeginInit();
            this.SuspendLayout();
            // 
            // OKButt
            // 
            this.OKButt.AccessibleDescription = null;
            this.OKButt.AccessibleName = null;
            resources.ApplyResources(this.OKButt, "OKButt");
            this.OKButt.BackgroundImage = null;
            this.OKButt.Font = null;
            this.OKButt.Name = "OKButt";
            this.OKButt.UseVisualStyleBackColor = true;
            this.OKButt.Click += new System.EventHandler(this.OnOK);
            // 
            // ItemTreeView
            // 
            this.ItemTreeView.AccessibleDescription = null;
            this.ItemTreeView.AccessibleName = null;
            resources.ApplyResources(this.ItemTreeView, "ItemTreeView");
            this.ItemTreeView.BackgroundImage = null;
            this.ItemTreeView.Font = null;
            this.ItemTreeView.FullRowSelect = true;
            this.ItemTreeView.Name = "ItemTreeView";
            this.ItemTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnSelectedNodeChanged);
            // 
            // CancelButt
            // 
            this.CancelButt.AccessibleDescription = null;
            this.CancelButt.AccessibleName = null;
            resources.ApplyResources(this.CancelButt, "CancelButt");
            this.CancelButt.BackgroundImage = null;
            this.CancelButt.Font = null;
            this.CancelButt.Name = "CancelButt";
            this.CancelButt.UseVisualStyleBackColor = true;
            // 
            // FilterInvisibelsCB
            // 
            this.FilterInvisibelsCB.AccessibleDescription = null;
            this.FilterInvisibelsCB.AccessibleName = null;
            resources.ApplyResources(this.FilterInvisibelsCB, "FilterInvisibelsCB");
            this.FilterInvisibelsCB.BackgroundImage = null;
            this.FilterInvisibelsCB.Font = null;
            this.FilterInvisibelsCB.Name = "FilterInvisibelsCB";
            this.FilterInvisibelsCB.UseVisualStyleBackColor = true;
            this.FilterInvisibelsCB.CheckedChanged += new System.EventHandler(this.OnDisplayModeChanged);
            // 
            // ItemGB
            // 
            this.ItemGB.AccessibleDescription = null;
            this.ItemGB.AccessibleName = null;
            resources.ApplyResources(this.ItemGB, "ItemGB");
            this.ItemGB.BackgroundImage = null;
            this.ItemGB.Controls.Add(this.FilterInvisibelsCB);
            this.ItemGB.Controls.Add(this.ItemTreeView);
            this.ItemGB.Font = null;
            this.ItemGB.Name = "ItemGB";
            this.ItemGB.TabStop = false;
            // 
            // LocationXNUD
            // 
            this.LocationXNUD.AccessibleDescription = null;
            this.LocationXNUD.AccessibleName = null;
            resources.ApplyResources(this.LocationXNUD, "LocationXNUD");
            this.LocationXNUD.DecimalPlaces = 2;
            this.LocationXNUD.Font = null;

            this.LocationXNUD.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.LocationXNUD.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            -2147483648});
            this.LocationXNUD.Name = "LocationXNUD";
            this.LocationXNUD.ValueChanged += new System.EventHandler(this.OnBoundChanged);
            // 
            // PropertieGB
            // 
            this.PropertieGB.AccessibleDescription = null;
            this.PropertieGB.AccessibleName = null;
            resources.ApplyResources(this.PropertieGB, "PropertieGB");
            this.PropertieGB.BackgroundImage = null;
            this.PropertieGB.Controls.Add(this.DeleteCB);
            this.PropertieGB.Controls.Add(this.SizeLBL);
            this.PropertieGB.Controls.Add(this.label7);
            this.PropertieGB.Controls.Add(this.HeightLBL);
            this.PropertieGB.Controls.Add(this.HeightNUD);
            this.PropertieGB.Controls.Add(this.label9);
            this.PropertieGB.Controls.Add(this.WidthLBL);
            this.PropertieGB.Controls.Add(this.WidthNUD);
            this.PropertieGB.Controls.Add(this.LocationLBL);
            this.PropertieGB.Controls.Add(this.label3);
            this.PropertieGB.Controls.Add(this.LocationYLBL);
            this.PropertieGB.Controls.Add(this.LocationYNUD);
            this.PropertieGB.Controls.Add(this.label2);
            this.PropertieGB.Controls.Add(this.LocationXLBL);
            this.PropertieGB.Controls.Add(this.LocationXNUD);
            this.PropertieGB.Font = null;
            this.PropertieGB.Name = "PropertieGB";
            this.PropertieGB.TabStop = false;
            // 
            // DeleteCB
            // 
            this.DeleteCB.AccessibleDescription = null;
            this.DeleteCB.AccessibleName = null;
            resources.ApplyResources(this.DeleteCB, "DeleteCB");
            this.DeleteCB.BackgroundImage = null;
            this.DeleteCB.Font = null;
            this.DeleteCB.Name = "DeleteCB";
            this.DeleteCB.UseVisualStyleBackColor = true;
            this.DeleteCB.CheckedChanged += new System.EventHandler(this.OnBoundChanged);
            // 
            // SizeLBL
            // 
            this.SizeLBL.AccessibleDescription = null;
            this.SizeLBL.AccessibleName = null;
            resources.ApplyResources(this.SizeLBL, "SizeLBL");
            this.SizeLBL.Name = "SizeLBL";
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.label7.Font = null;
            this.label7.Name = "label7";
            // 
            // HeightLBL
            // 
            this.HeightLBL.AccessibleDescription = null;
            this.HeightLBL.AccessibleName = null;
            resources.ApplyResources(this.HeightLBL, "HeightLBL");
            this.HeightLBL.Font = null;
            this.HeightLBL.Name = "HeightLBL";
            // 
            // HeightNUD
            // 
            this.HeightNUD.AccessibleDescription = null;
            this.HeightNUD.AccessibleName = null;
            resources.ApplyResources(this.HeightNUD, "HeightNUD");
            this.HeightNUD.DecimalPlaces = 2;
            this.HeightNUD.Font = null;

            this.HeightNUD.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.HeightNUD.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            -2147483648});
            this.HeightNUD.Name = "HeightNUD";
            this.HeightNUD.ValueChanged += new System.EventHandler(this.OnBoundChanged);
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.label9.Font = null;
            this.label9.Name = "label9";
            // 
            // WidthLBL
            // 
            this.WidthLBL.AccessibleDescription = null;
            this.WidthLBL.AccessibleName = null;
            resources.ApplyResources(this.WidthLBL, "WidthLBL");
            this.WidthLBL.Font = null;
            this.WidthLBL.Name = "WidthLBL";
            // 
            // WidthNUD
            // 
            this.WidthNUD.AccessibleDescription = null;
            this.WidthNUD.AccessibleName = null;
            resources.ApplyResources(this.WidthNUD, "WidthNUD");
            this.WidthNUD.DecimalPlaces = 2;
            this.WidthNUD.Font = null;

            this.WidthNUD.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.WidthNUD.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            -2147483648});
            this.WidthNUD.Name = "WidthNUD";
            this.WidthNUD.ValueChanged += new System.EventHandler(this.OnBoundChanged);
            // 
            // LocationLBL
            // 
            this.LocationLBL.AccessibleDescription = null;
            this.LocationLBL.AccessibleName = null;
            resources.ApplyResources(this.LocationLBL, "LocationLBL");
            this.LocationLBL.Name = "LocationLBL";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // LocationYLBL
            // 
            this.LocationYLBL.AccessibleDescription = null;
            this.LocationYLBL.AccessibleName = null;
            resources.ApplyResources(this.LocationYLBL, "LocationYLBL");
            this.LocationYLBL.Font = null;
            this.LocationYLBL.Name = "LocationYLBL";
            // 
            // LocationYNUD
            // 
            this.LocationYNUD.AccessibleDescription = null;
            this.LocationYNUD.AccessibleName = null;
            resources.ApplyResources(this.LocationYNUD, "LocationYNUD");
            this.LocationYNUD.DecimalPlaces = 2;
            this.LocationYNUD.Font = null;

            this.LocationYNUD.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.LocationYNUD.Minimum = new decimal(new int[] {
            50000,
            0,
            0,
            -2147483648});
            this.LocationYNUD.Name = "LocationYNUD";
            this.LocationYNUD.ValueChanged += new System.EventHandler(this.OnBoundChanged);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // LocationXLBL
            // 
            this.LocationXLBL.AccessibleDescription = null;
            this.LocationXLBL.AccessibleName = null;
            resources.ApplyResources(this.LocationXLBL, "LocationXLBL");
            this.LocationXLBL.Font = null;
            this.LocationXLBL.Name = "LocationXLBL";
            // 
            // PaperItemsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.PropertieGB);
            this.Controls.Add(this.ItemGB);
            this.Controls.Add(this.CancelButt);
            this.Controls.Add(this.OKButt);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PaperItemsForm";
            this.ShowInTaskbar = false;
            this.ItemGB.ResumeLayout(false);
            this.ItemGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LocationXNUD)).EndInit();
            this.PropertieGB.ResumeLayout(false);
            this.PropertieGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HeightNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WidthNUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocationYNUD)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public PaperItemsForm(ReportDisigner disigner)
        {
            InitializeComponent();

            // Supplies the localized captions for the three root nodes.
            _rm = new ResourceManager("BraleTor.LocalStrings.Strings", Assembly.GetExecutingAssembly());

            _Disigner = disigner;

            _SelectedData = null;

            _bUpdating = false;

            // The initial filter state is whatever the designer resources gave the checkbox.
            LoadItems(FilterInvisibelsCB.Checked);

            PropertieGB.Enabled = false;

            this.AcceptButton = OKButt;
            // Giving the buttons a DialogResult lets them close the dialog. OK still raises Click,
            // and so OnOK, while Cancel closes without applying any snapshot.
            this.AcceptButton.DialogResult = DialogResult.OK;

            this.CancelButton = CancelButt;
            this.CancelButton.DialogResult = DialogResult.Cancel; ;

        }

        /// <summary>
        /// Clears and rebuilds the tree. With bOnlyInvisibles false every item is listed, and with
        /// true only the items IsInvisible reports. Each snapshot records the section list its item
        /// came from, so a deletion removes it from the right section.
        /// </summary>
        private void LoadItems(bool bOnlyInvisibles)
        {
            ItemTreeView.Nodes.Clear();

            TreeNode tn = new TreeNode(_rm.GetString("ReportHeader"));
            foreach (BaseReport br in _Disigner.ReportPage.ReportHeadItems)
            {

                if (IsInvisible(br, ReportDisigner.PagePart.PageHeader) || bOnlyInvisibles == false)
                {
                    TreeNode node = new TreeNode(_Disigner.GetReportName(br));
                    node.Tag = new ReportItemBoundaries(br, br.Location, br.Size, _Disigner.ReportPage.ReportHeadItems);

                    tn.Nodes.Add(node);
                }
            }
            ItemTreeView.Nodes.Add(tn);

            tn = new TreeNode(_rm.GetString("ReportBody"));
            foreach (BaseReport br in _Disigner.ReportPage.ReportBodyItems)
            {
                if (IsInvisible(br, ReportDisigner.PagePart.PageBody) || bOnlyInvisibles == false)
                {
                    TreeNode node = new TreeNode(_Disigner.GetReportName(br));
                    node.Tag = new ReportItemBoundaries(br, br.Location, br.Size, _Disigner.ReportPage.ReportBodyItems);

                    tn.Nodes.Add(node);
                }
            }
            ItemTreeView.Nodes.Add(tn);

            tn = new TreeNode(_rm.GetString("ReportFeeter"));
            foreach (BaseReport br in _Disigner.ReportPage.ReportFeetItems)
            {
                if (IsInvisible(br, ReportDisigner.PagePart.PageFeeter) || bOnlyInvisibles == false)
                {
                    TreeNode node = new TreeNode(_Disigner.GetReportName(br));
                    node.Tag = new ReportItemBoundaries(br, br.Location, br.Size, _Disigner.ReportPage.ReportFeetItems);

                    tn.Nodes.Add(node);
                }
            }
            ItemTreeView.Nodes.Add(tn);

            ItemTreeView.ExpandAll();
        }


        /// <summary>
        /// An item counts as invisible when either the horizontal or the vertical test fails.
        /// </summary>
        private bool IsInvisible(BaseReport br, ReportDisigner.PagePart part)
        {
            return (!IsHorizontalVisible(br)) || (!IsVerticalVisible(br, part));

        }

        /// <summary>
        /// Example: X = -30 and Width = 20 give -10 &lt; 0, so the item is outside. An item
        /// starting exactly at the paper width still passes, because the comparison is strict.
        /// </summary>
        private bool IsHorizontalVisible(BaseReport br)
        {
            if (br.Location.X + br.Size.Width < 0)
                return false;

            if (br.Location.X > _Disigner.ReportPage.PaperSize.Width)
                return false;

            return true;
        }

        /// <summary>
        /// Only the header case can return false: the item must overlap the band from 0 to
        /// TopBorder. For example, Y = -5 with Height = 5 ends at 0 and is hidden, and Y =
        /// TopBorder is hidden. Body and footer items always pass here, so only the horizontal test
        /// can hide them.
        /// </summary>
        private bool IsVerticalVisible(BaseReport br, ReportDisigner.PagePart part)
        {
            switch (part)
            {
                case ReportDisigner.PagePart.PageHeader:
                    if (br.Location.Y + br.Size.Height <= 0)
                        return false;
                    if (br.Location.Y >= _Disigner.ReportPage.TopBorder)
                        return false;

                    break;
                case ReportDisigner.PagePart.PageBody:
                    if (br.Location.Y + br.Size.Height <= _Disigner.ReportPage.TopBorder)
                        return true;

                    break;
                case ReportDisigner.PagePart.PageFeeter:
                    if (br.Location.Y + br.Size.Height <= 0)
                        return true;

                    break;
            }


            return true;
        }

        /// <summary>
        /// Root nodes carry no Tag, so selecting one disables the editing group while leaving
        /// _SelectedData unchanged.
        /// </summary>
        private void OnSelectedNodeChanged(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag is ReportItemBoundaries)
            {
                PropertieGB.Enabled = true;
                _SelectedData = e.Node.Tag as ReportItemBoundaries;
                DisplayData();
            }
            else
                PropertieGB.Enabled = false;
        }

        /// <summary>
        /// The NumericUpDown fields accept -50000 to 50000 with two decimals, and setting a value
        /// outside that range throws. The catch then zeroes the four bounds and leaves DeleteCB as
        /// it was. Because _bUpdating is true, none of these assignments reach the snapshot.
        /// </summary>
        private void DisplayData()
        {
            _bUpdating = true;
            if (_SelectedData != null)
            {
                try
                {
                    LocationXNUD.Value = (decimal)_SelectedData.ReportLocation.X;
                    LocationYNUD.Value = (decimal)_SelectedData.ReportLocation.Y;

                    WidthNUD.Value = (decimal)_SelectedData.ReportSize.Width;
                    HeightNUD.Value = (decimal)_SelectedData.ReportSize.Height;

                    DeleteCB.Checked = _SelectedData.Delete;
                }
                catch (Exception) // Ignored
                {
                    LocationXNUD.Value = 0;
                    LocationYNUD.Value = 0;

                    WidthNUD.Value = 0;
                    HeightNUD.Value = 0;
                }
            }
            else
            {
                LocationXNUD.Value = 0;
                LocationYNUD.Value = 0;

                WidthNUD.Value = 0;
                HeightNUD.Value = 0;
            }

            _bUpdating = false;

        }

        /// <summary>
        /// The selection is cleared before the reload so the fields reset to zero while no snapshot
        /// is attached; the rebuilt tree gets fresh snapshots from the items' current bounds.
        /// </summary>
        private void OnDisplayModeChanged(object sender, EventArgs e)
        {
            _SelectedData = null;
            DisplayData();

            LoadItems(FilterInvisibelsCB.Checked);
        }

        /// <summary>
        /// Shared by all four numeric fields and the delete box. Every change copies all five
        /// values into the snapshot, converting decimal to float.
        /// </summary>
        private void OnBoundChanged(object sender, EventArgs e)
        {
            if (_SelectedData != null)
            {
                if (_bUpdating == false)
                {
                    _SelectedData.ReportLocation.X = (Single)LocationXNUD.Value;
                    _SelectedData.ReportLocation.Y = (Single)LocationYNUD.Value;

                    _SelectedData.ReportSize.Width = (Single)WidthNUD.Value;
                    _SelectedData.ReportSize.Height = (Single)HeightNUD.Value;

                    _SelectedData.Delete = DeleteCB.Checked;
                }
            }
        }

        /// <summary>
        /// Runs before the dialog closes with DialogResult.OK, so the items are updated by the time
        /// ShowDialog returns.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            UpdateData(ItemTreeView.Nodes);
        }

        /// <summary>
        /// Depth-first walk over every node. Root nodes have no snapshot and are only recursed
        /// into, and the recursion stops at nodes without children.
        /// </summary>
        private void UpdateData(TreeNodeCollection start)
        {
            for (int i = 0; i < start.Count; i++)
            {
                if (start[i].Tag is ReportItemBoundaries)
                {
                    (start[i].Tag as ReportItemBoundaries).Update();
                }

                UpdateData(start[i].Nodes);
            }
        }

    }
}
