/*
 * Holds the descriptive values of one sample and stores them as a small XML document inside a file
 * handled through FileIOWrapped, under the SAMPLEINFO level. Save serialises the fields to XML in
 * memory, then either overwrites the first SAMPLEINFO history entry of the file or adds a new one
 * when none exists. Load reads that first entry back and copies each XML element it finds into the
 * matching field. Both methods work with history[0], so a file holding several SAMPLEINFO entries
 * is always read and replaced through its first one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Globalization;

namespace SolbeVo.Method {
	/// <summary>
	/// information about a sample
	/// </summary>
	public class SampleInfo {
		private Int32 _nInjectionVial;
		private Int32 _nInjectionNo;
		private String _SampleID;
		private String _SampleInfo;
		private float _fFactor;
		private float _fWeight;
		private float _fIntStd;
		private Int32 _nConzentrationLevel;
		private float _fInjectionVolume;

		/// <summary>
		/// creator
		/// </summary>
		public SampleInfo() : base() {
			// Factor starts at 1.0 and every other number at zero, while both strings start as
			// null; Load leaves these values in place for any element the stored XML lacks.
			_nInjectionVial = 0;
			_nInjectionNo = 0;
			_SampleID = null;
			_SampleInfo = null;
			_fFactor = 1.0f;
			_fWeight = 0.0f;
			_fIntStd = 0.0f;
			_nConzentrationLevel = 0;
			_fInjectionVolume = 0.0f;
		}

		/// <summary>
		/// non-negative number of the vial 
		/// </summary>
		public Int32 InjectionVial {
			set { _nInjectionVial = value; }
			get { return _nInjectionVial; }
		}

		/// <summary>
		/// injection number
		/// </summary>
		public Int32 InjectionNo {
			set { _nInjectionNo = value; }
			get { return _nInjectionNo; }
		}

		/// <summary>
		/// name of the sample
		/// </summary>
		public String SampleID {
			set { _SampleID = value; }
			get { return _SampleID; }
		}

		/// <summary>
		/// user information about the sample
		/// </summary>
		public String SampleInformation {
			set { _SampleInfo = value; }
			get { return _SampleInfo; }
		}

		/// <summary>
		/// factor to apply when calculating amound
		/// </summary>
		public float Factor {
			set { _fFactor = value; }
			get { return _fFactor; }
		}

		/// <summary>
		/// weight of the sample 
		/// </summary>
		public float Weight {
			set { _fWeight = value; }
			get { return _fWeight; }
		}

		/// <summary>
		/// internal standard 
		/// </summary>
		public float IntStd {
			set { _fIntStd = value; }
			get { return _fIntStd; }
		}

		/// <summary>
		/// conzentration level
		/// </summary>
		public Int32 ConzentrationLevel {
			set { _nConzentrationLevel = value; }
			get { return _nConzentrationLevel; }
		}

		/// <summary>
		/// injection volume
		/// </summary>
		public float InjectionVolume {
			set { _fInjectionVolume = value; }
			get { return _fInjectionVolume; }
		}

		/// <summary>
		/// save the sample information to a file
		/// </summary>
		/// <param name="FileName">name of the file</param>
		/// <param name="Username">name of the user</param>
		public void Save(String FileName, String Username) {
			// The XML is built completely in memory before the file is touched, so an exception
			// while building it leaves the file unchanged.
			XmlDocument myXmlDoc = new XmlDocument();

			XmlElement root = myXmlDoc.CreateElement("SampleInfo");
			
			root.AppendChild(myXmlDoc.CreateElement("InjectionVial")).InnerText = _nInjectionVial.ToString();
			root.AppendChild(myXmlDoc.CreateElement("InjectionNo")).InnerText = _nInjectionNo.ToString();

			// SampleID and SampleInformation are written only when not null, which lets Load tell
			// an unset string from an empty one: a missing element leaves the field at its current
			// value.
			if (_SampleID != null) { 
				root.AppendChild(myXmlDoc.CreateElement("SampleID")).InnerText = _SampleID;
			}

			if (_SampleInfo != null)
			{ 
				root.AppendChild(myXmlDoc.CreateElement("SampleInformation")).InnerText = _SampleInfo;
			}

			// Floats are written with the invariant culture and read back in Load with the
			// invariant culture first, then the current culture for files written before.
			root.AppendChild(myXmlDoc.CreateElement("Factor")).InnerText = _fFactor.ToString(CultureInfo.InvariantCulture);
			root.AppendChild(myXmlDoc.CreateElement("Weight")).InnerText = _fWeight.ToString(CultureInfo.InvariantCulture);
			root.AppendChild(myXmlDoc.CreateElement("InternalStandard")).InnerText = _fIntStd.ToString(CultureInfo.InvariantCulture);
			root.AppendChild(myXmlDoc.CreateElement("ConcentrationLevel")).InnerText = _nConzentrationLevel.ToString();
			root.AppendChild(myXmlDoc.CreateElement("InjectionVolume")).InnerText = _fInjectionVolume.ToString(CultureInfo.InvariantCulture);

			myXmlDoc.AppendChild(root);

			// The stream's bytes are the payload handed to the FileIOWrapped calls below.
			MemoryStream mStrm = new MemoryStream();
			myXmlDoc.Save(mStrm);

			// When NewCStarFile returns 2, the method ends without writing anything and without
			// throwing.
			if (FileIOWrapped.NewCStarFile(FileName) != 2)
			{ 
				FileIOWrapped.CheckCStarFile(FileName, FileAccess.ReadWrite);

				// An existing SAMPLEINFO entry decides between replacing in place and appending,
				// so repeated saves keep reusing that entry instead of adding more.
				List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, (int)IO.LevelIDCode.SAMPLEINFO);

				Byte[] data = mStrm.ToArray();

				if (history.Count > 0)
				{
					FileIOWrapped.cstar_history_entry_wr hist = history[0];
					// The entry's unPos is the position that Replace overwrites with the new
					// payload.
					if (!FileIOWrapped.Replace(FileName, (uint)IO.LevelIDCode.SAMPLEINFO, (int)hist.unPos, data, (UInt32)(data.Length)))
					{ 
						throw new Exception("Save failed");
					}
				} else
				{ 
					// Any false result from the write calls surfaces as a plain Exception, not as
					// a return value.
					if (!FileIOWrapped.SaveCStarData(FileName, data, 0x10, 0x00, Username, "", 0))
					{ 
						throw new Exception("Save failed");
					}
				}
			}
		}


		/// <summary>
		/// load sample information from a file
		/// </summary>
		/// <param name="FileName">name of the file</param>
		public void Load(String FileName) {
			XmlDocument myXmlDoc = new XmlDocument();

			FileIOWrapped.CheckCStarFile(FileName, FileAccess.Read);

			List<FileIOWrapped.cstar_history_entry_wr> history = FileIOWrapped.History(FileName, (int)IO.LevelIDCode.SAMPLEINFO);

			// An empty history raises NoSampleInfoAvailable, so callers can tell a file without
			// sample data apart from a read failure.
			if (history.Count == 0)
			{ 
				throw new NoSampleInfoAvailable();
			}

			int nDataSize = 0;
			ValueType dataType = null;
			Byte[] data = null;
			// Reads the payload of the first history entry, the same entry Save replaces.
			if (!FileIOWrapped.LoadCStarData(FileName, (uint)IO.LevelIDCode.SAMPLEINFO,  (int)history[0].unPos, ref data, ref dataType, ref nDataSize))
			{ 
				throw new Exception("Load Failed");
			}

			MemoryStream mstrm = new MemoryStream(data);

			myXmlDoc.Load(mstrm);

			// Each element is optional; fields whose element is absent keep what they held before
			// Load, so loading into a used instance can mix old and stored values.
			if (myXmlDoc["SampleInfo"]["InjectionVial"] != null) {
				_nInjectionVial = Int32.Parse(myXmlDoc["SampleInfo"]["InjectionVial"].InnerText);
			}

			if (myXmlDoc["SampleInfo"]["InjectionNo"] != null)
			{
				_nInjectionNo = Int32.Parse(myXmlDoc["SampleInfo"]["InjectionNo"].InnerText);
			}
			
			if (myXmlDoc["SampleInfo"]["SampleID"] != null)
			{
				_SampleID = myXmlDoc["SampleInfo"]["SampleID"].InnerText;
			}

			if (myXmlDoc["SampleInfo"]["SampleInformation"] != null)
			{
				_SampleInfo = myXmlDoc["SampleInfo"]["SampleInformation"].InnerText;
			}
			
			if (myXmlDoc["SampleInfo"]["Factor"] != null)
			{
				_fFactor = ParseFloat(myXmlDoc["SampleInfo"]["Factor"].InnerText);
			}

			if (myXmlDoc["SampleInfo"]["Weight"] != null)
			{
				_fWeight = ParseFloat(myXmlDoc["SampleInfo"]["Weight"].InnerText);
			}

			if (myXmlDoc["SampleInfo"]["InternalStandard"] != null)
			{
				_fIntStd = ParseFloat(myXmlDoc["SampleInfo"]["InternalStandard"].InnerText);
			}

			if (myXmlDoc["SampleInfo"]["ConcentrationLevel"] != null)
			{
				// The integer fields are parsed with the current culture, unlike the floats, which
				// go through ParseFloat.
				_nConzentrationLevel = Int32.Parse(myXmlDoc["SampleInfo"]["ConcentrationLevel"].InnerText);
			}

			if (myXmlDoc["SampleInfo"]["InjectionVolume"] != null)
			{
				_fInjectionVolume = ParseFloat(myXmlDoc["SampleInfo"]["InjectionVolume"].InnerText);
			}

		}

		/// <summary>
		/// Example: "1.5" succeeds in the invariant parse and gives 1.5, while "1,5" fails it,
		/// since NumberStyles.Float does not allow thousands separators; it is then parsed with the
		/// current culture, giving 1.5 where the comma is the decimal separator. Text that neither
		/// culture accepts makes float.Parse throw.
		/// </summary>
		private static float ParseFloat(String text) {
			float value;
			if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
				return value;
			}
			return float.Parse(text);
		}
	}
}
