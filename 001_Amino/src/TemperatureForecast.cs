/*
 * Keeps a short history of timestamped temperature readings and estimates linearly how long until
 * a target temperature is reached. AddTemperature fills the history, and ForceastTemperature reads
 * only its oldest and newest entries.
 */
using System;
using System.Collections.Generic;

namespace Amino
{
    public class TemperatureForecast
    {
        private List<TemperatureSpawn> _TemperatureProgress;
        public TemperatureForecast() {
            _TemperatureProgress = new List<TemperatureSpawn>();
        }
        public void AddTemperature(float t) {
            TemperatureSpawn spawn = new TemperatureSpawn();
            spawn.Temperature = t;
            spawn.Time = DateTime.Now;

            if (_TemperatureProgress.Count == 0) {
                _TemperatureProgress.Add(spawn);
            } else if (_TemperatureProgress[_TemperatureProgress.Count - 1].Temperature != spawn.Temperature) {
                // A reading equal to the newest stored one is dropped, so a steady temperature
                // keeps the time it was first seen.
                _TemperatureProgress.Add(spawn);
            }

            // Caps the history at eight entries by discarding the oldest.
            if (_TemperatureProgress.Count > 8) {
                _TemperatureProgress.RemoveAt(0);
            }
        }

        public TimeSpan ForceastTemperature(float ReachingTemperature) {
            if (_TemperatureProgress.Count < 2) {
                throw new Exception("Can not forecaste the temperature with 2 data points.");
            }
            // Change across the whole kept window, not between neighbouring readings.
            float temp = _TemperatureProgress[_TemperatureProgress.Count - 1].Temperature - _TemperatureProgress[0].Temperature;
            if (temp == 0) {
                throw new Exception("Can not forecaste the temperature without a temperature change.");
            }
            TimeSpan timeSpan = _TemperatureProgress[_TemperatureProgress.Count - 1].Time.Subtract(_TemperatureProgress[0].Time);

            // Example: oldest 20 and newest 30 after 100 s, target 50, gives (50-30)*100/10 = 200
            // s; the int cast truncates fractional seconds.
            return new TimeSpan(0, 0, (int)(((ReachingTemperature - _TemperatureProgress[_TemperatureProgress.Count - 1].Temperature) * (timeSpan.TotalSeconds)) / temp));
        }

        private class TemperatureSpawn
        {
            public DateTime Time;
            public float Temperature;
        }
    }
}
