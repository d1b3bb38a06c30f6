/*
 * Shows a list of ConfigurationOptionalParameter items in a five-column grid and reads the edited
 * rows back. SetParamter fills the grid and GetParamter builds a new list from it. Both map
 * columns by index in the order Command, Parameter, Programmable, CommandName, ParameterUnit, so
 * the column order set in InitializeComponent must match both methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using RALRONEX;
using SolbeVo.Configuration;

namespace SytaRio
{
    public class OptionalParameters : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private DataGridView OpionalParametersDGV;
        private DataGridViewTextBoxColumn Command;
        private DataGridViewTextBoxColumn Parameter;
        private DataGridViewCheckBoxColumn Programmable;
        private DataGridViewTextBoxColumn CommandName;
        private DataGridViewTextBoxColumn ParameterUnit;

        public OptionalParameters()
        {
            InitializeComponent();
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
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(OptionalParameters));
            this.OpionalParametersDGV = new global::RALRONEX.DoubleBufferedDataGrid();
            this.Command = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Parameter = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Programmable = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CommandName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterUnit = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            ((global::System.ComponentModel.ISupportInitialize)(this.OpionalParametersDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // OpionalParametersDGV
            // 
            this.OpionalParametersDGV.AccessibleDescription = null;
            this.OpionalParametersDGV.AccessibleName = null;
            resources.ApplyResources(this.OpionalParametersDGV, "OpionalParametersDGV");
            this.OpionalParametersDGV.BackgroundImage = null;
            this.OpionalParametersDGV.ColumnHeadersHeightSizeMode = global::System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.OpionalParametersDGV.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] {
            this.Command,
            this.Parameter,
            this.Programmable,
            this.CommandName,
            this.ParameterUnit});
            this.OpionalParametersDGV.EditMode = global::System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.OpionalParametersDGV.Font = null;
            this.OpionalParametersDGV.Name = "OpionalParametersDGV";
            this.OpionalParametersDGV.RowHeadersVisible = false;
            // 
            // Command
            // 
            resources.ApplyResources(this.Command, "Command");
            this.Command.Name = "Command";
            // 
            // Parameter
            // 
            resources.ApplyResources(this.Parameter, "Parameter");
            this.Parameter.Name = "Parameter";
            // 
            // Programmable
            // 
            resources.ApplyResources(this.Programmable, "Programmable");
            this.Programmable.Name = "Programmable";
            // 
            // CommandName
            // 
            resources.ApplyResources(this.CommandName, "CommandName");
            this.CommandName.Name = "CommandName";
            // 
            // ParameterUnit
            // 
            resources.ApplyResources(this.ParameterUnit, "ParameterUnit");
            this.ParameterUnit.Name = "ParameterUnit";
            // 
            // OptionalParameters
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.OpionalParametersDGV);
            this.DoubleBuffered = true;
            this.Font = null;
            this.Name = "OptionalParameters";
            ((global::System.ComponentModel.ISupportInitialize)(this.OpionalParametersDGV)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clears the grid first, so a null or empty list leaves it empty; otherwise it adds all
        /// rows in one call and fills each cell by column index.
        /// </summary>
        public void SetParamter(List<ConfigurationOptionalParameter> value)
        {
            OpionalParametersDGV.Rows.Clear();
            if (value == null) return;
            if (value.Count <= 0) return;
            OpionalParametersDGV.Rows.Add(value.Count);
            for (int i = 0; i < value.Count; i++)
            {
                OpionalParametersDGV[0, i].Value = value[i].Command;
                OpionalParametersDGV[1, i].Value = value[i].Paramter;
                OpionalParametersDGV[2, i].Value = value[i].Programmable;
                OpionalParametersDGV[3, i].Value = value[i].Name;
                OpionalParametersDGV[4, i].Value = value[i].Units;
            }

        }

        /// <summary>
        /// Returns a new list, and the outer catch drops any row whose conversion fails. A row is
        /// skipped when Command is null, when Command is empty and Parameter is null, when both are
        /// empty, or when a text cell holds a non-string. For example, Command "A" with Parameter
        /// "" is kept, while Command "" with Parameter "" is dropped.
        /// </summary>
        public List<ConfigurationOptionalParameter> GetParamter()
        {
            ConfigurationOptionalParameter param;
            List<ConfigurationOptionalParameter> opList = new List<ConfigurationOptionalParameter>();
            for (int i = 0; i < OpionalParametersDGV.Rows.Count; i++)
            {
                try
                {
                    param = new ConfigurationOptionalParameter();
                    param.Command = (string)OpionalParametersDGV[0, i].Value;
                    param.Paramter = (string)OpionalParametersDGV[1, i].Value;
                    try
                    {
                        // An unchecked checkbox cell can hold null, so a failed cast is read as
                        // false instead of dropping the row.
                        param.Programmable = (bool)OpionalParametersDGV[2, i].Value;
                    }
                    catch (Exception)
                    {
                        param.Programmable = false;
                    }
                    param.Name = (string)OpionalParametersDGV[3, i].Value;
                    param.Units = (string)OpionalParametersDGV[4, i].Value;
                    if (param.Command.Length <= 0 && param.Paramter.Length <= 0) throw new Exception();
                    opList.Add(param);
                }
                catch (Exception)
                {
                    
                } 
            }
            return opList;
        }
       
    }
}
