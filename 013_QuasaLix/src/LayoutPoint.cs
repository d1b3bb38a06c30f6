namespace QuasaLix
{
    /// <summary>
    /// A draggable point on one border of a GraficLayouter item (a grid's column edge). Position
    /// is measured from the item's left (or top) edge in report units.
    /// </summary>
    public class LayoutPoint
    {
        public enum Dock { Top, Bottom, Left, Right }

        private GraficLayouter _Owner;
        private Dock _DockBorder;
        private int _nID;
        private float _fPosition;
        private string _Text;

        public LayoutPoint(GraficLayouter owner, Dock dock, int id, float pos, string text)
        {
            _Owner = owner;
            _DockBorder = dock;
            _nID = id;
            _fPosition = pos;
            _Text = text;
        }

        public GraficLayouter Owner { get { return _Owner; } }
        public Dock DockBorder { get { return _DockBorder; } }
        public int ID { get { return _nID; } }
        public string Text { get { return _Text; } set { _Text = value; } }

        public float Position
        {
            get { return _fPosition; }
            set { _fPosition = value; }
        }
    }
}
