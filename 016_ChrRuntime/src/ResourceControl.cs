namespace ChrRuntime
{
  using System;
  using System.Globalization;
  using System.Reflection;
  using System.Resources;

  /// <summary>
  /// Statische Klasse um an Ressourcen zu gelangen
  /// </summary>
  static class ResourceControl
  {
    private static ResourceManager _rm = new ResourceManager("ChrRuntime.Strings.Strings", Assembly.GetExecutingAssembly());    
    private static CultureInfo _ResourceCulture = null;

    /// <summary>
    /// Gibt einen Zeichenfolgressource anhand des Ressoucenamens zurück!
    /// </summary>
    /// <param name="ResourceName"></param>
    /// <returns></returns>
    public static string GetString(string ResourceName)
    {
      try
      {
          // With no declared culture, the resource manager uses the current UI culture.
          if (_ResourceCulture == null)
          {
          return _rm.GetString(ResourceName);
          }
          else
          {
          return _rm.GetString(ResourceName, _ResourceCulture);
          }
      }
      catch (Exception e)
      {
      }
      // Any exception during lookup returns this marker, so callers always receive text.
      return "#ResourceError";
    }

    /// <summary>
    /// Gibt an welche Sprache geladen werden soll.
    /// Darauf ist Acht zu geben, dass beim Starten des Programms dieses als erstes geschieht und
    /// das InitializeComponent mit den Sprachressoucen nichts zu tun hat!
    /// </summary>
    /// <param name="ci"></param>
    public static void DeclareGlobalCulture(CultureInfo ci)
    {
      // Only lookups made after this call use the new culture. Passing null returns to the current
      // UI culture.
      _ResourceCulture = ci;
    }
  }
}
