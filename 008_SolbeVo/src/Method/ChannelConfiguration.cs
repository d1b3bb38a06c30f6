/*
 * Describes one acquisition channel: its source type, wavelength or channel number, slice rate,
 * intensity range, delay and run time, plus a timed list of integration events.
 */
using System;
using System.Collections.Generic;
using SolbeVo.Method;

namespace SolbeVo.Method
{
    public class ChannelConfiguration
    {
        public int Type; // DAD or ADCONVERTER
        public int Wave; // For DAD and ADConverter (Channel x)
        public float Resulotion;
        public int SliceWidth;
        public int DADIntegrationTime;  // 10ms .. 200ms
        public float MinIntensity;
        public float MaxIntensity;
        public float DelayTime;         // in minutes
        public float RunTime;           // in minutes
        public bool Normalization;
        
        public List<Integration> Integration;

        public static int ADCONVERTER;
        public static int DAD;
        public static int NOTHING;

        public ChannelConfiguration()
        {
            Integration = new List<Integration>();
            // The static constructor has already run, so this sets Type to 100, a value distinct
            // from DAD (1) and ADCONVERTER (0).
            Type = NOTHING;
            SliceWidth = 500; // 500 slices per minute
            RunTime = 5.0f;   // 5.0 minutes
        }

        static ChannelConfiguration()
        {
            NOTHING = 100;
            DAD = 1;
            ADCONVERTER = 0;
        }
    }
}
