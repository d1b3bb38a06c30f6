using System;
using System.Collections.Generic;

using System.Security;

//* Hier wird das komplette Tracksverfahren von ChromStar
//* implementiert.
//* Es das NativeEditor (ChromStar.lib) Objekt "TrackController" ersetzen
//* mit aller Funktinalität.


namespace SolbeVo.ParallelTracks
{
    /// <summary>
    /// One measurement track of an injection, made up of its name, parameter names and time-stamped
    /// data points.
    /// </summary>
    public class Track
    {
        public static int PUMP_PRESSURE_TRACK_ID;           //* Wird in Methoden aufgerufen vom Typ (int).
        public static int BASIC_PLUGIN_TRACK_ID;           //* Wird in Methoden aufgerufen vom Typ (int).

        private string _TrackName;              //* Name des Tracks.
        private List<string> _TrackDataParameterNames;  //* Unterstützen Parameternamen des Tracks.
        private List<BasisTrackData> _Data;     //* Die ganzen einzelnen Daten des Tracks.
        /// <summary>
        /// Type identifier; compared against the static track IDs (PUMP_PRESSURE_TRACK_ID = 1,
        /// BASIC_PLUGIN_TRACK_ID = 2). Zero means no type is set.
        /// </summary>
        private int _TrackTyp;

        /// <summary>
        /// The IDs are static fields rather than constants, so other code can reassign them.
        /// </summary>
        static Track()
        {
            PUMP_PRESSURE_TRACK_ID = 1;
            BASIC_PLUGIN_TRACK_ID = 2;
        }


        //*	Konstruktor
        //* Initailisiert die Variable TrackDataParameterNames mit
        //* List<System::String ^>.
        //* Initailisiert die Variable Data mit List<BasisTrackData ^>.
        //* Initailisiert die Variable _TrackName mit "Unknown".
        public Track()
        {
            _TrackDataParameterNames = new List<string>();
            _Data = new List<BasisTrackData>();
            _TrackName = "Unknown";
            _TrackTyp = 0;
        }


        //*	TrackName (Getter & Setter)
        public string TrackName
        {
            set { _TrackName = value; }
            get { return _TrackName; }
        }


        //*	TrackDataParameter (Getter & Setter)
        public List<string> TrackDataParameterNames
        {
            set { _TrackDataParameterNames = value; }
            get { return _TrackDataParameterNames; }
        }


        //*	Data (Getter & Setter)
        public List<BasisTrackData> Data
        {
            set { _Data = value; }
            get { return _Data; }
        }


        //*	TrackTyp (Getter & Setter)
        public int TrackTyp
        {
            get
            {
                return _TrackTyp;
            }
            set
            {
                _TrackTyp = value;
            }
        }
    }


    //* Hier wird die Track-Liste verwaltet.
    //* Darin befinden sich alle Tracks aller
    //* einzelnen Injektionen.
    //* Tracklist ..> Track ..> Data.
    //* Möglich zum zukünftigen Ausbau des Datensystems.

    public partial class TrackControler
    {
        /// <summary>
        /// Holds the tracks of all injections.
        /// </summary>
        private List<Track> _TrackList;


        public TrackControler()
        {
            _TrackList = new List<Track>();
        }

        public List<Track> TrackList
        {
            set { _TrackList = value; }
            get { return _TrackList; }
        }
    }


    //*	SaveData ist hilfreich für das sichern der ParallelTracks. Hiermit wird eine Zeile
    //* nach der anderen gespeichert.

    class SaveData
    {
        //* Felder
        unsafe public void* Data;
        /// <summary>
        /// Byte count of the block that Data points to.
        /// </summary>
        public int nSize;

        //* Konstruktoren
        public SaveData()
        {
            nSize = 0;
        }
    }
}
