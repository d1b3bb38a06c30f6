/*
 * Reads strings from the LorsaRia.Strings.Strings resources; an exception returns
 * "#ResourceError", while a missing name returns null.
 */
using System;
using System.Resources;
using System.Reflection;

namespace LorsaRia {
	static internal class ResourceControl {
		public static string GetString(string ResourceName) {
			try {
				return _rm.GetString(ResourceName);
			} catch (Exception) {
			}

			return "#ResourceError";
		}

		static ResourceManager _rm = new ResourceManager(
			"LorsaRia.Strings.Strings", Assembly.GetExecutingAssembly()
			);
	}
}
