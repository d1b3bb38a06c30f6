/*
 * Holds the settings of a calibration grid report box: peaks shown (all, or a list built by name
 * or number), item height and items per line. Added peaks go into _PeakList and are mirrored in
 * the ListBox, whose editing controls the radio buttons enable or disable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuasaLix
{
	public partial class ReportCalibrationGridPropertie : ReportBoxPropertie
	{
		#region Variables membres
		protected List<CalibrationGrid.PeakIdentifyer> _PeakList;
		#endregion

		#region Constructeurs
		public ReportCalibrationGridPropertie()
		{
			InitializeComponent();

			// Starts disabled because the designer checks AllPeakRB by default.
			EnablePeakList(false);
		}
		#endregion

		#region Gestion des évènements
		private void OnPeakIdentificationChanged(object sender, EventArgs e)
		{
			if (AllPeakRB.Checked)
				EnablePeakList(false);
			else
				EnablePeakList(true);
		}
		public void EnablePeakList(bool bEnable)
		{
			PeakList.Enabled = bEnable;
			InsertPeakGB.Enabled = bEnable;
		}

		private void OnAddPeak(object sender, EventArgs e)
		{
			if (PeakNameRB.Checked)
			{
				AddPeak(PeakTagTXT.Text);
			}
			else
			{
				Int32 peakNo;
				// In number mode, text that does not parse is ignored without notice.
				if (Int32.TryParse(PeakTagTXT.Text, out peakNo))
				{
					AddPeak(peakNo);
				}
			}
		}
		public void AddPeak(Int32 nPeakNo)
		{
			if (_PeakList == null)
				_PeakList = new List<CalibrationGrid.PeakIdentifyer>();
			// The typed number is stored one lower, so entering 1 stores 0.
			_PeakList.Add(new CalibrationGrid.PeakIdentifyer(nPeakNo-1));
			AddItemsToList(_PeakList[_PeakList.Count - 1]);
		}
		public void AddPeak(string Name)
		{
			if (_PeakList == null)
				_PeakList = new List<CalibrationGrid.PeakIdentifyer>();
			_PeakList.Add(new CalibrationGrid.PeakIdentifyer(Name));
			AddItemsToList(_PeakList[_PeakList.Count - 1]);
		}
		private void AddItemsToList(CalibrationGrid.PeakIdentifyer item)
		{
			try
			{
				PeakList.Items.Add(item);
			}
			catch (Exception)
			{
				// If the ListBox rejects the item, it is removed again so both lists stay in step.
				_PeakList.Remove(item);
			}
		}
		#endregion

		#region Propriétés
		public List<CalibrationGrid.PeakIdentifyer> PeakIdentificationList
		{
			get
			{
				// Gives null whenever all peaks is chosen, even if a list was built.
				if (AllPeakRB.Checked)
					return null;
				return _PeakList;
			}
			set
			{
				_PeakList = value;
				PeakList.Items.Clear();
				if (_PeakList != null)
				{
					for (Int32 i = 0; i < _PeakList.Count; i++)
						PeakList.Items.Add(_PeakList[i]);
				}
			}
		}
		public float ItemHeight
		{
			get { return (float)ItemHeightNUD.Value; }
			// Values outside 0 to 300 make the NumericUpDown throw.
			set { ItemHeightNUD.Value = (decimal)value; }
		}
		public Int32 ItemsPerLine
		{
			get { return (Int32)ItemsPerLineNUD.Value; }
			set { ItemsPerLineNUD.Value = (decimal)value; }
		}
		#endregion
	}
}
