using System;
using System.Xml;
using ChrPlug;
using OnlineDecayRecalculator.Properties;

namespace OnlineDecayRecalculator
{
	/// <summary>
	/// Corrects the configured channel for radioactive decay while it is recorded. A point's run
	/// time is its count since the acquisition start times the A/D converter's slice width. Up to
	/// the end of the reference period the points stay as measured ("Reference" from its start);
	/// after it each point is multiplied by 2^((t - RefEnd) / half-life), which refers it back to
	/// the end of the reference period ("Correcting"): a pure decay becomes a flat line there.
	/// The points are corrected before the host applies the channel's factor and offset and
	/// stores them, so the saved chromatogram is the corrected one; the chromatogram-edit hook at
	/// the end of the run records the correction in the audit trail.
	/// </summary>
	public class Runtime : RuntimePlugIn
	{
		private const string _TimeUnit = "min";
		private ConfigurationData _Config;
		private string _ConfigError;
		private float _fSliceWidth;
		private long _nPoints;
		private string _Status;

		public Runtime()
		{
			_Config = new ConfigurationData();
			// The configuration's default slice width (ms) when the file names none.
			_fSliceWidth = 500;
		}

		public override void OnLoadConfiguration(XmlDocument Configuration)
		{
			_ConfigError = _Config.Load(Configuration);
			XmlNode adc = Configuration.SelectSingleNode("ChromStarConfiguration/ADCSource/@SliceWidth");
			int nSliceWidth;
			if (adc != null && int.TryParse(adc.Value, out nSliceWidth) && nSliceWidth > 0)
				_fSliceWidth = nSliceWidth;
		}

		/// <summary>
		/// The host wires its events only after OnLoadConfiguration, so a read error is reported
		/// here.
		/// </summary>
		public override void OnFirstIdle()
		{
			if (_ConfigError != null)
				CallDeviceError(_ConfigError);
		}

		public override void OnAcquisitionStart()
		{
			_nPoints = 0;
			_Status = null;
		}

		public override void OnEditDataPoints(int nChannel, float[] Points, int nPointsInBuffer)
		{
			if (nChannel != _Config.Channel)
				return;
			for (int i = 0; i < nPointsInBuffer; i++)
			{
				float fTime = _nPoints++ * _fSliceWidth / 60000f;
				if (fTime > _Config.RefEnd)
				{
					ShowStatus(Resource.StatusCorrecting, nChannel);
					if (_Config.HalfLifeTime > 0)
						Points[i] = (float)(Points[i] * Math.Pow(2, (fTime - _Config.RefEnd) / _Config.HalfLifeTime));
				}
				else if (fTime >= _Config.RefStart)
					ShowStatus(Resource.StatusReference, nChannel);
			}
		}

		public override void OnEditChromatogramOnFinisch(int nChannel, int nSlirt, float[] Data)
		{
			if (nChannel != _Config.Channel)
				return;
			CannAddStringToAuditTrail(string.Format(Resource.AuditEntry, Resource.PropertyTitle,
				_nPoints * _fSliceWidth / 60000f, _TimeUnit, nChannel, _Config.HalfLifeTime, _TimeUnit,
				_Config.RefStart, _Config.RefEnd, GetType().Assembly.GetName().Version));
		}

		private void ShowStatus(string Status, int nChannel)
		{
			if (Status == _Status)
				return;
			_Status = Status;
			CallDeviceOutput(Status, nChannel.ToString());
		}
	}
}
