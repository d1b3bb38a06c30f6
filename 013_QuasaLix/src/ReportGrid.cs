/*
 * Lays out a table of text cells stored column by column, sizes it, and draws it on the designer
 * surface and onto printed pages, where one table can break across several pages. Each row is held
 * as parallel cell lists, one in each column, so AddColumn and AddRow keep every column at the
 * same cell count, and the sizing and drawing code reads that count from the first column. Print
 * draws what fits above fPrintEnd and returns a PrintStatus, which the caller passes into the next
 * call until null comes back. Column widths can be dragged through layout points, and the grid can
 * export itself as separated text.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using RALRONEX;

namespace QuasaLix
{
	[XmlInclude(typeof(MethodGrid))]
	[XmlInclude(typeof(SummaryCalculationGrid))]
	public class ReportGrid : SelectableReport, PositionSizeEventListener, ReportFont, GraficLayouter, CSVExportable
	{		
		/// <summary>
		/// One grid column: its caption, its width, and the list of cells that make up its part of
		/// every row.
		/// </summary>
		public class ReportGridColumn
		{
			public float Width;
			public string Text;
			public object Tag;
			public bool DisplayVertical;
			public bool DrawSpecialSeperator;
			public CellCollection Cells;

			public ReportGridColumn()
			{
				Cells = new CellCollection();
				DisplayVertical = false;
                DrawSpecialSeperator = false;
			}

			public ReportGridColumn(float fWidth, string Text, object oTag)
			{
				Cells = new CellCollection();
				Width = fWidth;
				this.Text = Text;
				Tag = oTag;
				DisplayVertical = false;
                DrawSpecialSeperator = false;
			}
		}


		// Save as XML Construct         

		protected float				_fHeaderHeight;
		/// <summary>
		/// Heights in report units. _fItemHeaderHeight is the column caption band, _fItemHeight is
		/// each row and _fFeeterHeight is the band given to the footer hooks. The grid header band
		/// above the captions comes from _fHeaderHeight.
		/// </summary>
		protected float				_fItemHeaderHeight;
		protected float				_fItemHeight;
		protected float				_fFeeterHeight;

		/// <summary>
		/// Horizontal indent of the table inside its bounds; CalcultateReportSize also adds it to
		/// the width.
		/// </summary>
		protected float				_fGridOffsetX;

		/// <summary>
		/// _bDrawHCellLines draws a line at each inner column boundary, _bDrawVCellLines draws a
		/// line between neighbouring rows, and _bDrawFeeterHLine draws a closing line under the
		/// last row.
		/// </summary>
		protected bool				_bDrawHCellLines;
		protected bool				_bDrawVCellLines;
		protected bool				_bDrawFeeterHLine;

		// Not to save
		protected List<ReportGridColumn>	_Columns;
		
		/// <summary>
		/// _GridPen draws the inner cell lines; _SpecialGridPen draws the separators of columns
		/// flagged DrawSpecialSeperator.
		/// </summary>
		protected Pen 				_GridPen; 
		protected Pen 				_SpecialGridPen; 

		/// <summary>
		/// Draws the line under the column captions and the closing footer line.
		/// </summary>
		protected Pen 				_HeaderItemGridPen;

		protected Font 				_HeaderFont;
		protected Brush 			_HeaderFontBrush;	
		protected StringFormat		_HeaderTextFormat;		

		protected Font 				_ItemFont;	
		protected Brush 			_ItemFontBrush;	
		protected StringFormat		_ItemTextFormat;	

		/// <summary>
		/// One point per column for the graphic layouter, rebuilt by SetupLayoutLines each time a
		/// column is added.
		/// </summary>
		private List<LayoutPoint> _LayoutPoints;

		public ReportGrid()
		{
			_fHeaderHeight = 0;			
			_fFeeterHeight = 0;
			_fItemHeight = 8;
			_fItemHeaderHeight = 10;
			_fGridOffsetX = 0;

			_Columns = new List<ReportGridColumn>(); 		

			_GridPen = new System.Drawing.Pen(System.Drawing.Color.Black); 
			_GridPen.Width = 0.1f;
			_SpecialGridPen = new System.Drawing.Pen(System.Drawing.Color.Black); 
			_SpecialGridPen.Width = 0.1f;


			_HeaderItemGridPen = new System.Drawing.Pen(System.Drawing.Color.Black); 
			_HeaderItemGridPen.Width = 0.1f;


			_HeaderFont = new Font("Arial", 10);
			_HeaderFontBrush = new SolidBrush(Color.Black);
			_HeaderTextFormat = new StringFormat();
			_HeaderTextFormat.Alignment = StringAlignment.Center;
			_HeaderTextFormat.LineAlignment = StringAlignment.Center;
			

			_ItemFont = new Font("Arial", 10);
			_ItemFontBrush = new SolidBrush(Color.Black);
			_ItemTextFormat = new StringFormat();
			_ItemTextFormat.Alignment = StringAlignment.Center;
			_ItemTextFormat.LineAlignment = StringAlignment.Center;

			// Starting size of 80 by 80 until CalcultateReportSize derives the size from the
			// columns and rows.
			_Size = new System.Drawing.SizeF(80, 80);

			_bDrawHCellLines = false;
			_bDrawVCellLines = false;
            _bDrawFeeterHLine = false;
			_LayoutPoints = new List<LayoutPoint>();
        }
		
		/// <summary>
		/// Rebuilds the layout points. Point i gets ID i and the summed width of the columns before
		/// it, so widths 20 and 30 put the points at 0 and 20. The LayoutPoints getter later moves
		/// them to each column's right edge.
		/// </summary>
		private void SetupLayoutLines()
		{
			float fpos = 0;
			_LayoutPoints.Clear();
			for(int i = 0; i < _Columns.Count ; i++)
			{
				_LayoutPoints.Add(new LayoutPoint(this, LayoutPoint.Dock.Top, i, fpos, _Columns[i].Text));
				fpos += _Columns[i].Width;
			}
		}



		/// <summary>
		/// Pads the new column with one empty cell per existing row, counted from the first column.
		/// This keeps every column at the same cell count, which Print and MoreDrawings rely on
		/// when they index by row.
		/// </summary>
		public void AddColumn(string Name, float Size, object Tag)
		{			
			ReportGridColumn c =new ReportGridColumn(Size, Name, Tag);
			if(_Columns.Count > 0)
			{
				for(int i = 0; i < _Columns[0].Cells.Count; i++)
				{
					c.Cells.Add(new ReportGridCell(""));
				}
			}
			_Columns.Add(c);
			SetupLayoutLines();
	
		}

		/// <summary>
		/// Same as the other overload, with a fixed width of 20.
		/// </summary>
		public void AddColumn(string Name, object Tag)
		{
			ReportGridColumn c =new ReportGridColumn(20, Name, Tag);
			if(_Columns.Count > 0)
			{
				for(int i = 0; i < _Columns[0].Cells.Count; i++)
				{
					c.Cells.Add(new ReportGridCell(""));
				}
			}
			_Columns.Add(c);
			SetupLayoutLines();
		}

		/// <summary>
		/// Appends one empty cell to every column; when there are no columns it adds nothing, so
		/// rows can exist only after columns.
		/// </summary>
		public void AddRow()
		{
			for(int i = 0; i < _Columns.Count; i++)
			{				
				_Columns[i].Cells.Add(new ReportGridCell(""));
			}
		}

		public void AddRow(int nCount)
		{
			for(int i = 0; i < nCount; i++) AddRow();
		}


		public void SetCell(int nColumn, int nRow, string Value)
		{
			SetCell(nColumn, nRow, Value, false);			
		}

		/// <summary>
		/// Replaces the cell with a new one. A column or row index at or beyond the grid's size is
		/// ignored without error.
		/// </summary>
		public void SetCell(int nColumn, int nRow, string Value, bool bVertical)
		{
			if((nColumn < _Columns.Count) && (nRow < _Columns[nColumn].Cells.Count))
			{
				_Columns[nColumn].Cells[nRow] = new ReportGridCell(Value);
				_Columns[nColumn].Cells[nRow].bDisplayVertical = bVertical;
			}
		}

		/// <summary>
		/// Drops all columns, and with them all cells.
		/// </summary>
		public void Reset()
		{
			_Columns.Clear();
			_Columns = new List<ReportGridColumn>(); 	
		}

		/// <summary>
		/// Width is the offset plus the sum of column widths. Height is the header, caption and
		/// footer bands plus rows times item height. Example: widths 20, 30 and 50, offset 5, four
		/// rows of 8, caption band 10 and no header or footer give 105 by 42. With no columns, half
		/// an item height stands in for the rows.
		/// </summary>
		public void CalcultateReportSize()
		{
			float w = 0;
			float h = 0;

			for(int i = 0; i < _Columns.Count; i++)
			{
				w += _Columns[i].Width;				
			}

			if(_Columns.Count > 0)
			{
				h = _Columns[0].Cells.Count * _fItemHeight;
			}
			else
			{
				h = _fItemHeight / 2;
			}

			_Size = new SizeF(_fGridOffsetX + w, _fHeaderHeight + _fItemHeaderHeight + h + _fFeeterHeight);

			CalculateRect();
		}

		/// <summary>
		/// Progress carried between Print calls when the table spills onto another page: whether
		/// the grid header is done and how many rows are already printed.
		/// </summary>
		class PrintStatus
		{
			public bool IsHeaderPrinted;
			public int RowsPrinted;
            public bool IsFeeterPrinted;
			public PrintStatus()
			{
				IsHeaderPrinted = false;
				RowsPrinted = 0;
                IsFeeterPrinted = false;
			}
		}

		/// <summary>
		/// Prints from where ContinuePrintData left off and stops before any band whose bottom
		/// would pass fPrintEnd. It returns the updated PrintStatus if something did not fit,
		/// otherwise null. Example with no grid header, a caption band of 10, rows of 8, a start at
		/// 70 and fPrintEnd 100: the captions end at 80 and rows end at 88 and 96. The next row
		/// would reach 104, so two rows print and a status with RowsPrinted 2 comes back.
		/// </summary>
		public override object Print(Graphics g, PointF CorrectedPrintLocation, object ContinuePrintData, float fPrintEnd)
		{			
			PrintStatus p;
			// yc tracks the page height used so far, while x and y are drawing coordinates taken
			// from Bounds. axe ends as the right edge of the last column. d ends as the bottom of
			// the printed rows and stays 0 when the row stage was never reached.
			float x = 0, y = 0, yc, axe = 0, d = 0;		
			PointF Opos = Location;
			int nRowsPrinted = 0;
			
			// The print position replaces Location for this call; Opos restores it before
			// returning.
			Location = CorrectedPrintLocation;
			float fGridheaderHeight = _fHeaderHeight; 

			bool bSurpassing = false;
		
			yc = CorrectedPrintLocation.Y;		

			// A null or foreign continuation object starts at the first row with the header not
			// yet printed.
			if(ContinuePrintData == null)
			{
				p = new PrintStatus();
			}
			else 
			if(ContinuePrintData is PrintStatus)
			{
				p = (PrintStatus)ContinuePrintData;						
                if (_Columns.Count > 0)
                {
                    // On a continuation, the height shrinks to the rows still left plus the
                    // header, caption and footer bands.
                    Bounds = new RectangleF(Bounds.X, Bounds.Y,
                        Bounds.Width, (_Columns[0].Cells.Count - p.RowsPrinted) *
                                _fItemHeight + _fFeeterHeight + _fItemHeaderHeight + fGridheaderHeight);
                }
			}
			else
			{               
				p = new PrintStatus();
			}
            
			// The grid header prints only if there is also room for the captions and one row, so
			// it never ends a page alone.
			if((fGridheaderHeight != 0) && (p.IsHeaderPrinted == false))
			{
				if (Location.Y + fGridheaderHeight + _fItemHeaderHeight + _fItemHeight <= fPrintEnd)
				{
					PrintHeader(g);
					p.IsHeaderPrinted = true;
					yc += fGridheaderHeight;
				}
				else
				{
					bSurpassing = true;
				}
			}
		
			if(bSurpassing == false)
			{
				// Column captions repeat on every page and need room for themselves plus one row.
				if (yc + _fItemHeaderHeight + _fItemHeight <= fPrintEnd)
				{				
					RectangleF Border = Bounds;
					x = Border.Left + _fGridOffsetX;
	
					for(int i= 0; i< _Columns.Count ; i++)
					{								
						if(_Columns[i].DisplayVertical == false)
						{
							g.DrawString(_Columns[i].Text, _HeaderFont, _HeaderFontBrush, 
								new RectangleF(x, Bounds.Top + fGridheaderHeight, _Columns[i].Width, _fItemHeaderHeight), 
								_HeaderTextFormat);	
						}
						else
						{
							// For vertical captions, the origin moves to the bottom-left of the
							// caption cell and turns by -90 degrees. The rectangle's width then
							// runs up the band and its height runs across the column. The old
							// transform is put back afterwards.
							Matrix origTx = g.Transform;
							Matrix tx = origTx.Clone();
							tx.Translate(x, Bounds.Top + fGridheaderHeight + _fItemHeaderHeight);
							tx.Rotate(-90);
							g.Transform = tx;

							g.DrawString(_Columns[i].Text, HeaderFont, _HeaderFontBrush,
								new RectangleF(0, 0, _fItemHeaderHeight, _Columns[i].Width), 
								_HeaderTextFormat);	

							g.Transform = origTx;
						}
						x += _Columns[i].Width;						
					}

					axe = x;
                    yc += _fItemHeaderHeight;		
				}
				else
				{
					bSurpassing = true;
				}
			}

			if(bSurpassing == false)
			{
				g.DrawLine(_HeaderItemGridPen, 
					Bounds.Left + _fGridOffsetX, Bounds.Top + fGridheaderHeight + _fItemHeaderHeight, 
					axe, Bounds.Top + fGridheaderHeight + _fItemHeaderHeight);			
			}

			if(bSurpassing == false)
			{
				// The row count comes from the first column, since all columns hold the same
				// number of cells.
				int nMax =0;
				if(_Columns.Count > 0) nMax = _Columns[0].Cells.Count;

				RectangleF Border = Bounds;
				y = Border.Top + fGridheaderHeight + _fItemHeaderHeight;
				// Rows start at RowsPrinted, so a continued call resumes at the first row not yet
				// printed. Once a row fails to fit, yc stops advancing, so every later row fails
				// too and RowsPrinted stays on the first unprinted row.
				for(int j=p.RowsPrinted;j<nMax;j++)
				{		
					RectangleF Border2 = Bounds;
					x = Border2.Left + _fGridOffsetX;
					if(yc + _fItemHeight <= fPrintEnd)
					{
						// The row hook runs before the cell hooks and the text, so whatever it
						// paints lies beneath them.
						DrawRowBackground(g, new RectangleF(x, y, _Bounds.Width, _fItemHeight), j);

						for(int i= 0; i< _Columns.Count ; i++)
						{		
							// Passes the column index first, then the row index.
							DrawCellBackground(g, new RectangleF(x, y, _Columns[i].Width, _fItemHeight), i, j);
							if(_Columns[i].Cells[j].bDisplayVertical == false)
							{
								g.DrawString(_Columns[i].Cells[j].Value, _ItemFont, _ItemFontBrush, 
									new RectangleF(x, y, _Columns[i].Width, _fItemHeight), _ItemTextFormat);		
							}
							else
							{
								Matrix origTx = g.Transform;
								Matrix tx = origTx.Clone();
								tx.Translate(x, y + _fItemHeight);
								tx.Rotate(-90);
								g.Transform = tx;

								g.DrawString(_Columns[i].Cells[j].Value, ItemFont, _ItemFontBrush, 
									new RectangleF(0, 0, _fItemHeight, _Columns[i].Width), _ItemTextFormat);		

								g.Transform = origTx;
							}
					
							x += _Columns[i].Width;		
						}
			
						y += _fItemHeight;
						yc += _fItemHeight;
						p.RowsPrinted++;
						nRowsPrinted++;
					}
					else
					{
						bSurpassing = true;
					}
				}	
				
				d = y;
			} // Printing of Row data

			// Column divider lines run from the top of the caption band down to d, and are drawn
			// only when the row stage was reached.
			if(_bDrawHCellLines && (_Columns.Count > 1) && (d != 0))
			{
				RectangleF Border = Bounds;
				x = Border.Left + _fGridOffsetX + _Columns[0].Width;
			
				for(int i = 0; i < _Columns.Count -1; i++)
				{
					g.DrawLine(_GridPen, x, Bounds.Top + fGridheaderHeight, 
						x, d);
					x += _Columns[i+1].Width;
				}
			}

			// Row divider lines go only between rows printed in this call: three printed rows give
			// two lines, one and two item heights below the captions.
			if(_bDrawVCellLines && (_Columns.Count > 0) && (_Columns[0].Cells.Count > 1))
			{
				RectangleF Border = Bounds;
				y = Border.Top + fGridheaderHeight + _fItemHeaderHeight + _fItemHeight;			

				for(int j = 0; j < nRowsPrinted -1; j++)
				{
					g.DrawLine(_GridPen, Bounds.Left + _fGridOffsetX, y, 
						axe, y);					
					
					y += _fItemHeight;
				}
			}

			// Special separators sit on the right edge of each flagged column.
			if(d != 0)
			{
				RectangleF Border = Bounds;
				x = Border.Left + _fGridOffsetX;

				for(int i = 0; i < _Columns.Count; i++)
				{
					x += _Columns[i].Width;
					if(_Columns[i].DrawSpecialSeperator && (_Columns[i].Cells.Count > 1)) g.DrawLine(_SpecialGridPen, x, Bounds.Top + fGridheaderHeight, x, d);
				}		
			}

			// The footer line and the footer hook run only when the whole table fit.
			if(bSurpassing == false)			
			{
				if(_bDrawFeeterHLine)
				{
					// With no rows printed, d equals the caption bottom, so the line moves half an
					// item height lower and leaves an empty band.
					if(d ==  Bounds.Top  +fGridheaderHeight + _fItemHeaderHeight) d += _fItemHeight / 2;
					g.DrawLine(_HeaderItemGridPen, 
						Bounds.Left + _fGridOffsetX, d, 
						axe, d);
				}
                if (_fFeeterHeight != 0)
                {
                    PrintFeeter(g);
                }
			}

            
		    Location = Opos;
			if(bSurpassing)
			{
				return p;
			}
			else
			{		
				return null;		
			}
		}


		/// <summary>
		/// Hooks for subclasses to paint behind a row or a single cell; the base versions draw
		/// nothing.
		/// </summary>
		protected virtual void DrawRowBackground(System.Drawing.Graphics g, RectangleF r, int nRow)
		{
		}

		protected virtual void DrawCellBackground(System.Drawing.Graphics g, RectangleF r, int nRow, int nCell)
		{
		}

		/// <summary>
		/// Draws the whole table for the designer. Layout is scaled by fScaling and fonts by
		/// fPaperScreenScaling, and there is no page limit, so no header, caption or row is skipped
		/// for lack of space.
		/// </summary>
		public override void MoreDrawings(Graphics g, float fScaling, float fPaperScreenScaling)
		{
			RectangleF Border = BaseReport.ScaleRect(Bounds, fScaling);

			float y,x;
			float fheaderHeight = _fHeaderHeight * fScaling;
			float fItemHeaderHeight = _fItemHeaderHeight * fScaling;
			float fOffsetX = _fGridOffsetX * fScaling;
			float fItemHeight = _fItemHeight * fScaling;

			float axe = 0;
			float d = 0;

			System.Drawing.Font HFont = BaseReport.ScaleFont(fPaperScreenScaling, _HeaderFont);
			System.Drawing.Font IFont = BaseReport.ScaleFont(fPaperScreenScaling, _ItemFont);

			if(_fHeaderHeight != 0)
			{
				// The header band is reserved in the layout whether or not the hook draws anything
				// in it.
				DrawHeader(g, fScaling, fPaperScreenScaling, Border);
			}
		
			
			x = Border.Left + fOffsetX;
	
			for(int i= 0; i< _Columns.Count ; i++)
			{								
				if(_Columns[i].DisplayVertical == false)
				{
					g.DrawString(_Columns[i].Text, HFont, _HeaderFontBrush, 
						new RectangleF(x, Border.Top + fheaderHeight, _Columns[i].Width * fScaling, fItemHeaderHeight), 
						_HeaderTextFormat);	
				}
				else
				{
					Matrix origTx = g.Transform;
					Matrix tx = origTx.Clone();
					tx.Translate(x, Border.Top + fheaderHeight + fItemHeaderHeight);
					tx.Rotate(-90);
					g.Transform = tx;

					g.DrawString(_Columns[i].Text, HFont, _HeaderFontBrush,
						new RectangleF(0, 0, fItemHeaderHeight, _Columns[i].Width * fScaling), 
						_HeaderTextFormat);	

					g.Transform = origTx;
				}
				x += _Columns[i].Width * fScaling;						
			}

			axe = x;

			int nMax =0;
			if(_Columns.Count > 0) nMax = _Columns[0].Cells.Count;

			y = Border.Top + fheaderHeight + fItemHeaderHeight;
			for(int j=0;j<nMax;j++)
			{		
				x = Border.Left + fOffsetX;

				DrawRowBackground(g, new RectangleF(x, y, _Bounds.Width * fScaling, fItemHeight), j);

				for(int i= 0; i< _Columns.Count ; i++)
				{		
					DrawCellBackground(g, new RectangleF(x, y, _Columns[i].Width * fScaling, fItemHeight), i, j);
					if(_Columns[i].Cells[j].bDisplayVertical == false)
					{
						g.DrawString(_Columns[i].Cells[j].Value, IFont, _ItemFontBrush, 
							new RectangleF(x, y, _Columns[i].Width * fScaling, fItemHeight), _ItemTextFormat);		
					}
					else
					{					
						Matrix origTx = g.Transform;
						Matrix tx = origTx.Clone();
						tx.Translate(x, y + fItemHeight);
						tx.Rotate(-90);
						g.Transform = tx;

						g.DrawString(_Columns[i].Cells[j].Value, IFont, _ItemFontBrush, 
							new RectangleF(0, 0, fItemHeight, _Columns[i].Width * fScaling), _ItemTextFormat);		

						g.Transform = origTx;
					}
					
					x += _Columns[i].Width * fScaling;		
				}
			
				y += fItemHeight;
			}	

			d = y;

			g.DrawLine(_HeaderItemGridPen, 
				Border.Left + fOffsetX, Border.Top + fheaderHeight + fItemHeaderHeight, 
				axe, Border.Top + fheaderHeight + fItemHeaderHeight);


			if(_bDrawHCellLines && (_Columns.Count > 1))
			{
				x = Border.Left + fOffsetX + _Columns[0].Width * fScaling;
			
				for(int i = 0; i < _Columns.Count -1; i++)
				{
					g.DrawLine(_GridPen, x, Border.Top + fheaderHeight, 
						x, d);
					x += _Columns[i+1].Width * fScaling;
				}
			}

			if(_bDrawVCellLines && (_Columns.Count > 0) && (_Columns[0].Cells.Count > 1))
			{
				y = Border.Top + fheaderHeight + fItemHeaderHeight + fItemHeight;			

				// All rows are drawn here, so lines go between every pair of rows, not just those
				// printed on one page.
				for(int j = 0; j <_Columns[0].Cells.Count -1; j++)
				{
					g.DrawLine(_GridPen, Border.Left + fOffsetX, y, 
						axe, y);
					
					y += fItemHeight;
				}
			}


			x = Border.Left + fOffsetX;
			for(int i = 0; i < _Columns.Count; i++)
			{
				x += _Columns[i].Width * fScaling;
				if(_Columns[i].DrawSpecialSeperator && (_Columns[i].Cells.Count > 1)) g.DrawLine(_SpecialGridPen, x, Border.Top + fheaderHeight,
                     x, d);
			}		


			if(_bDrawFeeterHLine)
			{
				// Same half-row push as in Print when the table has no rows.
				if(d ==  Border.Top  + fheaderHeight + fItemHeaderHeight) d += fItemHeight / 2;
				g.DrawLine(_HeaderItemGridPen, 
					Border.Left + fOffsetX, d, 
					axe, d);
			}
            
            if (_fFeeterHeight != 0)
            {
                DrawFeeter(g, fScaling, fPaperScreenScaling, Border);
            }
		}	

		/// <summary>
		/// Header and footer hooks for the designer view (DrawHeader, DrawFeeter) and for printing
		/// (PrintHeader, PrintFeeter); each base version draws nothing.
		/// </summary>
		protected  virtual void DrawHeader(Graphics g, float fScaling, float fPaperScreenScaling, RectangleF Border)
		{
		}

        protected virtual void DrawFeeter(Graphics g, float fScaling, float fPaperScreenScaling, RectangleF Border)
        {
        }

		protected virtual void PrintHeader(Graphics g)
		{
		}

        protected virtual void PrintFeeter(Graphics g)
        {
        }

		/// <summary>
		/// Gives the designer a ReportGridControl bound to this grid.
		/// </summary>
		protected override void MoreDisignerLoadings()
		{
			ReportControl = new ReportGridControl(this);
		}


		/// <summary>
		/// Marks the grid as splittable across pages, matching the continuation status that Print
		/// returns.
		/// </summary>
		public override bool IsPrintSplitable{get{return true;}}
		


		/// <summary>
		/// Properties to save
		/// </summary>

		public float HeaderHeight {get{return _fHeaderHeight;} set{_fHeaderHeight = value;}}
		/// <summary>
		/// Saved as plain XML values. Setting them does not recompute the size;
		/// CalcultateReportSize or OnReSize does that.
		/// </summary>
		public float ItemHeaderHeight {get{return _fItemHeaderHeight;} set{_fItemHeaderHeight = value;}}
		public float ItemHeight {get{return _fItemHeight;} set{_fItemHeight = value;}}		
		public float FeeterHeight {get{return _fFeeterHeight;} set{_fFeeterHeight = value;}}
		public float GridOffsetX {get{return _fGridOffsetX;} set{_fGridOffsetX = value;}}
		

		public bool DrawHCellLines {get{return _bDrawHCellLines;} set{_bDrawHCellLines = value;}}
		public bool DrawVCellLines {get{return _bDrawVCellLines;} set{_bDrawVCellLines = value;}}
		public bool DrawFeeterHLine {get{return _bDrawFeeterHLine;} set{_bDrawFeeterHLine = value;}}

		


		/// <summary>
		/// Pens, fonts, brushes and formats are kept out of XML here and saved through the
		/// serializer properties below.
		/// </summary>
		[XmlIgnore] public Pen _ridPen {get{return _GridPen;} set{_GridPen = value;}}
		
		[XmlIgnore] public Pen HeaderItemGridPen {get{return _HeaderItemGridPen;} set{_HeaderItemGridPen = value;}}

		[XmlIgnore] public Font HeaderFont {get{return _HeaderFont;} set{_HeaderFont = value;}}
		[XmlIgnore] public Brush HeaderFontBrush {get{return _HeaderFontBrush;} set{_HeaderFontBrush = value;}}
		[XmlIgnore] public StringFormat HeaderTextFormat {get{return _HeaderTextFormat;} set{_HeaderTextFormat = value;}}

		[XmlIgnore] public Font ItemFont {get{return _ItemFont;} set{_ItemFont = value;}}	
		[XmlIgnore] public Brush ItemFontBrush {get{return _ItemFontBrush;} set{_ItemFontBrush = value;}}
		[XmlIgnore] public StringFormat ItemTextFormat {get{return _ItemTextFormat;} set{_ItemTextFormat = value;}}

		
		// Save as XML Construct 

		[XmlElement("GridPen")] public PenSerializer XMLSerialGridPen
		{
			get 
			{
				// Each getter wraps the current object in a new serializer; each setter replaces
				// the field with an object built from the loaded one.
				return new PenSerializer(_GridPen, 0);
			}
			set
			{
				_GridPen = value.CreatePen();
			}
		}


		[XmlElement("HeaderItemGridPen")] public PenSerializer XMLSerialHeaderItemGridPen
		{
			get 
			{
				return new PenSerializer(_HeaderItemGridPen, 0);
			}
			set
			{
				_HeaderItemGridPen = value.CreatePen();
			}
		}


		
		[XmlElement("HeaderFont")] public FontSerializer XMLSerialHeaderFont
		{
			get 
			{
				return new FontSerializer(_HeaderFont);
			}
			set
			{
				_HeaderFont = value.MakeFont();
			}
		}

		[XmlElement("HeaderFontBrush")] public BrushSerializer XMLSerialHeaderFontBrush
		{
			get 
			{
				return new BrushSerializer(_HeaderFontBrush, 0);
			}
			set
			{
				_HeaderFontBrush = value.CreateBrush();
			}
		}


		
		[XmlElement("ItemFont")] public FontSerializer XMLSerialItemFont
		{
			get 
			{
				return new FontSerializer(_ItemFont);
			}
			set
			{
				_ItemFont = value.MakeFont();
			}
		}

		[XmlElement("ItemFontBrush")] public BrushSerializer XMLSerialItemFontBrush
		{
			get 
			{
				return new BrushSerializer(_ItemFontBrush, 0);
			}
			set
			{
				_ItemFontBrush = value.CreateBrush();
			}
		}


		[XmlElement("HeaderTextFormat")] public StringFormatSerializer XMLSerialHeaderTextFormat
		{
			get 
			{
				return new StringFormatSerializer(_HeaderTextFormat);
			}
			set
			{
				_HeaderTextFormat = value.MakeStringFormat();
			}
		}

		[XmlElement("ItemTextFormat")] public StringFormatSerializer XMLSerialItemTextFormat
		{
			get 
			{
				return new StringFormatSerializer(_ItemTextFormat);
			}
			set
			{
				_ItemTextFormat = value.MakeStringFormat();
			}
		}


        #region PositionSizeEventListener Member

        public void OnReLocating(float fDeltaX, float fDeltaY)
        {
        }
        /// <summary>
        /// Recomputes the size from the columns, not from the requested change, whenever there are
        /// columns; with none, the size is left alone.
        /// </summary>
        public void OnReSize(float fDeltaW, float fDeltaH)
        {
            if (_Columns.Count > 0)
            {
                CalcultateReportSize();
                CalculateRect();
            }
        }

        #endregion

        #region ReportFont Member 

        /// <summary>
        /// Reads the header font but writes both the header and item fonts, so one setting styles
        /// the whole grid.
        /// </summary>
        [XmlIgnore] public Font ReportFont
		{
			get
			{
				return _HeaderFont;
			}
			set
			{
				_HeaderFont = value;
				_ItemFont = value;
			}
		}

		/// <summary>
		/// Same shared pattern for the text brush.
		/// </summary>
		[XmlIgnore] public Brush ReportFontBrush
		{
			get
			{
				return _HeaderFontBrush;
			}
			set
			{
				_HeaderFontBrush = value;
				_ItemFontBrush = value;
			}
		}


		#endregion

		#region GraficLayouter Member


		/// <summary>
		/// Moves each layout point to its column's right edge before returning, so widths 20 and 30
		/// give 20 and 50. Only as many points as both lists hold are updated.
		/// </summary>
		[XmlIgnore] public List<LayoutPoint> LayoutPoints
		{
			get
			{
				float fPos = 0;
				for(int i = 0; i < Math.Min(_Columns.Count, _LayoutPoints.Count); i++)
				{
					fPos += _Columns[i].Width;
					_LayoutPoints[i].Position = fPos;
				}
				return _LayoutPoints;
			}
			
		}


		[XmlIgnore] public BaseReport Report{get{return this;}}


		/// <summary>
		/// Treats the point's position as its column's right edge: the new width is the position
		/// minus the widths of earlier columns. With widths 20 and 30, moving column 1's point to
		/// 60 makes it 40 wide. An ID beyond the columns only triggers a size recompute.
		/// </summary>
		public void OnLayoutPointMoved(LayoutPoint p)
		{
			if(p.ID < _Columns.Count)
			{
				float w = 0;
				for(int i = 0; i < p.ID; i++) w += _Columns[i].Width;
				_Columns[p.ID].Width = p.Position - w;
				OnColumnWidthByGraficLayouterChanged(p.Position - w);
			}
			CalcultateReportSize();
		}


		public virtual void OnColumnWidthByGraficLayouterChanged(float Changed)
		{
		}

		#endregion

		#region CSVExportable Member

		/// <summary>
		/// Writes a caption line, then one line per row, with a separator after every value.
		/// Columns A and B, one row of 1 and 2, and ";" give "A;B;\r\n1;2;\r\n". A column shorter
		/// than the longest simply leaves its values out of the later rows.
		/// </summary>
		public string ToCSV(string Seperator)
		{
			string s = "";
			int nRowCount = 0;

			foreach(ReportGridColumn c in _Columns)
			{
				s += c.Text;
				s += Seperator;
				nRowCount = Math.Max(nRowCount, c.Cells.Count);
			}
			s += "\r\n";

			for(int i = 0; i < nRowCount; i++)
			{
				foreach(ReportGridColumn c in _Columns)
				{
					if(i< c.Cells.Count) s += c.Cells[i].Value + Seperator;
				}
				s += "\r\n";
			}

			return s;
		}

		#endregion
	}
}
