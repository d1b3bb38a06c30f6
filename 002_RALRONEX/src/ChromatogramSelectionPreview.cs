/*
 * Lists each chromatogram channel of a .CFD file as a selectable preview item, on top of whatever
 * the base class's file load does. It reads the file's chromatogram history entries and loads each
 * entry's chromatogram. It renders that chromatogram as a black track and labels it with a
 * localized prefix plus the channel number.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using SolbeVo.Chromatogramm;

namespace RALRONEX
{
    public class ChromatogramSelectionPreview: BaseSelectionPreview
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        private ResourceManager _rm 
            = new ResourceManager("RALRONEX.Strings.Strings", Assembly.GetExecutingAssembly());

        public ChromatogramSelectionPreview()
            : base()
        {
            InitializeComponent();
        }

        public override void LoadFile(string FileName)
        {
            base.LoadFile(FileName);
            // Only .CFD files, matched in any letter case, get channel items; other files keep
            // just the base load.
            if (Path.GetExtension(FileName).ToUpper() != ".CFD")
                return;
            try
            {
                Chromatogram c;
                List<SolbeVo.FileIOWrapped.cstar_history_entry_wr> channels = SolbeVo.FileIOWrapped.History(FileName, SolbeVo.FileIOWrapped.CHROMATOGRAMM);
                for (int i = 0; i < channels.Count; i++)
                {
                    // A channel that throws while loading is skipped, so later channels are still
                    // listed.
                    try
                    {
                        // Each entry's unAffiliation value is cast to int to select the channel,
                        // and it also forms the item's label suffix.
                        c = ChromContainerControl.LoadChromato(FileName, (int)channels[i].unAffiliation);
                        // The label prefix comes from the "ChromatogramChannel" resource string.
                        AddSelectionItem(new SelectablePreviewItem(SinglePreview.GetChromatomTrack(c,Color.Black),
                            _rm.GetString("ChromatogramChannel") + channels[i].unAffiliation.ToString(),
                            channels[i].unAffiliation));
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
    }
}
