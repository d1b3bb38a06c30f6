namespace SolbeVo.Peak {
	using System;

	/// <summary>
	/// defines the parameter of integration
	/// </summary>
	public class PeakIntegrationDefaults {
		/// <summary>
		/// slope detector sensitivity
		/// </summary>
		public float SlopeSensitivity;

		/// <summary>
		/// baseline slope level
		/// </summary>
		public float MaxBaselineLevel;

		/// <summary>
		/// threshold for tangent skimming (0.1 = 10%)
		/// height of scimtangent relative to peak height
		/// </summary>
		public float SkimRatio;

		/// <summary>
		/// valley to valley threshold (between 0 and 1)
		/// </summary>
		public float ValleyValley;

		/// <summary>
		/// baseline threshold (between 0 and 1)
		/// </summary>
		public float Horizontal;

		/// <summary>
		/// delay
		/// </summary>
		public float IntegrateInhibit;

		/// <summary>
		/// negative peaks
		/// </summary>
		public float NegativePeak;

		/// <summary>
		/// peak's representative parameter
		/// </summary>
		public float PeakParameter;

		/// <summary>
		/// no valleys
		/// ignore peak distances lower than this level
		/// </summary>
		public float NoValley;

		/// <summary>
		/// slice indy
		/// </summary>
		public Boolean SliceIndependendAreaCalculation;

		/// <summary>
		/// compliance to chromstar 6
		/// </summary>
		public Boolean ChromStar6Compliant;

		/// <summary>
		/// creator
		/// </summary>
		public PeakIntegrationDefaults() {
			// Only these two flags get defaults; all float parameters start at 0, so callers must
			// set sensitivities and thresholds explicitly.
			SliceIndependendAreaCalculation = true; /* enabled per default */
			ChromStar6Compliant = false;
		}
	}
}
