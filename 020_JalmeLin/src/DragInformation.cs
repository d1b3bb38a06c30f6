/*
 * Holds the state of one drag operation: what kind of drag it is, the dragged file name, the start
 * and current mouse points, a folder to copy into and the program shortcut kind to run it with.
 * Both constructors reset the start point, the shortcut kind and the copy folder.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace JalmeLin
{
    public class DragInformation
    {
        #region Properties   

        /// <summary>
        /// Callback signature for starting a drag, which receives the DragInformation describing
        /// it.
        /// </summary>
        public delegate void StartDrag(DragInformation Info);

        private string _FileName;

        private string _CopyToFolder;
        public string CopyToFolder
        {
            get{ return _CopyToFolder;}
            set{ _CopyToFolder = value;}
        }

        private DragTyp _Type;
        public DragTyp Type
        {
            get{ return _Type;}
            set{ _Type = value;}
        }

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private Point _Start;
        public Point Start
        {
            get { return _Start; }
            set { _Start = value; }
        }

        private Point _Current;
        public Point Current
        {
            get { return _Current; }
            set { _Current = value; }
        }

        private ProgrammShortCut.Typ _ExecuteWith;
        public ProgrammShortCut.Typ ExecuteWith
        {
            get { return _ExecuteWith; }
            set { _ExecuteWith = value; }
        }

        #endregion

        /// <summary>
        /// Type keeps its enum default here, and Current stays at the empty point.
        /// </summary>
        public DragInformation()
        {
            _FileName = null;
            _Start = Point.Empty;
            _ExecuteWith= ProgrammShortCut.Typ.None;
            _CopyToFolder = null;
        }

        /// <summary>
        /// ExecuteWith starts as None, so no program is tied to the drag until one is set.
        /// </summary>
        public DragInformation(DragTyp typ, string FileName)
        {
            _Type = typ;
            _FileName = FileName;
            _Start = Point.Empty;
            _ExecuteWith = ProgrammShortCut.Typ.None;
            _CopyToFolder = null;
        }
    }
}
