using System.Drawing;

namespace ChrVisual {
    /// <summary>
    /// The images that the ZedGraph editing curves and ScalingSetup draw. The art is not in the
    /// tree: each image is a blank placeholder of its size, made once.
    /// </summary>
    public static class Pictures {
        private static Bitmap _Eraser24, _Drag, _delete, _IntensityScaling;

        public static Bitmap Eraser24 { get { return _Eraser24 ?? (_Eraser24 = new Bitmap(24, 24)); } }
        public static Bitmap Drag { get { return _Drag ?? (_Drag = new Bitmap(16, 16)); } }
        public static Bitmap delete { get { return _delete ?? (_delete = new Bitmap(16, 16)); } }
        public static Bitmap IntensityScaling { get { return _IntensityScaling ?? (_IntensityScaling = new Bitmap(48, 96)); } }
    }
}
