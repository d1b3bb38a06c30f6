/*
 * Collects documentation data in public fields: user, machine and instrument details, sample
 * information, diode timing and five polynomial coefficients. DocContainerControl owns one
 * instance, which is created in its constructor.
 */
using System;

namespace SolbeVo
{
namespace Documentation
    {
        /// <summary>
        /// stores data for the documentation 
        /// </summary>
        public class DocumentationContainer
        {
            public string FirstChromatoName;
            public string Username;
            /// <summary>
            /// Holds a boxed value type, so a caller must cast it back, for example
            /// (DateTime)DateAndTime, and any other value type could be stored here as well.
            /// </summary>
            public ValueType DateAndTime;
            public string Seralno;
            public string Computername;
            public string InstrumentName;
            public string OperatingSystem;
            public string ChromatographySystem;
            public string SerialNo2;
            public string Lizens_Info1;

            public string SampleInfo;     //General Sample Information
            public string SampleID;

            public double PixelDistance;  //distance between two diodes
            public int ExposerTime;       //time how long the diodes was exposered to light

            //Polynoms to convert the diode number in nanometer values
            public double p0;
            public double p1;
            public double p2;
            public double p3;
            public double p4;

            public string RecordMethod;
            public string IQ;
            public string OQ;

            /// <summary>
            /// Every string starts empty rather than null and every number starts at 0, so readers
            /// can use the fields without null checks until someone assigns null.
            /// </summary>
            public DocumentationContainer()
            {                              
                FirstChromatoName = "";
                Username = "";
                // Local time at the moment of construction, boxed into the ValueType field.
                DateAndTime = DateTime.Now;

                Seralno = "";
                Computername = "";
                InstrumentName = "";
                OperatingSystem = "";
                ChromatographySystem = "";
                Lizens_Info1 = "";
                SerialNo2 = "";

                SampleInfo = "";
                SampleID = "";

                PixelDistance = 0;
                ExposerTime = 0;

                p0 = 0; p1 = 0; p2 = 0; p3 = 0; p4 = 0;

                RecordMethod = "";
                IQ = "";
                OQ = "";
            }
        }
   
        /// <summary>
        /// Holds a documentation container
        /// </summary>
        public partial class DocContainerControl
        {
            /// <summary>
            /// Public and settable, so callers can replace the instance created in the constructor
            /// or set it to null.
            /// </summary>
            public DocumentationContainer Doc;
            public DocContainerControl()
            {
                Doc = new DocumentationContainer();
            }
        }

    }
}
