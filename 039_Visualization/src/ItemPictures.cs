using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Visualization
{
    /// <summary>
    /// The elements' pictures. The art is not here: each is a blank (transparent) placeholder of
    /// its size, made once in code and shared.
    /// </summary>
    internal static class ItemPictures
    {
        private static readonly Dictionary<string, Bitmap> _Pictures = new Dictionary<string, Bitmap>();

        private static Bitmap Picture(int nWidth, int nHeight, [CallerMemberName] string Name = null)
        {
            lock (_Pictures)
            {
                Bitmap b;
                if (!_Pictures.TryGetValue(Name, out b))
                    _Pictures[Name] = b = new Bitmap(nWidth, nHeight);
                return b;
            }
        }

        internal static Bitmap ActivitySensor { get { return Picture(24, 24); } }
        internal static Bitmap Base_BG { get { return Picture(40, 130); } }
        internal static Bitmap BeerBase { get { return Picture(60, 90); } }
        internal static Bitmap BeerContur { get { return Picture(60, 90); } }
        internal static Bitmap BeerFillBase { get { return Picture(60, 90); } }
        internal static Bitmap BeerFillTop { get { return Picture(50, 10); } }
        internal static Bitmap BeerFoam { get { return Picture(50, 12); } }
        internal static Bitmap EventValveOff { get { return Picture(40, 20); } }
        internal static Bitmap EventValveOn { get { return Picture(40, 20); } }
        internal static Bitmap Flow { get { return Picture(14, 14); } }
        internal static Bitmap FlowSensor { get { return Picture(30, 20); } }
        internal static Bitmap FlowSensorActive { get { return Picture(30, 20); } }
        internal static Bitmap GenericDetector { get { return Picture(120, 80); } }
        internal static Bitmap Head { get { return Picture(38, 12); } }
        internal static Bitmap InjectorGrap { get { return Picture(10, 20); } }
        internal static Bitmap MeasuringGlassBackground { get { return Picture(40, 100); } }
        internal static Bitmap MeasuringGlassFill { get { return Picture(40, 100); } }
        internal static Bitmap MeasuringGlassFillTop { get { return Picture(40, 6); } }
        internal static Bitmap MeasuringGlassScale { get { return Picture(40, 100); } }
        internal static Bitmap MeasuringGlassStroke { get { return Picture(40, 100); } }
        internal static Bitmap MixingUnit { get { return Picture(60, 50); } }
        internal static Bitmap PipeEndPointIn { get { return Picture(15, 15); } }
        internal static Bitmap PlungerRod_02 { get { return Picture(6, 20); } }
        internal static Bitmap PlungerRod_03 { get { return Picture(10, 6); } }
        internal static Bitmap PressureImage { get { return Picture(14, 14); } }
        internal static Bitmap ProductVial { get { return Picture(40, 60); } }
        internal static Bitmap ProductVial1Fill3 { get { return Picture(30, 6); } }
        internal static Bitmap ProductVialFill1 { get { return Picture(30, 6); } }
        internal static Bitmap ProductVialFill2 { get { return Picture(30, 10); } }
        internal static Bitmap Pump0 { get { return Picture(110, 65); } }
        internal static Bitmap Pump1 { get { return Picture(110, 65); } }
        internal static Bitmap Pump2 { get { return Picture(110, 65); } }
        internal static Bitmap Pump3 { get { return Picture(110, 65); } }
        internal static Bitmap Pump4 { get { return Picture(110, 65); } }
        internal static Bitmap Pump5 { get { return Picture(110, 65); } }
        internal static Bitmap Pump6 { get { return Picture(110, 65); } }
        internal static Bitmap Pump7 { get { return Picture(110, 65); } }
        internal static Bitmap Pump8 { get { return Picture(110, 65); } }
        internal static Bitmap Pump9 { get { return Picture(110, 65); } }
        internal static Bitmap Pump10 { get { return Picture(110, 65); } }
        internal static Bitmap Pump11 { get { return Picture(110, 65); } }
        internal static Bitmap SolvA { get { return Picture(14, 14); } }
        internal static Bitmap SolvB { get { return Picture(14, 14); } }
        internal static Bitmap SolvC { get { return Picture(14, 14); } }
        internal static Bitmap SolvD { get { return Picture(14, 14); } }
        internal static Bitmap Solvent { get { return Picture(42, 60); } }
        internal static Bitmap TPart { get { return Picture(33, 26); } }
        internal static Bitmap VariableBottleBackground { get { return Picture(42, 70); } }
        internal static Bitmap VariableBottleBase { get { return Picture(42, 70); } }
        internal static Bitmap VariableBottleBottom { get { return Picture(34, 6); } }
        internal static Bitmap VariableBottleCenter { get { return Picture(34, 50); } }
        internal static Bitmap VariableBottleTop { get { return Picture(34, 6); } }
        internal static Bitmap Waste { get { return Picture(42, 70); } }
        internal static Bitmap plunger { get { return Picture(36, 14); } }
        internal static Bitmap pump { get { return Picture(60, 50); } }
    }
}
