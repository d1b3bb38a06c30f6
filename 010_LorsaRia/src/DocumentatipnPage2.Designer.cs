using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


namespace LorsaRia
{
    partial class DocumentatipnPage2
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel flpDocumentTable;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DocumentatipnPage2));
            this.flpDocumentTable = new FlowLayoutPanel();
            this.DocumentationHeaderLBL = new Label();
            this.SuspendLayout();
            // 
            // flpDocumentTable
            // 
            resources.ApplyResources(this.flpDocumentTable, "flpDocumentTable");
            this.flpDocumentTable.Name = "flpDocumentTable";
            // 
            // DocumentationHeaderLBL
            // 
            resources.ApplyResources(this.DocumentationHeaderLBL, "DocumentationHeaderLBL");
            this.DocumentationHeaderLBL.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(111)))), ((int)(((byte)(179)))));
            this.DocumentationHeaderLBL.Name = "DocumentationHeaderLBL";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.DocumentationHeaderLBL);
            this.Controls.Add(this.flpDocumentTable);
            this.DoubleBuffered = true;
            this.Name = "DocumentatipnPage2";
            this.Paint += new PaintEventHandler(OnPaint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            MethodCtrl.DrawSeperator(e.Graphics, DocumentationHeaderLBL.Top + DocumentationHeaderLBL.Height / 2 + 1, DocumentationHeaderLBL.Right + 3, this.Width - 30);
        }
        internal Label DocumentationHeaderLBL;

        #endregion
    }
}
