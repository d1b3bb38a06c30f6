/*
 * Overlays spectra from CFD files and JCamp files on one ZedGraph pane supplied by the compare
 * module base class. The add button opens a file dialog, and each chosen file goes either through
 * the CFD path, which reads a DADFile and a SpectrumContainer and samples the DAD matrix at the
 * reference time, or through the JCamp path, which builds a SearchSpectra from the file. Each new
 * curve is compared with the first entry in _AddedChromatograms, and the match percentage is
 * appended to its legend label. After each addition the colors are reapplied, the X axis is
 * rescaled to span all curves, and the graph is redrawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Resources;

using SolbeVo;
using SolbeVo.Chromatogramm;
using SolbeVo.DADContainer;
using System.Reflection;

using CustomControls.Controls;
using System.Drawing.Printing;

using RALRONEX;
using DADView;


using CompareModule;

using ZedGraph;
namespace ChrReprocess2
{
	public class CompareSpectraForm : CompareModule.CompareModule
	{
		/// <summary>
		/// Supplies the localized title, axis caption and error message texts, looked up in
		/// MainForm's assembly.
		/// </summary>
		ResourceManager rm = new ResourceManager("ChrReprocess2.Strings.Strings", typeof(MainForm).Assembly);
		/// <summary>
		/// Standard Constructor
		/// </summary>
		public CompareSpectraForm() : base()
		{
		}
		/// <summary>
		/// Constructor for adding a spectrum
		/// </summary>
		/// <param name="sc">The <see cref="SpectrumContainer"/> to be added</param>
		/// <param name="DADReference">The <see cref="DADFile"/> derived from the <see cref="SpectrumContainer"/></param>
		/// <param name="Name">The filename of the <see cref="SpectrumContainer"/></param>
		public CompareSpectraForm(SpectrumContainer sc, DADFile DADReference, string Name) : this()
		{
			// add the Spectrum
			AddSpectra(sc, DADReference, Name);
		}

		/// <summary>
		/// Opens a dialog for adding spectra
		/// </summary>
		/// <param name="sender">Information about the sender object.</param>
		/// <param name="e">Event arguments for finding additional information.</param>
		protected override void OnAddButtonClicked(object sender, System.EventArgs e)
		{
			// The dialog allows several files, adds a JCamp entry to the existing filter string,
			// and starts in the folder of the last file that was added.
			RALRONEX.OpenChromStarFileDlg dlg = new OpenChromStarFileDlg();
			((OpenFileDialogEx)dlg).OpenDialog.Multiselect = true;
			((OpenFileDialogEx)dlg).OpenDialog.Filter += "|JCamp Files (*.dx; *.jdx)|*.dx;*.jdx";
			dlg.SetOpenTyp(PreviewControl.DisplayTyp.SpectrumSelection);
			if(_OpenDlgStartUpPath != null)
				((OpenFileDialogEx)dlg).OpenDialog.InitialDirectory = _OpenDlgStartUpPath;
			if(((OpenFileDialogEx)dlg).ShowDialog(this) == DialogResult.OK)
			{
				// An exception thrown here ends processing of the remaining selected files without
				// any message.
				try
				{
					List<string> tFileOpenList = new List<string>();
					tFileOpenList.AddRange(((OpenFileDialogEx)dlg).OpenDialog.FileNames);
					// With several files, each CFD's channel comes from its first history entry
					// and not from the dialog's selection, and the DADFile read here is passed on
					// so it is not read again.
					if(tFileOpenList.Count > 1)
					{
						foreach(string FileName in tFileOpenList)
						{
							switch(Path.GetExtension(FileName).ToUpper())
							{
								case ".CFD":
									DADFile dad = new DADFile();
									try
									{
										// A nonzero return from Read counts as a failure, and the
										// exception routes it into the catch that skips this file.
										if(dad.Read(FileName) != 0)
											throw new Exception("");
									}
									catch
									{
										continue;
									}
									List<FileIOWrapped.cstar_history_entry_wr> HistoryRead = FileIOWrapped.History(FileName, FileIOWrapped.SPECTRUM);
									if(HistoryRead == null || HistoryRead.Count <= 0)
										continue;
									// A file with no spectrum history entries was already skipped
									// by the check above, so index 0 exists here.
									AddSpectra(FileName, (int)(HistoryRead[0].unAffiliation), dad);
									_OpenDlgStartUpPath = Path.GetDirectoryName(FileName);
									// This break leaves only the switch, so the loop moves on to
									// the next file.
									break;
								case ".DX":
								case ".JDX":
									AddJCampSpectra(FileName);
									_OpenDlgStartUpPath = Path.GetDirectoryName(FileName);
									break;
							}
						}
					}
					else
					{
						// A single file uses the affiliation chosen in the dialog preview and
						// passes a null DADFile so AddSpectra reads it. The start folder is
						// updated even when the extension matches no case.
						switch(Path.GetExtension(tFileOpenList[0]).ToUpper())
						{
							case ".CFD":
								AddSpectra(tFileOpenList[0], dlg.SelectedAffiliation, null);
								break;
							case ".DX":
							case ".JDX":
								AddJCampSpectra(tFileOpenList[0]);
								break;
						}
						_OpenDlgStartUpPath = Path.GetDirectoryName(tFileOpenList[0]);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		#region Interface to the base class
		/// <summary>
		/// Implementierung for getting the title
		/// </summary>
		/// <returns>"Compare Spectra"</returns>
		protected override string GetTitle()
		{
			return rm.GetString("CompareSpectra");
		}

		/// <summary>
		/// Interface implementation for the axis caption
		/// </summary>
		/// <returns>Axis caption</returns>
		protected override string GetXAxeCaption()
		{
			return rm.GetString("SpectrumXAxisCaption");
		}
		#endregion

		#region Own Functions
		/// <summary>
		/// Adds a spectrum from a CFD-file
		/// </summary>
		/// <param name="FileName">The filename of the CFD</param>
		/// <param name="nAffiliation">The Channel number in the CFD</param>
		/// <param name="dad">An optional <see cref="DADFile"/>. If <see cref="DADFile"/> == <b>null</b> this function will create its DADFile from the chrommatogram.</param>
		void AddSpectra(string FileName, int nAffiliation, DADFile dad)
		{
			try
			{
				// The multi-file path passes a DADFile it has already read, and only a null one is
				// loaded here.
				if(dad == null)
				{
					dad = new DADFile();
					if(dad.Read(FileName) != 0)
						throw new Exception("Can not load DAD.");
				}
				// A negative affiliation falls back to channel 1, so -1 becomes 1.
				if(nAffiliation < 0)
					nAffiliation = 1;
				SpectrumContainer sc = new SpectrumContainer();
				if(sc.Read(FileName,nAffiliation) != 0)
					throw new Exception("Can not load the Spectrum.");
				AddSpectra(sc, dad, FileName);
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Each curve is shifted by the per-curve offset times the number of curves already added,
		/// so with two curves present and _fOffsetX of 5 the X shift is 10.
		/// </summary>
		void AddSpectra(SpectrumContainer sc, DADFile dad, string DisplayFileName)
		{
			float realTime;
			float fOffsetTotalX = _fOffsetX * _AddedChromatograms.Count;
			float fOffsetTotalY = _fOffsetY * _AddedChromatograms.Count;
			// A value of -1 means no match factor was computed, and the label then has no
			// percentage.
			float fSimillarity = -1f;
			SearchForSpectraForm.SearchSpectra Spectrum, CmpSpectrum;
			// Storing the DADFile in the container's Tag lets a later addition rebuild a
			// SearchSpectra from this curve when it is the reference.
			sc.Tag = dad;
			LineItem Line;

			StockPointList Points = new StockPointList();
			/* Calc Match factor */
			try
			{
				if(_AddedChromatograms.Count > 0)
				{
					// The reference is always the first added curve. CFD curves carry a
					// SpectrumContainer Tag and JCamp curves a SearchSpectra Tag. The first curve
					// added gets no comparison.
					if(((CurveItem)(_AddedChromatograms[0])).Tag is SpectrumContainer)
					{
						CmpSpectrum = new SearchForSpectraForm.SearchSpectra(((CurveItem)(_AddedChromatograms[0])).Tag as SpectrumContainer, (((CurveItem)(_AddedChromatograms[0])).Tag as SpectrumContainer).Tag as DADFile);
						Spectrum = new SearchForSpectraForm.SearchSpectra(sc, dad);
						fSimillarity = SearchForSpectraForm.CompareSpectrum(CmpSpectrum, Spectrum, Transformation.GetNormIndex(CmpSpectrum.Data));
					}
					else if(((CurveItem)(_AddedChromatograms[0])).Tag is SearchForSpectraForm.SearchSpectra)
					{
						CmpSpectrum = ((CurveItem)(_AddedChromatograms[0])).Tag as SearchForSpectraForm.SearchSpectra;
						Spectrum = new SearchForSpectraForm.SearchSpectra(sc, dad);
						fSimillarity = SearchForSpectraForm.CompareSpectrum(CmpSpectrum, Spectrum, Transformation.GetNormIndex(CmpSpectrum.Data));
					}
				}
			}
			catch(Exception)
			{

			}
			/* End calc match factor */

			realTime = sc.m_fRefTime * 60000 / dad.m_nSlirt;
			// One point per diode j: X is that diode's wavelength and Y is the DAD value at the
			// chosen row, both with the stacking offsets added.
			for(int j = 0; j < dad.m_nSpecNo; j++)
				Points.Add(new PointPair(DADView.PlotObj.GetWaveFromDiode(dad, j) + fOffsetTotalX, dad.m_DADData[(int)realTime, j] + fOffsetTotalY));

			// A similarity of 0.9734 gives a label of "name.cfd (97.34%)".
			Line = _Graph.GraphPane.AddCurve(
				Path.GetFileName(DisplayFileName) + (fSimillarity >= 0 ? " (" + (fSimillarity * 100).ToString("N2")  + "%)" : "" ),
				Points, Color.Blue, SymbolType.Default);
			Line.Line.IsAntiAlias = true;
			Line.Line.IsSmooth = true;
			// The container Tag is what the comparison code checks when this curve is the
			// reference.
			Line.Tag = sc;
			_AddedChromatograms.Add(Line);
			ApplyColors();
			_Graph.GraphPane.XAxis.Scale.Min = GetMinScaling();
			_Graph.GraphPane.XAxis.Scale.Max = GetMaxScaling();

			_Graph.GraphPane.AxisChange();
			_Graph.Invalidate();
		}

		/// <summary>
		/// Any failure while reading or plotting the JCamp file shows an error box naming the file,
		/// whereas CFD read failures are silent.
		/// </summary>
		void AddJCampSpectra(string FileName)
		{
			LineItem spectrumLine;
			float fSimillarity = -1f;
			try
			{
				SearchForSpectraForm.SearchSpectra fromFile, cmp;
				fromFile = new SearchForSpectraForm.SearchSpectra(FileName);
/* Calc Match factor */
				try
				{
					if(_AddedChromatograms.Count > 0)
					{
						if(((CurveItem)(_AddedChromatograms[0])).Tag is SpectrumContainer)
						{
							cmp = new SearchForSpectraForm.SearchSpectra(((CurveItem)(_AddedChromatograms[0])).Tag as SpectrumContainer, (((CurveItem)(_AddedChromatograms[0])).Tag as SpectrumContainer).Tag as DADFile);
							fSimillarity = SearchForSpectraForm.CompareSpectrum(cmp, fromFile, Transformation.GetNormIndex(cmp.Data));
						}
						else if(((CurveItem)(_AddedChromatograms[0])).Tag is SearchForSpectraForm.SearchSpectra)
						{
							cmp = ((CurveItem)(_AddedChromatograms[0])).Tag as SearchForSpectraForm.SearchSpectra;
							fSimillarity = SearchForSpectraForm.CompareSpectrum(cmp, fromFile, Transformation.GetNormIndex(cmp.Data));
						}
					}
				}
				catch(Exception)
				{

				}
				spectrumLine = fromFile.GetSpectrumLine(Path.GetFileName(FileName) + (fSimillarity >= 0 ? " (" + (fSimillarity * 100).ToString("N2")  + "%)" : "" ), Color.Black);
				// Tagging the line with the SearchSpectra lets the reference check match it when
				// this is the first curve.
				spectrumLine.Tag = fromFile;
				Graph.GraphPane.CurveList.Add(spectrumLine);
				_AddedChromatograms.Add(spectrumLine);
				ApplyColors();
				_Graph.GraphPane.XAxis.Scale.Min = GetMinScaling();
				_Graph.GraphPane.XAxis.Scale.Max = GetMaxScaling();

				_Graph.GraphPane.AxisChange();
				_Graph.Invalidate();
			}
			catch
			{
				MessageBox.Show(this, rm.GetString("CanNotOpenFilePart1") + FileName + rm.GetString("CanNotOpenFilePart2"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Gets the minimum value for the x axis scaling
		/// </summary>
		/// <returns>The minimum</returns>
		float GetMinScaling()
		{
			// Each curve's first point is taken as its smallest X, which relies on ascending X
			// order. Curves with two or fewer points are ignored. Because fRet starts at 0, a
			// qualifying first curve replaces it, but if the first curve does not qualify the
			// result stays at most 0. For first X values 190 and 200 the result is 190.
			float fRet=0;
			if(_AddedChromatograms.Count > 0)
			{
				if(((CurveItem)_AddedChromatograms[0]).Points.Count > 2)
					fRet = (float)((CurveItem)_AddedChromatograms[0]).Points[0].X;
				for(int i = 0; i < _AddedChromatograms.Count; i++)
				{
					if(((CurveItem)_AddedChromatograms[i]).Points.Count > 2)
						fRet = Math.Min( fRet, (float)((CurveItem)_AddedChromatograms[i]).Points[0].X);
				}
			}
			return fRet;
		}

		/// <summary>
		/// Gets the maximum value for the x axis scaling
		/// </summary>
		/// <returns>The maximum</returns>
		float GetMaxScaling()
		{
			// This mirrors GetMinScaling using each curve's last point. With no qualifying curve
			// the result is 0, and if only later curves qualify the start value of 0 joins the
			// maximum.
			float fRet = 0;
			if(_AddedChromatograms.Count > 0)
			{
				if(((CurveItem)_AddedChromatograms[0]).Points.Count > 2)
					fRet = (float)((CurveItem)_AddedChromatograms[0]).Points[((CurveItem)_AddedChromatograms[0]).Points.Count-1].X;
				for(int i = 0; i < _AddedChromatograms.Count; i++)
				{
					if(((CurveItem)_AddedChromatograms[i]).Points.Count > 2)
						fRet = Math.Max( fRet, (float)((CurveItem)_AddedChromatograms[i]).Points[((CurveItem)_AddedChromatograms[i]).Points.Count-1].X);
				}
			}
			return fRet;
		}
		#endregion

		#region Windows.Form designer members
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit dispose, before the base
			// class releases its own resources.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets only the designer layout: font-based autoscaling, a 548 by 302 client area and the
		/// form name.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(548, 302);
			this.Name = "CompareSpectraForm";
			this.Text = "CompareSpectraForm";
			
			this.ResumeLayout(false);
		}
		#endregion
	}
}
