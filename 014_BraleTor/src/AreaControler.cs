/*
 * Shades a report designer surface with translucent fills stretched from a one-pixel bitmap whose
 * color is set before each use. Disabled areas form a stack: AddArea pushes, PopArea and
 * RealeaseAll remove, and Draw shades only what lies outside the top entry. Visual areas are a
 * separate list, each filled directly at a lighter alpha. Each entry stores the owner's body
 * scroll offset when added, and drawing and hit testing shift it by the scroll change since then.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BraleTor
{
    internal class AreaControler
    {
        class Area
        {
            public Rectangle Bounds;
            public byte nAlpha;
            public int nAddScrollOffset;

            public Area() { }
            /// <summary>
            /// Casting truncates the float rectangle to integers; alpha defaults to 200.
            /// </summary>
            public Area(RectangleF Bounds)
            {
                this.Bounds = new Rectangle((int)Bounds.Left, (int)Bounds.Top, (int)Bounds.Width, (int)Bounds.Height);
                this.nAlpha = 200;
            }
        }

        private ReportDisigner  Owner;
        private Bitmap      BltData;
        private List<Area>  DisabledAreas;

        private List<Area>  VisualAreas;
        private bool _bItemDragOutOfGroupBox; //  컬럼이나 헤드가 od_nClose 인 GroupBox 밖으로 드래그 될 때 참으로 설정된다. 이 값은 Areacontroller 구문 밖에서 설정된다.

        public AreaControler(ReportDisigner owner)
        {
            Owner = owner;

            DisabledAreas = new List<Area>();
            VisualAreas   = new List<Area>();

            BltData = new Bitmap(1,1);

            _bItemDragOutOfGroupBox = false;
        }

        public void AddArea(RectangleF Bounds, int nOffset)
        {
            // Only the top edge moves by nOffset.
            Bounds.Offset(0, nOffset);

            DisabledAreas.Add(new Area(Bounds));
            DisabledAreas[DisabledAreas.Count - 1].nAddScrollOffset = (int)Owner.CurrentBodyScrollOffset;
        }

        public void AddVisualArea(RectangleF Bounds, int nOffset)
        {
            Area A = new Area(Bounds);
            A.Bounds.Location = new Point(A.Bounds.Location.X, A.Bounds.Location.Y + nOffset);
            // Lighter than the 200 used for disabled areas.
            A.nAlpha = 80;
            A.nAddScrollOffset = (int)Owner.CurrentBodyScrollOffset;

            VisualAreas.Add(A);
        }

        public void ResetVAreas()
        {
            VisualAreas.Clear();
        }

        public void PopArea()
        {
            if(DisabledAreas.Count > 0)
            {
                DisabledAreas.RemoveAt(DisabledAreas.Count - 1);
            }
        }

        public void RealeaseAll()
        {
            DisabledAreas.Clear();
        }

        public bool ItemDragOutOfGroupBox
        {
            get {return _bItemDragOutOfGroupBox;}
            set {_bItemDragOutOfGroupBox = value;}
        }

        public void Draw(Graphics g)
        {
            // The flag set from outside picks the mask color: SkyBlue normally, PaleGreen while an
            // item is dragged out of the group box.
            if (_bItemDragOutOfGroupBox == false)
                BltData.SetPixel(0, 0, Color.SkyBlue);
            else BltData.SetPixel(0, 0, Color.PaleGreen);

            if (DisabledAreas.Count > 0)
                DrawArea(g, DisabledAreas[DisabledAreas.Count - 1], 0, 0, Owner.Width, Owner.Height);
            
            // Visual areas are always PaleGreen, whatever the drag flag.
            BltData.SetPixel(0, 0, Color.PaleGreen);
            foreach (Area a in VisualAreas)
            {                    
                TransparentBlt.DrawImage(g, BltData, a.Bounds.X, a.Bounds.Y, a.Bounds.Width + 1, a.Bounds.Height + 1, a.nAlpha);                
            }
        }

        /// <summary>
        /// Shades the region between the outer rectangle and the area as top, left, bottom and
        /// right strips. Example: outer 0,0,800,600 and area 100,50,200,100 stored at scroll 0 with
        /// current scroll 20 moves to Y 70, giving 0,0,800,70, then 0,70,100,530, then
        /// 100,170,700,530, then 300,70,500,100.
        /// </summary>
        private void DrawArea(Graphics g, Area a, int OuterX, int OuterY, int OuterWidth, int OuterHeight)
        {
            Rectangle Bounds = a.Bounds;
            // Shifts the area by how far the body has scrolled since it was added.
            Bounds.Y -= a.nAddScrollOffset;
            Bounds.Y += (int)Owner.CurrentBodyScrollOffset;

            TransparentBlt.DrawImage(g, BltData, OuterX,  OuterY,      OuterWidth,                      Bounds.Top - OuterY,                   a.nAlpha);
            TransparentBlt.DrawImage(g, BltData, OuterX,  Bounds.Top,  Bounds.Left - OuterX,            OuterHeight + OuterY - Bounds.Top,     a.nAlpha);
            TransparentBlt.DrawImage(g, BltData, Bounds.Left,  Bounds.Bottom,   OuterWidth - (Bounds.Left - OuterX),   OuterHeight - Bounds.Top,   a.nAlpha);
            TransparentBlt.DrawImage(g, BltData, Bounds.Right, Bounds.Top,      OuterWidth - Bounds.Right,          Bounds.Height,              a.nAlpha);
        }

        /// <summary>
        /// Walks entries from the oldest while the point stays inside, returning Count minus the
        /// steps taken. An empty stack gives 0, and a point outside the owner gives Count + 1.
        /// Example: two entries, point inside the first only, nResult ends at 1, returns 1.
        /// </summary>
        public int MouseOuterRim(Point MouseLocation)
        {
            int nResult = -1;

            if (DisabledAreas.Count <= 0) return 0;

            // 맨아래 전체 에리아를 구함 Bounds는 0
            Rectangle Bounds = new Rectangle(0, 0, Owner.Width, Owner.Height);            

            while (PtInRect(MouseLocation, Bounds))
            {
                if (++nResult >= DisabledAreas.Count ) break;
                Bounds = DisabledAreas[nResult].Bounds; // 다음 에리아를 Bounds에 넣는다.
                Bounds.Y += (int)Owner.CurrentBodyScrollOffset - DisabledAreas[nResult].nAddScrollOffset;
            }

            return DisabledAreas.Count - nResult;
        }

        private bool PtInRect(Point p, Rectangle r)
        {
            return PtInRect(p, r.Left, r.Top, r.Right, r.Bottom);
        }

        /// <summary>
        /// Edges are inclusive, so a point on Right or Bottom counts as inside.
        /// </summary>
        private bool PtInRect(Point p, int nX1, int nY1, int nX2, int nY2)
        {
            if (nX1 <= p.X && p.X <= nX2 && nY1 <= p.Y && p.Y <= nY2)
                return true;

            return false;
        }
    }
}
