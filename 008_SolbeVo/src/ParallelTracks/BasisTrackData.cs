using System;

namespace SolbeVo.ParallelTracks
{
    //* Allgemeine (Basis) Klasse für alle Trackdaten.
    //* Die ganzen Meßpunkte sind in Track.cs enthalten.

    public class BasisTrackData
    {
        /// <summary>
        /// Measurement time of this data point.
        /// </summary>
        private float _fTime;     //* Der Zeitpunkt der Messung im Nachervorgang von "PUMP_PRESSURE_TRACK_ID".
        /// <summary>
        /// Measured values at this time point; null until set.
        /// </summary>
        protected float[] _Data;     //* Die aktuellen Daten der Messung im Nachervorgang von "PUMP_PRESSURE_TRACK_ID".


        public BasisTrackData()
        {
            _fTime = 0;
            _Data = null;
        }

        public float[] Values
        {
            set { _Data = value; }
            get { return _Data; }
        }
        public float Time
        {
            get { return _fTime; }
            set { _fTime = value; }
        }

        //* Wandelt alle Werte in ein Binäres Array um und Ritorniert es
        public byte[] ToBinary
        {
            get
            {
                if (_Data == null)
                {
                    return null;
                }
                byte[] b;
                byte[] send = new byte[((_Data).Length * 4) + 4];

                b = BitConverter.GetBytes(_fTime);
                for (int i = 0; i < b.Length; i++)
                {
                    send[i] = b[i];
                }

                for (int i = 0; i < (_Data).Length; i++)
                {
                    b = BitConverter.GetBytes(_Data[i]);
                    for (int j = 0; j < b.Length; j++)
                    {
                        send[(i * 4 + 4) + j] = b[j];
                    }


                }
                return send;
            }
        }

        //* Wandelt die Eingaben im Array Binary in ein BasisTrackData-Objekt um.
        public void FromBinary(byte[] Binary)
        {
            _fTime = BitConverter.ToSingle(Binary, 0);
            int num = ((Binary.Length) - 4) / 4;
            _Data = new float[num];

            for (int i = 0; i < num; i++)
            {
                _Data[i] = BitConverter.ToSingle(Binary, (i * 4) + 4);
            }
        }
    }
}
