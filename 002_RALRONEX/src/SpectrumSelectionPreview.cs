/*
 * Fills the inherited preview stack with one item per spectrum stored in a .CFD file. LoadFile
 * clears the stack through the base call, reads the file into a DADFile, and walks the SPECTRUM
 * history entries. For each entry it reads the SpectrumContainer by its unAffiliation and, when
 * that read succeeds, adds a SelectablePreviewItem built from GetSpecLine. GetSpecLine takes the
 * DAD data row at the spectrum's reference time and pairs each column with a value from
 * PlotObj.GetWaveFromDiode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZedGraph;
using SolbeVo.DADContainer;
using DADView;
using SolbeVo;
using System.Resources;
using System.Reflection;

namespace RALRONEX
{
    /// <summary>
    /// 스팩트럼 선택 가능 아이템을 제공하는 BaseSelectionPreview 파생 클래스입니다.
    /// </summary>
    public class SpectrumSelectionPreview : BaseSelectionPreview
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Captions use the "Spectrum" entry of the RALRONEX.Strings.Strings resources in this
        /// assembly.
        /// </summary>
        ResourceManager _rm = new ResourceManager("RALRONEX.Strings.Strings", Assembly.GetExecutingAssembly());

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public SpectrumSelectionPreview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DAD 파일에서 히스토리 정보를 읽어와 파일을 구성하는 스팩트럼 선택 아이템을 스택에 넣어줍니다.
        /// </summary>
        /// <param name="FileName">DAD파일의 이름입니다.</param>
        public override void LoadFile(String FileName)
        {
            // The base call empties the stack first, so a rejected or unreadable file leaves no
            // items from an earlier load.
            base.LoadFile(FileName);

            // ToUpper makes the extension check ignore case.
            if (Path.GetExtension(FileName).ToUpper() != ".CFD")
                return;

            try
            {
                DADFile file = new DADFile();

                // Only a return value of 0 leads to reading the history.
                if (file.Read(FileName) == 0)
                {
                    List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, FileIOWrapped.SPECTRUM);

                    for (int i = 0; i < history.Count; i++)
                    {
                        // An exception here drops only the current entry and the loop goes on to
                        // the next one.
                        try
                        {
                            SpectrumContainer spectrum = new SpectrumContainer();
                            if (spectrum.Read(FileName, (int)history[i].unAffiliation) != 0)
                                continue;

                            // For unAffiliation 3 the caption is the resource string followed by
                            // "3", and 3 becomes the item's Affiliation that Selection returns.
                            AddSelectionItem(
                                new SelectablePreviewItem(
                                    GetSpecLine(file, spectrum),
                                    _rm.GetString("Spectrum") + history[i].unAffiliation.ToString(),
                                    history[i].unAffiliation));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// DAD 파일과 스팩트럼 파일로 부터 미리보기용 선 아이템을 생성하여 돌려줍니다.
        /// </summary>
        /// <param name="dad">DADFile 객체</param>
        /// <param name="spec">SpectrumContainer 객체</param>
        /// <returns>미리보기용 선 아이템 객체</returns>
        static LineItem GetSpecLine(DADFile dad, SpectrumContainer spec)
        {
            LineItem lineitem;

            StockPointList stockpointlist = new StockPointList();
            // The reference time picks the data row: 0.5 * 60000 / 500 gives row 60, and the int
            // cast drops any fraction.
            int nTmpIdx = (int)((spec.m_fRefTime * 60000f) / dad.m_nSlirt);

            // Each of the m_nSpecNo columns gives one point, with X from GetWaveFromDiode and Y
            // from row nTmpIdx of m_DADData.
            for (int i = 0; i < dad.m_nSpecNo; i++)
                stockpointlist.Add(new PointPair(PlotObj.GetWaveFromDiode(dad, i),
                    (double)dad.m_DADData[nTmpIdx, i]));

            // The curve has an empty label, a black line and no symbols, and hiding the label
            // keeps it out of any legend.
            lineitem = new LineItem("", stockpointlist, Color.Black, SymbolType.None);

            lineitem.Line.IsAntiAlias = true;
            lineitem.Line.IsSmooth = true;
            lineitem.Label.IsVisible = false;

            return lineitem;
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
