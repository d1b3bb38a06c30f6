/*
 * A dialog that lists ImportData entries in a grid, lets the user tick which to import and edit
 * their import names, and writes these edits back into the same array when the import button is
 * pressed. ImportData must be assigned before the button is clicked, because the click handler
 * walks that array row by row.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

namespace VisualizationEditor
{
	public class ImportMenuForm: Form
	{
		System.ComponentModel.IContainer components;
		Button ImportButt;
		DataGridView ImportDGV;
		DataGridViewTextBoxColumn OriginalNameColumn;
		DataGridViewCheckBoxColumn ImportColumn;
		DataGridViewTextBoxColumn ImportNameColumn;

		public ImportMenuForm()
		{
			InitializeComponent();
		}

		private ImportData[] _ImportData;
		/// <summary>
		/// Fügt der DataGridView Neuen Import daten hinzu oder löscht ältere daten.
		/// </summary>
		public ImportData[] ImportData
		{
			get
			{
				return _ImportData; 
			}
			set
			{
				// Rows are rebuilt in array order, so grid row i stands for array element i; the
				// grid does not let users add or delete rows, which keeps that match.
				_ImportData = value;
				ImportDGV.Rows.Clear();
				for (int i = 0; i < _ImportData.Length; i++)
				{
					ImportDGV.Rows.Add(_ImportData[i].OriginalName, _ImportData[i].Import, _ImportData[i].ImportName);
				}
			}
		}

		/// <summary>
		/// Übernimt die Daten in die ImportData Liste und setzt den Return value auf ok.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImportButt_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < _ImportData.Length; i++)
			{
				// Column 1 is the checkbox column and column 2 the editable name column, in the
				// order InitializeComponent adds them.
				_ImportData[i].Import = (bool)ImportDGV[1,i].Value;
				_ImportData[i].ImportName = (string)ImportDGV[2, i].Value;
			}
			// Setting DialogResult on a form shown modally closes it and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen. 
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportMenuForm));
            this.ImportButt = new System.Windows.Forms.Button();
            this.ImportDGV = new System.Windows.Forms.DataGridView();
            this.OriginalNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ImportNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ImportDGV)).BeginInit();
            this.SuspendLayout();
            //
            // ImportButt
            //
            resources.ApplyResources(this.ImportButt, "ImportButt");
            this.ImportButt.Name = "ImportButt";
            this.ImportButt.UseVisualStyleBackColor = true;
            this.ImportButt.Click += new System.EventHandler(this.ImportButt_Click);
            //
            // ImportDGV
            //
            this.ImportDGV.AllowUserToAddRows = false;
            this.ImportDGV.AllowUserToDeleteRows = false;
            this.ImportDGV.AllowUserToResizeColumns = false;
            this.ImportDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ImportDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.OriginalNameColumn,
            this.ImportColumn,
            this.ImportNameColumn});
            this.ImportDGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            resources.ApplyResources(this.ImportDGV, "ImportDGV");
            this.ImportDGV.Name = "ImportDGV";
            this.ImportDGV.RowHeadersVisible = false;
            //
            // OriginalNameColumn
            //
            this.OriginalNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.OriginalNameColumn, "OriginalNameColumn");
            this.OriginalNameColumn.Name = "OriginalNameColumn";
            this.OriginalNameColumn.ReadOnly = true;
            //
            // ImportColumn
            //
            resources.ApplyResources(this.ImportColumn, "ImportColumn");
            this.ImportColumn.Name = "ImportColumn";
            //
            // ImportNameColumn
            //
            this.ImportNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ImportNameColumn, "ImportNameColumn");
            this.ImportNameColumn.Name = "ImportNameColumn";
            //
            // ImportMenuForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ImportDGV);
            this.Controls.Add(this.ImportButt);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportMenuForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.ImportDGV)).EndInit();
            this.ResumeLayout(false);

		}


		#endregion
	}
}
