using System.Collections.Generic;

namespace SolbeVo.PeakPurity
{
    /// <summary>
    /// Speicher die Datenstruktur einer Peak-Reinheitspuffer
    /// </summary>
    public class PeakPurityEntry
    {
        /// <summary>
        /// Peakreinheit wird in Prozentwert Angegeben
        /// </summary>
        public double _dPeakPurity;
        /// <summary>
        /// Retentionszeit am Peak-Mittelpunkt in Minuten
        /// </summary>
        public float _fRetentionTime;
        /// <summary>
        /// Wellenlänge des Peak Mittelpunkt in Nanometer
        /// </summary>
        public float _fWaveLength;
        /// <summary>
        /// Retentionszeit des Linken Fenster in Minuten
        /// </summary>
        public float _fSpecLeftTime;
        /// <summary>
        /// Retentionszeit des Mittleren Fenster in Minuten
        /// </summary>
        public float _fSpecMiddleTime;
        /// <summary>
        /// Retetionszeit des Rechten Fenster in Minuten
        /// </summary>
        public float _fSpecRightTime;
        /// <summary>
        /// Wellenlängen des Linken Fenster in Nanometer
        /// </summary>
        public float _fLeftWave;
        /// <summary>
        /// Wellenlängenbereich des Rechten Fenster in Nanometer
        /// </summary>
        public float _fRightWave;
        /// <summary>
        /// Minimale Intensität des gemessenen Peak gesamt Bereich 
        /// </summary>
        public float _fMinIntensity;
        /// <summary>
        /// Retentionszeit des frühesten Spektrum im Peak in Minuten
        /// </summary>
        public float _fPeakStart;
        /// <summary>
        /// Reatenionszeit des spätesten Spektrum im Peak in Minuten
        /// </summary>
        public float _fPeakEnd;
        /// <summary>
        /// Peakbezeichner
        /// </summary>
        public string _Info;


        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public PeakPurityEntry()
        {
            // Obligatirosche Werte
            _dPeakPurity = 0;
            // Every field starts at zero or an empty string, so zero start and end times mean no
            // optional peak boundaries were set.
            _fRetentionTime = 0;
            _fWaveLength = 0;
            _fSpecLeftTime = 0;
            _fSpecMiddleTime = 0;
            _fSpecRightTime = 0;
            _fLeftWave = 0;
            _fRightWave = 0;
            _fMinIntensity = 0;
            _Info = "";

            // Optionale Werte
            _fPeakStart = 0;
            _fPeakEnd = 0;
        }
    }

    /// <summary>
    /// Speichert ein Quarttiets Methodenobjektes
    /// </summary>
    public partial class PeakPurityContainer
    {
        /// <summary>
        /// Speichert sämmtliche Peak-Reinheit Infomationen
        /// </summary>
        public List<PeakPurityEntry> _PeakPurityData;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public PeakPurityContainer()
        {
            // Starts as an empty list, never null.
            _PeakPurityData = new List<PeakPurityEntry>();
        }
    }
}
