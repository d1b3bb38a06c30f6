/*
 * Menu and toolbar command handlers for the main window, each working on the file view control
 * that GetActiveControl returns for the selected tab. Most handlers do nothing when no control is
 * active, and the diode-array commands also do nothing when that control has no DADContainerView.
 * Otherwise they open a dialog seeded from the view's current values and, on OK, write the results
 * back, then reload or redraw and set MarkedAsChanged. Closing goes through CloseFile, which asks
 * to save a changed file under any license except Light and then disposes the control and its tab.
 * Per-tab toolbar state is kept in each TabPage.Tag and mirrored to and from the menu check marks,
 * while the last folder, the skin and numeric settings are stored under the current user's
 * registry hive.
 */
using LicensData;

namespace ChrReprocess2
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the DAD chromatogram dialog for the active DAD file at the view's fixed
        /// wavelength. On OK the active control is reloaded and flagged as changed, so CloseFile
        /// will later offer to save it; on Cancel nothing changes.
        /// </summary>
        private void OnGetChromFromDAD(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                DADChromForm d1 = new DADChromForm(activeControl1.DADContainerView.DADViewControl.ActiveDADFile, activeControl1.DADContainerView.DADViewControl.FixWave);
                if (d1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    activeControl1.Reload(true);
                    activeControl1.MarkedAsChanged = true;
                }
            }
        }

        /// <summary>
        /// Runs peak purity at the time and wavelength currently fixed in the DAD view, with the
        /// loaded temporary file and the current method. A true result from ShowPeakPurity flags
        /// the file and reloads it. Any exception from building or showing the purity view is
        /// reported with the localized "PeakPurityError" text followed by the exception message,
        /// and the file stays unflagged.
        /// </summary>
        private void OnPeakPurityClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                try
                {
                    ChrReprocess2.PeakPurity peakPurity = new ChrReprocess2.PeakPurity(activeControl1.DADContainerView.DADViewControl.FixTime, activeControl1.DADContainerView.DADViewControl.FixWave, activeControl1.DADContainerView.DADViewControl.ActiveDADFile, activeControl1.LoadedTmpFile, activeControl1.CurrentMethod);
                    if (peakPurity.ShowPeakPurity(this))
                    {
                        activeControl1.MarkedAsChanged = true;
                        activeControl1.Reload(true);
                    }
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, resourceManager.GetString("PeakPurityError") + ex.Message, "ChrReporcess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Variant of OnPeakPurityClicked that first asks for the retention time and normalization
        /// wavelength in PeakPurityParameterForm. The inner try reports purity failures in a
        /// message box. The outer catch swallows exceptions from building or showing the parameter
        /// form, so those failures end the command without any message.
        /// </summary>
        private void OnManuellPeakPuryClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                try
                {
                    // The third argument divides the product m_nChromNo * m_nSlirt by the float
                    // literal 60000f, so the division is done in floating point; for example 12000
                    // and 50 give 600000 / 60000 = 10. The first two arguments pass the file's
                    // wavelength bounds, and the last two seed the form with the view's current
                    // fixed wavelength and time.
                    ChrReprocess2.PeakPurityParameterForm form = new ChrReprocess2.PeakPurityParameterForm(activeControl1.DADContainerView.DADViewControl.ActiveDADFile.m_fWStart, activeControl1.DADContainerView.DADViewControl.ActiveDADFile.m_fWEnd, activeControl1.DADContainerView.DADViewControl.ActiveDADFile.m_nChromNo * activeControl1.DADContainerView.DADViewControl.ActiveDADFile.m_nSlirt / 60000f, activeControl1.DADContainerView.DADViewControl.FixWave, activeControl1.DADContainerView.DADViewControl.FixTime);
                    if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        try
                        {
                            // The values the user entered take the place of the view's FixTime and
                            // FixWave: RetTime goes in the time slot and NormalizationWave in the
                            // wavelength slot, in the same argument order the other purity handler
                            // uses.
                            ChrReprocess2.PeakPurity peakPurity = new ChrReprocess2.PeakPurity(form.RetTime, form.NormalizationWave, activeControl1.DADContainerView.DADViewControl.ActiveDADFile, activeControl1.LoadedTmpFile, activeControl1.CurrentMethod);
                            if (peakPurity.ShowPeakPurity(this))
                            {
                                activeControl1.MarkedAsChanged = true;
                                activeControl1.Reload(true);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(this, resourceManager.GetString("PeakPurityError") + ex.Message, "ChrReporcess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Opens the spectrum dialog for the active DAD file at the view's fixed time, together
        /// with the current method. As in OnGetChromFromDAD, OK reloads the file and flags it
        /// changed.
        /// </summary>
        private void OnGetSpecFromDAD(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                ChrReprocess2.DADSpecForm form = new ChrReprocess2.DADSpecForm(activeControl1.DADContainerView.DADViewControl.ActiveDADFile, activeControl1.DADContainerView.DADViewControl.FixTime, activeControl1.CurrentMethod);
                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    activeControl1.Reload(true);
                    activeControl1.MarkedAsChanged = true;
                }
            }
        }

        /// <summary>
        /// Edits the display ranges of whichever DAD view is active. Only Split, View3D and
        /// ViewPlan are handled, and any other view returns without showing a dialog. Every branch
        /// returns on its own, so nothing after the switch runs.
        /// </summary>
        private void OnDADRange(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                DADView.DADView dADViewControl1 = activeControl1.DADContainerView.DADViewControl;
                switch (dADViewControl1.ActiveView)
                {
                    case DADView.View.Split:
                        {
                            // The split form is filled through properties rather than a
                            // constructor. The chromatogram and spectrum ranges each carry their
                            // own auto-scale flag.
                            ChrReprocess2.SetIntensityFormSplit splitForm = new ChrReprocess2.SetIntensityFormSplit();
                            splitForm.ChromMin = activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromIntensityMin;
                            splitForm.ChromMax = activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromIntensityMax;
                            splitForm.ChromAutoScale = activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromAutoScale;
                            splitForm.SpecMin = activeControl1.DADContainerView.DADViewControl.DADSplitView.SpectrumIntensityMin;
                            splitForm.SpecMax = activeControl1.DADContainerView.DADViewControl.DADSplitView.SpectrumIntensityMax;
                            splitForm.SpecAutoScale = activeControl1.DADContainerView.DADViewControl.DADSplitView.SpecAutoScale;

                            if (splitForm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                // Values are copied back only on OK, and Cancel leaves the split
                                // view untouched. After the copy, UpdateViews recomputes the views
                                // and Invalidate queues a repaint.
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromIntensityMin = splitForm.ChromMin;
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromIntensityMax = splitForm.ChromMax;
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.ChromAutoScale = splitForm.ChromAutoScale;
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.SpectrumIntensityMin = splitForm.SpecMin;
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.SpectrumIntensityMax = splitForm.SpecMax;
                                activeControl1.DADContainerView.DADViewControl.DADSplitView.SpecAutoScale = splitForm.SpecAutoScale;

                                dADViewControl1.UpdateViews();
                                dADViewControl1.Invalidate();
                            }
                            return;
                        }
                    case DADView.View.View3D:
                        // The constructor receives the active scales in X, Z, Y order, while
                        // SetupScaling below takes X, Y, Z. Both argument orders have to stay
                        // aligned with their signatures if either one changes.
                        ChrReprocess2.SetIntensityForm3D setIntensityForm1 = new ChrReprocess2.SetIntensityForm3D(dADViewControl1.ActiveScaleXMin, dADViewControl1.ActiveScaleXMax, dADViewControl1.ActiveScaleZMin, dADViewControl1.ActiveScaleZMax, dADViewControl1.ActiveScaleYMin, dADViewControl1.ActiveScaleYMax);
                        if (setIntensityForm1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            // 3D scaling is applied through the container's SetupScaling in a
                            // single call, and no UpdateViews or Invalidate follows in this
                            // branch.
                            activeControl1.DADContainerView.SetupScaling(setIntensityForm1.fNewScaleMinX, setIntensityForm1.fNewScaleMaxX, setIntensityForm1.fNewScaleMinY, setIntensityForm1.fNewScaleMaxY, setIntensityForm1.fNewScaleMinZ, setIntensityForm1.fNewScaleMaxZ);
                        }
                        return;
                    case DADView.View.ViewPlan:
                        // The plan form receives ten values in this order: the X limits, the Y
                        // limits, then the minimum and maximum of the plot intensity, the spectrum
                        // intensity and the chromatogram intensity.
                        ChrReprocess2.SetIntensityForm2D setIntensityForm2D = new ChrReprocess2.SetIntensityForm2D(dADViewControl1.DADPlotView.XMin, dADViewControl1.DADPlotView.XMax, dADViewControl1.DADPlotView.YMin, dADViewControl1.DADPlotView.YMax, dADViewControl1.DADPlotView.PlotIntensityMin, dADViewControl1.DADPlotView.PlotIntensityMax, dADViewControl1.DADPlotView.SpectrumIntensityMin, dADViewControl1.DADPlotView.SpectrumIntensityMax, dADViewControl1.DADPlotView.ChromatogramIntensityMin, dADViewControl1.DADPlotView.ChromatogramIntensityMax);
                        if (setIntensityForm2D.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            dADViewControl1.DADPlotView.XMin = setIntensityForm2D.fNewScaleMinX;
                            dADViewControl1.DADPlotView.XMax = setIntensityForm2D.fNewScaleMaxX;
                            dADViewControl1.DADPlotView.YMin = setIntensityForm2D.fNewScaleMinY;
                            dADViewControl1.DADPlotView.YMax = setIntensityForm2D.fNewScaleMaxY;
                            dADViewControl1.DADPlotView.PlotIntensityMin = setIntensityForm2D.fNewPlotIntensityMin;
                            dADViewControl1.DADPlotView.PlotIntensityMax = setIntensityForm2D.fNewPlotIntensityMax;
                            dADViewControl1.DADPlotView.SpectrumIntensityMin = setIntensityForm2D.fNewSpectrumIntensityMin;
                            dADViewControl1.DADPlotView.SpectrumIntensityMax = setIntensityForm2D.fNewSpectrumIntensityMax;
                            dADViewControl1.DADPlotView.ChromatogramIntensityMin = setIntensityForm2D.fNewChromatogramIntensityMin;
                            dADViewControl1.DADPlotView.ChromatogramIntensityMax = setIntensityForm2D.fNewChromatogramIntensityMax;
                            activeControl1.DADContainerView.DADViewControl.ColorIntesityPalette.ScaleToPercent();	//Scale should be between 0 and 1
                            // This call runs on the palette that the previous line has just
                            // normalized, and maps it onto the new plot intensity range,
                            // fNewPlotIntensityMin to fNewPlotIntensityMax, so the color bands
                            // follow the range the user entered.
                            activeControl1.DADContainerView.DADViewControl.ColorIntesityPalette.ScalePercentPaletteOnIntensity(setIntensityForm2D.fNewPlotIntensityMin, setIntensityForm2D.fNewPlotIntensityMax);
                            dADViewControl1.UpdateViews();
                            dADViewControl1.Invalidate();
                        }
                        return;
                    default:
                        return;
                }
            }
        }

        /// <summary>
        /// Lets the user edit the view's color intensity palette, and does nothing when the view
        /// has no palette. On OK the palette from the form is assigned back to the view and scaled
        /// onto ColorScaleMin..ColorScaleMax before the views are refreshed and repainted.
        /// </summary>
        private void OnDADIntensityColor(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                DADView.DADView dADViewControl1 = activeControl1.DADContainerView.DADViewControl;
                DADView.ColorIntesityForm colorIntesityForm1 = new DADView.ColorIntesityForm();
                if (dADViewControl1.ColorIntesityPalette != null)
                {
                    colorIntesityForm1.ColorPalette = dADViewControl1.ColorIntesityPalette;
                    if (colorIntesityForm1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        dADViewControl1.ColorIntesityPalette = colorIntesityForm1.ColorPalette;
                        dADViewControl1.ColorIntesityPalette.ScalePercentPaletteOnIntensity(activeControl1.DADContainerView.DADViewControl.ColorScaleMin, activeControl1.DADContainerView.DADViewControl.ColorScaleMax);
                        dADViewControl1.UpdateViews();
                        dADViewControl1.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Shows a modeless color legend owned by the main form. Any exception is swallowed, so a
        /// failure simply shows no legend.
        /// </summary>
        private void OnDisplayIntensityColorsClick(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.DADContainerView != null)
            {
                try
                {
                    DADView.DADView dADViewControl1 = activeControl1.DADContainerView.DADViewControl;
                    DADView.DisplayColorIntensityForm colorIntensityForm1 = new DADView.DisplayColorIntensityForm();
                    colorIntensityForm1.Pallete = dADViewControl1.ColorIntesityPalette;
                    colorIntensityForm1.Owner = this;

                    // check wheather the form fits between the right border of the main form and the screen border
                    System.Drawing.Rectangle workAreaRectangle = System.Windows.Forms.Screen.GetWorkingArea(this);
                    // The legend is docked to the right edge of the main form only when at least
                    // 150 pixels of working area remain. Example: a working-area right edge of
                    // 1920 and a form right edge of 1700 leave 220, so the legend's left edge is
                    // 1700; with Top 100, Height 800 and a legend 300 high, its top is 100 + 400 -
                    // 150 = 350, using integer division.
                    if (workAreaRectangle.Right - this.Bounds.Right >= 150)
                    {
                        colorIntensityForm1.Location = new System.Drawing.Point(this.Bounds.Right, this.Bounds.Top + (this.Bounds.Height / 2) - (colorIntensityForm1.Height / 2));
                    }
                    else
                    {
                        colorIntensityForm1.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    }

                    // Show with an owner keeps the legend modeless and above the main form, so the
                    // user can go on working while it stays open.
                    colorIntensityForm1.Show(this);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Passes bAuto and bAddToAudit unchanged to ReintegrateCurrentSel, then sets
        /// MarkedAsChanged whatever the reintegration did.
        /// </summary>
        private void OnReintegrate(bool bAuto, bool bAddToAudit)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                activeControl1.ReintegrateCurrentSel(bAuto, bAddToAudit);
                activeControl1.MarkedAsChanged = true;
            }
        }

        /// <summary>
        /// Switches the active control to its current acquisition data, and does nothing when no
        /// file tab is active.
        /// </summary>
        private void OnGotoParameterPage()
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
                activeControl1.GoToCurrentAcquiData();
        }

        /// <summary>
        /// Loads the previous file of the directory into the same tab. A visual parameter edit on
        /// the integration toolbar is stopped before the file is replaced. Afterwards the Prev and
        /// Next menu items and the status label are refreshed, and any exception is shown in a
        /// message box.
        /// </summary>
        private void OnPrevChromClick(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                try
                {
                    if (integrationToolBar.IsVisualParameterEditing)
                        integrationToolBar.StopParameterEdit();
                    // The flag is false only under the Light license and true for every other
                    // version.
                    activeControl1.LoadPrevFile(_Licens.Version != LicensData.Licens.ChromStar7Version.Light);
                    SetPrevFileAvailable();
                    SetNextFileAvailable();
                    SetInjectionVialSampledIDStatusLabel();
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, ex.Message, "Reprocess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Enables the Prev item from PrevFileAvailable. With no active control the item keeps its
        /// old state, and OnLastTabClosed disables it instead.
        /// </summary>
        private void SetPrevFileAvailable()
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                PrevTSMenuItem.Enabled = activeControl1.PrevFileAvailable;
            }
        }

        /// <summary>
        /// Counterpart of SetPrevFileAvailable for the Next item.
        /// </summary>
        private void SetNextFileAvailable()
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                NextTSMenuItem.Enabled = activeControl1.NextFileAvailable;
            }
        }

        /// <summary>
        /// Rebuilds the directory drop-down every time it opens, adding one item per entry in
        /// CurrentDirectory and labelling each with its file name without extension. The entry
        /// whose name equals the open file's name is drawn bold in steel blue. For example, with
        /// Run01.cfd open and entries Run01 and Run02, only Run01 is highlighted.
        /// </summary>
        private void OnDirectoryMenuOpening(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                System.Windows.Forms.ToolStripItem toolStripItem1;
                string text1 = System.IO.Path.GetFileNameWithoutExtension(activeControl1.BaseFileName);
                this.DirectoryOverviewTSMenuItem.DropDownItems.Clear();
                foreach (ChrReprocess2.ChromSwitcher.FileContent content1 in activeControl1.ChromatogramSwitcher.CurrentDirectory)
                {
                    string text2 = System.IO.Path.GetFileNameWithoutExtension(content1.FileName);
                    toolStripItem1 = this.DirectoryOverviewTSMenuItem.DropDownItems.Add(text2);
                    // The comparison is an ordinal string equality on names without extension, so
                    // it is case-sensitive.
                    if (text2 == text1)
                    {
                        toolStripItem1.ForeColor = System.Drawing.Color.SteelBlue;
                        toolStripItem1.Font = new System.Drawing.Font(toolStripItem1.Font, System.Drawing.FontStyle.Bold);
                    }
                }
            }
            else
            {
                // With no active tab the drop-down is left empty.
                this.DirectoryOverviewTSMenuItem.DropDownItems.Clear();
            }
        }

        /// <summary>
        /// Rebuilds a full path from the open file's folder, the clicked item's text and ".cfd",
        /// then loads that file into the current tab. For example, Data\Run01.cfd open and Run02
        /// clicked give Data\Run02.cfd. This relies on the item text being the bare file name, as
        /// OnDirectoryMenuOpening builds it.
        /// </summary>
        private void OnDirectoryMenuItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                string text1 = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(activeControl1.BaseFileName), e.ClickedItem.Text + ".cfd");
                activeControl1.Reload(text1);
                SetPrevFileAvailable();
                SetNextFileAvailable();
                SetInjectionVialSampledIDStatusLabel();
            }
        }

        /// <summary>
        /// Mirror of OnPrevChromClick that moves to the next file. Here the null check sits inside
        /// the try block, so the same message box reports any failure.
        /// </summary>
        private void OnNextChromClick(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            try
            {
                if (activeControl1 != null)
                {
                    if (integrationToolBar.IsVisualParameterEditing)
                        integrationToolBar.StopParameterEdit();
                    activeControl1.LoadNextFile(_Licens.Version != LicensData.Licens.ChromStar7Version.Light);
                    SetPrevFileAvailable();
                    SetNextFileAvailable();
                    SetInjectionVialSampledIDStatusLabel();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this, ex.Message, "Reprocess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens a single-selection file dialog that starts in LastOpenedFoulder when that folder
        /// still exists. On OK the chosen folder is saved in the field and in the registry, and the
        /// file is opened in a new tab.
        /// </summary>
        private void OnOpenClicked(object sender, System.EventArgs e)
        {
            RALRONEX.OpenChromStarFileDlg openChromStarFileDlg1 = new RALRONEX.OpenChromStarFileDlg();
            openChromStarFileDlg1.OpenDialog.Multiselect = false;
            // A null or missing folder is not set as the start directory, so the dialog falls back
            // to its default location.
            if (LastOpenedFoulder != null && System.IO.Directory.Exists(LastOpenedFoulder))
            {
                openChromStarFileDlg1.OpenDialog.InitialDirectory = LastOpenedFoulder;
            }
            if (openChromStarFileDlg1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                LastOpenedFoulder = System.IO.Path.GetDirectoryName(openChromStarFileDlg1.OpenDialog.FileName);
                this.WriteRecentOpenedFolder(this.LastOpenedFoulder);
                LoadFileInNewTab(openChromStarFileDlg1.OpenDialog.FileName);
            }
        }

        /// <summary>
        /// Clears the injection-vial and calibration labels before closing the active file, and the
        /// result of CloseFile is not checked. If no file tab remains afterwards, the Prev and Next
        /// items are disabled.
        /// </summary>
        private void OnCloseClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                this.InjectionVialStatusLabel.Text = "";
                this.CalMethodStatusLabel.Text = "";
                this.CloseFile(activeControl1);
                if (this.GetActiveControl == null)
                    OnLastTabClosed();
            }
        }

        private void OnLastTabClosed()
        {
            PrevTSMenuItem.Enabled = false;
            NextTSMenuItem.Enabled = false;
        }

        /// <summary>
        /// Closes one file view and its tab. It returns false only when the user picks Cancel in
        /// the save prompt, and then the control and its tab are left untouched. The prompt appears
        /// only for a file with MarkedAsChanged set under any license except Light. Yes saves
        /// before the file is released, and No releases it without saving.
        /// </summary>
        private bool CloseFile(ChrReprocess2.FileViewControl FileCtrl)
        {
            // The owner tab is read before anything is disposed, because disposing a WinForms
            // control removes it from its parent. When the parent is not a TabPage, the selected
            // tab is used instead.
            System.Windows.Forms.TabPage ownerTab = FileCtrl.Parent as System.Windows.Forms.TabPage ?? MainTab.SelectedTab;
            if (FileCtrl.MarkedAsChanged && _Licens.Version != LicensData.Licens.ChromStar7Version.Light)
            {
                // The prompt is made of two localized parts placed around the file name with its
                // extension.
                string text1 = resourceManager.GetString("MsgSaveFilePart1") + " " + System.IO.Path.GetFileName(FileCtrl.BaseFileName) + resourceManager.GetString("MsgSaveFilePart2");
                switch (System.Windows.Forms.MessageBox.Show(this, text1, "Reprocess", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // Save runs before Destroy and Dispose, while the control still holds its
                        // data.
                        FileCtrl.Save();
                        FileCtrl.Destroy();
                        FileCtrl.Dispose();
                        // CloseFile disposes the tab that holds FileCtrl, whichever tab is
                        // currently selected.
                        ownerTab.Dispose();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        FileCtrl.Destroy();
                        FileCtrl.Dispose();
                        ownerTab.Dispose();
                        break;
                    case System.Windows.Forms.DialogResult.Cancel:
                        return false;
                }
                // Both the Yes and No branches reach this line and report that the file was
                // closed.
                return true;
            }
            // Files with no changes, and any file under the Light license, close here without a
            // prompt and without being saved.
            FileCtrl.Destroy();
            FileCtrl.Dispose();
            ownerTab.Dispose();
            return true;
        }

        /// <summary>
        /// Signs the active file, and does nothing when no file tab is active.
        /// </summary>
        private void OnSignClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
                activeControl1.Sign();
        }

        /// <summary>
        /// Saves the active file in place, and does nothing when no file tab is active.
        /// </summary>
        private void OnSave(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
                activeControl1.Save();
        }

        /// <summary>
        /// Saves the active file under a new .cfd name. The caption of the selected tab is then set
        /// to the new file name with its extension, which assumes that the active control sits in
        /// the selected tab.
        /// </summary>
        private void OnSaveAsClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                // Builds a filter such as "label (*.cfd)|*.cfd" from the localized label.
                saveFileDialog1.Filter = resourceManager.GetString("ChromatogramFilterText") + " (*.cfd)|*.cfd";
                if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    activeControl1.SaveAs(saveFileDialog1.FileName);
                    MainTab.TabPages[MainTab.SelectedIndex].Text = System.IO.Path.GetFileName(saveFileDialog1.FileName);
                }
            }
        }

        private void OnExitClickes(object sender, System.EventArgs e)
        {
            // Close raises the FormClosing event, so closing the window goes through the same save
            // prompts as closing each file.
            this.Close();
        }

        /// <summary>
        /// Runs when the selected tab changes. It hides all frame toolbars first; then, if a file
        /// tab is active, it broadcasts that tab's view type and refreshes the status label and the
        /// Prev and Next items. SetToolBarData runs even when no file tab is active.
        /// </summary>
        private void OnTabPageChanged(object sender, System.EventArgs e)
        {
            HideAllFrameToolBars();
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                activeControl1.BroadcatCurrentViewType();
                SetInjectionVialSampledIDStatusLabel();
                SetPrevFileAvailable();
                SetNextFileAvailable();
            }
            SetToolBarData();
        }

        /// <summary>
        /// Shows the active file's injection, vial and sample ID. With no active control the label
        /// keeps its previous text.
        /// </summary>
        private void SetInjectionVialSampledIDStatusLabel()
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                InjectionVialStatusLabel.Text = activeControl1.InjectionVialSampleID;
            }
        }

        private void OnAboutClicked(object sender, System.EventArgs e)
        {
            // The About box receives the license object and is shown modally.
            new AboutBox(_Licens).ShowDialog(this);
        }

        /// <summary>
        /// Reads the skin file name from the Tag of the menu item that was clicked. Any other
        /// sender, or a Tag that is not a string, makes the handler do nothing. It then stores the
        /// skin in the registry, applies it to every tab whose first control is a FileViewControl,
        /// and updates the check marks.
        /// </summary>
        private void OnCostumSkinClicked(object sender, System.EventArgs e)
        {
            string text1 = null;
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1 = sender as System.Windows.Forms.ToolStripMenuItem;
            if (toolStripMenuItem1 != null && toolStripMenuItem1.Tag is string)
            {
                text1 = (string)toolStripMenuItem1.Tag;
            }
            if (text1 != null)
            {
                SetRegKeySkinFile(text1);
                foreach (System.Windows.Forms.TabPage tabPage1 in MainTab.TabPages)
                {
                    if (tabPage1.Controls[0] is ChrReprocess2.FileViewControl)
                    {
                        ((ChrReprocess2.FileViewControl)tabPage1.Controls[0]).SelectSkin(text1);
                    }
                }
                SelectSkinItem(text1);
            }
        }

        /// <summary>
        /// Checks each skin item whose Tag equals SkinFileName and clears the check on all the
        /// others. An item that is not a ToolStripMenuItem makes the as-cast return null, so the
        /// property access throws; the catch then ends the loop, and the items after it keep their
        /// old check state.
        /// </summary>
        private void SelectSkinItem(string SkinFileName)
        {
            try
            {
                System.Windows.Forms.ToolStripMenuItem tmpMenuItem;
                foreach (System.Windows.Forms.ToolStripItem  tmpItem in SkinSubMenu.DropDownItems)
                {
                    tmpMenuItem = tmpItem as System.Windows.Forms.ToolStripMenuItem;
                    // The as operator binds more tightly than ==, so this line compares the Tag as
                    // a string, or null, with the file name.
                    tmpMenuItem.Checked = tmpMenuItem.Tag as string == SkinFileName;
                }
            }
            catch (System.Exception)
            {
            }
        }


        /// <summary>
        /// Writes the skin under the ChrView subkey, whereas the other registry helpers use the
        /// ChrReprocess subkey. A null name writes nothing, and CreateSubKey opens the key or
        /// creates it when it is missing.
        /// </summary>
        public void SetRegKeySkinFile(string SkinFile)
        {
            if (SkinFile != null)
            {
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrView");
                Key.SetValue("ChrReprocessSkin", SkinFile, Microsoft.Win32.RegistryValueKind.String);
                Key.Close();
            }
        }

        private void OnActivated(object sender, System.EventArgs e)
        {
        }

        private void OnDeactivated(object sender, System.EventArgs e)
        {
        }

        private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The file views are collected before any of them is closed, because CloseFile
            // disposes tab pages, and enumerating MainTab.TabPages while they are removed would
            // fail. Tabs whose first control is not a FileViewControl are skipped.
            System.Collections.Generic.List<ChrReprocess2.FileViewControl> file_list = new System.Collections.Generic.List<ChrReprocess2.FileViewControl>();

            foreach (System.Windows.Forms.TabPage tabPage in MainTab.TabPages)
            {
                if (tabPage.Controls.Count > 0 && tabPage.Controls[0] is ChrReprocess2.FileViewControl)
                {
                    file_list.Add(tabPage.Controls[0] as ChrReprocess2.FileViewControl);
                }
            }

            // OnFormClosing closes files in a list taken from the tab controls, and each CloseFile
            // call disposes the tab page that holds the control being closed.
            foreach (ChrReprocess2.FileViewControl tabPage in file_list)
            {
                // The first Cancel stops the loop and cancels the close. Files already closed
                // before that point stay closed.
                if (!CloseFile(tabPage))
                {
                    e.Cancel = true;
                    break;
                }
            }

            // The recent-files list is saved only when the window really closes, including when
            // another handler has not set e.Cancel.
            if (e.Cancel == false)
                _RecentFiles.Save();
        }

        /// <summary>
        /// Copies the selected tab's FileViewToolStripStatus into the menu check marks, and leaves
        /// the menus unchanged for a tab without such a Tag. Each exclusive group is cleared before
        /// one item is checked, so an enum value that matches no case leaves the whole group
        /// unchecked. Exceptions are swallowed: with no tabs, SelectedIndex is -1 and the indexer
        /// throws, so the menus keep their state.
        /// </summary>
        private void SetToolBarData()
        {
            try
            {
                if (MainTab.TabPages[MainTab.SelectedIndex].Tag is MainForm.FileViewToolStripStatus)
                {
                    MainForm.FileViewToolStripStatus FileViewS;
                    FileViewS = (MainForm.FileViewToolStripStatus)MainTab.TabPages[MainTab.SelectedIndex].Tag;

                    SCKeepScalingTSMenuItem.Checked = FileViewS.bPinScale;

                    SCChromStyleStdTSMenuItem.Checked = false;
                    SCChromStylePointTSMenuItem.Checked = false;
                    TSChromStyleDashTSMenuItem.Checked = false;
                    switch (FileViewS.ChromStyle)
                    {
                        case MainForm.FileViewToolStripStatus.ChromDrawingStyle.Std:
                            SCChromStyleStdTSMenuItem.Checked = true;
                            break;

                        case MainForm.FileViewToolStripStatus.ChromDrawingStyle.Point:
                            SCChromStylePointTSMenuItem.Checked = true;
                            break;

                        case MainForm.FileViewToolStripStatus.ChromDrawingStyle.Dash:
                            TSChromStyleDashTSMenuItem.Checked = true;
                            break;
                    }
                    SCAnnoNrTSMenuItem.Checked = false;
                    SCAnnoRetTimeNrTSMenuItem.Checked = false;
                    SCAnnoNameTSMenuItem.Checked = false;

                    switch (FileViewS.AnnoStyle)
                    {
                        case MainForm.FileViewToolStripStatus.AnnotationStatus.Name:
                            SCAnnoNameTSMenuItem.Checked = true;
                            break;
                        case MainForm.FileViewToolStripStatus.AnnotationStatus.Nr:
                            SCAnnoNrTSMenuItem.Checked = true;
                            break;
                        case MainForm.FileViewToolStripStatus.AnnotationStatus.Time:
                            SCAnnoRetTimeNrTSMenuItem.Checked = true;
                            break;
                    }
                    SCViewChromTSMenuItem.Checked = FileViewS.bShowChromPanel;
                    SCViewResultsTSMenuItem.Checked = FileViewS.bShowResultPanel;

                    SCViewGradientTSMenuItem.Checked = FileViewS.bDisplayGradient;
                    SCViewPeakWindows.Checked = FileViewS.bDisplayPeakWindows;

                    DADViewPlanTSMenuItem.Checked = false;
                    DADViewSplitTSMenuItem.Checked = false;
                    DADView3DTSMenuItem.Checked = false;

                    switch (FileViewS.DADViewStyle)
                    {
                        case DADView.View.ViewPlan:
                            DADViewPlanTSMenuItem.Checked = true;
                            break;
                        case DADView.View.Split:
                            DADViewSplitTSMenuItem.Checked = true;
                            break;
                        case DADView.View.View3D:
                            DADView3DTSMenuItem.Checked = true;
                            break;
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reverse of SetToolBarData: it writes the menu check marks back into the selected tab's
        /// status. In each exclusive group the first checked item wins. When no item is checked,
        /// ChromStyle and DADViewStyle keep their previous values, while AnnoStyle falls back to
        /// none.
        /// </summary>
        private void UpdateToolBarData()
        {
            try
            {
                if (MainTab.TabPages[MainTab.SelectedIndex].Tag is MainForm.FileViewToolStripStatus)
                {
                    MainForm.FileViewToolStripStatus FileViewS = (MainForm.FileViewToolStripStatus)MainTab.TabPages[MainTab.SelectedIndex].Tag;

                    if (SCChromStyleStdTSMenuItem.Checked)
                    {
                        FileViewS.ChromStyle = MainForm.FileViewToolStripStatus.ChromDrawingStyle.Std;
                    }
                    else if (SCChromStylePointTSMenuItem.Checked)
                    {
                        FileViewS.ChromStyle = MainForm.FileViewToolStripStatus.ChromDrawingStyle.Point;
                    }
                    else if (TSChromStyleDashTSMenuItem.Checked)
                    {
                        FileViewS.ChromStyle = MainForm.FileViewToolStripStatus.ChromDrawingStyle.Dash;
                    }

                    if (SCAnnoNrTSMenuItem.Checked)
                    {
                        FileViewS.AnnoStyle = MainForm.FileViewToolStripStatus.AnnotationStatus.Nr;
                    }
                    else if (SCAnnoRetTimeNrTSMenuItem.Checked)
                    {
                        FileViewS.AnnoStyle = MainForm.FileViewToolStripStatus.AnnotationStatus.Time;
                    }
                    else if (SCAnnoNameTSMenuItem.Checked)
                    {
                        FileViewS.AnnoStyle = MainForm.FileViewToolStripStatus.AnnotationStatus.Name;
                    }
                    else
                    {
                        FileViewS.AnnoStyle = MainForm.FileViewToolStripStatus.AnnotationStatus.none;
                    }

                    FileViewS.bShowChromPanel = SCViewChromTSMenuItem.Checked;
                    FileViewS.bShowResultPanel = SCViewResultsTSMenuItem.Checked;
                    FileViewS.bDisplayGradient = SCViewGradientTSMenuItem.Checked;
                    FileViewS.bDisplayPeakWindows = SCViewPeakWindows.Checked;
                    FileViewS.bPinScale = SCKeepScalingTSMenuItem.Checked;
                    if (DADViewPlanTSMenuItem.Checked)
                    {
                        FileViewS.DADViewStyle = DADView.View.ViewPlan;
                    }
                    else if (DADViewSplitTSMenuItem.Checked)
                    {
                        FileViewS.DADViewStyle = DADView.View.Split;
                    }
                    else if (DADView3DTSMenuItem.Checked)
                    {
                        FileViewS.DADViewStyle = DADView.View.View3D;
                    }
                }
            }

            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Reads the RecentFoulder value, creating the key if it is missing. When the value is
        /// missing, GetValue returns the boxed default 0, the string cast throws and the method
        /// returns null; a value of another type also gives null.
        /// </summary>
        private string GetRecentOpenedFolder()
        {
            try
            {
                string test1;
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
                test1 = (string)Key.GetValue("RecentFoulder", 0);
                Key.Close();
                return test1;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Stores the folder as RecentFoulder and ignores every error, including the exception
        /// SetValue throws for a null folder.
        /// </summary>
        private void WriteRecentOpenedFolder(string folder)
        {
            try
            {
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
                Key.SetValue("RecentFoulder", folder);
                Key.Close();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns the named value from the ChrReprocess key. The default std is returned when the
        /// value is missing, and also when the stored value is not an int, because the cast then
        /// throws and the catch returns std.
        /// </summary>
        public int GetRegDWord(string name, int std)
        {
            try
            {
                int test1;
                Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
                test1 = (int)Key.GetValue(name, std);
                Key.Close();
                return test1;
            }
            catch (System.Exception)
            {
                return std;
            }
        }

        /// <summary>
        /// Writes the value as a DWord, so GetRegDWord's int cast succeeds when it reads it back.
        /// Unlike the getter, this method has no try, so registry errors reach the caller.
        /// </summary>
        public void SetRegDWord(string name, int value)
        {
            Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\BRIDEDEX GmbH\\ChrReprocess");
            Key.SetValue(name, value, Microsoft.Win32.RegistryValueKind.DWord);
            Key.Close();
        }

        /// <summary>
        /// Prints the active file through the report dialog. The channel number comes from the
        /// chromatogram header and stays 0 when there is no chromatogram view.
        /// </summary>
        private void OnPrintClicked(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            QuasaLix.ReportPrintDialog reportPrintDialog1;
            int nChNr = 0;
            if (activeControl1 != null)
            {
                if (activeControl1.ChromatogrammViewControl != null)
                {
                    nChNr = (int)activeControl1.ChromatogrammViewControl.ChromatogramData.Header.channel;
                }
                // For a positive channel, the dialog also receives the current X and Y ranges of
                // the ZedGraph pane, so the report can use the visible zoom. Otherwise it receives
                // only the file and channel 0.
                if (nChNr > 0)
                {
                    reportPrintDialog1 = new QuasaLix.ReportPrintDialog(activeControl1.LoadedTmpFile, nChNr, (float)((ZedGraph.Scale)activeControl1.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale).Min, (float)((ZedGraph.Scale)activeControl1.ChromatogrammViewControl.ChromatogramView.GraphPane.XAxis.Scale).Max, (float)((ZedGraph.Scale)activeControl1.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale).Min, (float)((ZedGraph.Scale)activeControl1.ChromatogrammViewControl.ChromatogramView.GraphPane.YAxis.Scale).Max);
                }
                else
                {
                    reportPrintDialog1 = new QuasaLix.ReportPrintDialog(activeControl1.LoadedTmpFile, nChNr);
                }
                if (reportPrintDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Under the Light license a demo overlay is switched on after the dialog
                    // returns OK and before printing.
                    if (LicensData.Licens.ChromStar7Version.Light == _Licens.Version)
                    {
                        reportPrintDialog1.ReportPage.PrintDemoOverlay = true;
                    }
                    activeControl1.Print(reportPrintDialog1.ReportPage, reportPrintDialog1.SelectedPrinterSettings);
                }
            }
        }

        /// <summary>
        /// Keeps one comparison window, creating it when the field is null and creating a new one
        /// when the old window is disposed, for example after the user closed it. After the first
        /// block the field is never null, so the second check always passes.
        /// </summary>
        private void OnCompareChromatogramCLicked(object sender, System.EventArgs e)
        {
            if (_CompareModule == null)
            {
                _CompareModule = new MultiCalibView.CompareView.CompareChromatogram();
            }
            if (_CompareModule != null)
            {
                if (_CompareModule.IsDisposed)
                {
                    _CompareModule = new MultiCalibView.CompareView.CompareChromatogram();
                }
                _CompareModule.Show();
            }
        }

        /// <summary>
        /// Makes sure the comparison window exists and is shown, then adds the active file's
        /// current channel to it. Nothing happens when there is no chromatogram view.
        /// </summary>
        private void OnCompareSelectedChannel(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null && activeControl1.ChromatogrammViewControl != null)
            {
                OnCompareChromatogramCLicked(sender, e);
                if (_CompareModule != null)
                {
                    _CompareModule.AddChromatogram(activeControl1.LoadedTmpFile, activeControl1.ChromatogrammViewControl.MyChannel);
                }
            }
        }

        /// <summary>
        /// Same single-window pattern as OnCompareChromatogramCLicked, applied to the spectra
        /// comparison form.
        /// </summary>
        private void OnCompareSpectraClicked(object sender, System.EventArgs e)
        {
            if (_CompareSpectraModule == null)
            {
                _CompareSpectraModule = new ChrReprocess2.CompareSpectraForm();
            }
            if (_CompareSpectraModule != null)
            {
                if (_CompareSpectraModule.IsDisposed)
                {
                    _CompareSpectraModule = new ChrReprocess2.CompareSpectraForm();
                }
                _CompareSpectraModule.Show();
            }
        }

        /// <summary>
        /// Exports the loaded file's configuration to a .ccf file chosen by the user. With no
        /// active file it shows the no-selection message.
        /// </summary>
        private void OnExportConfiguration(object sender, System.EventArgs e)
        {
            ChrReprocess2.FileViewControl activeControl1 = this.GetActiveControl;
            if (activeControl1 != null)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                // Forms a filter of the localized label followed by "ccf|*.ccf".
                saveFileDialog1.Filter = resourceManager.GetString("ConfigurationExportFilter") + "ccf|*.ccf";
                if (saveFileDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Any nonzero return from ReStore is turned into an exception, so failure
                        // codes and thrown errors both end in the same error message that names
                        // the target file.
                        if (SolbeVo.ConfigFileContainer.ConfigFileStoreControl.ReStore(activeControl1.LoadedTmpFile, saveFileDialog1.FileName) != 0)
                        {
                            throw new System.Exception();
                        }
                        System.Windows.Forms.MessageBox.Show(this, resourceManager.GetString("ConfigFileSuccesfulExportedPart1") + saveFileDialog1.FileName + resourceManager.GetString("ConfigFileSuccesfulExportedPart2"), "ChrReporcess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    catch (System.Exception)
                    {
                        System.Windows.Forms.MessageBox.Show(this, resourceManager.GetString("ConfigFileErrorlExportedPart1") + saveFileDialog1.FileName + resourceManager.GetString("ConfigFileErrorlExportedPart2"), "ChrReporcess", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
            else
            {
                ShowNoSelectionAvailableMessageBox();
            }
        }
    }
}
