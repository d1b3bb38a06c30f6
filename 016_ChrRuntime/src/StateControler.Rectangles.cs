using System;
using System.Drawing;

namespace ChrRuntime
{
  public partial class StateControler
  {
    /// <summary>
    /// Reads a rectangle written by GetRectangleString ("X=10,Y=20,W=300,H=200"); an empty or
    /// unreadable text gives Rectangle.Empty, which the callers take as "no layout kept".
    /// </summary>
    public Rectangle GetRectangleFromString(string Text)
    {
      try
      {
        int x = 0, y = 0, w = 0, h = 0;
        foreach (string part in Text.Split(','))
        {
          string[] kv = part.Split('=');
          int v = int.Parse(kv[1].Trim());
          switch (kv[0].Trim())
          {
            case "X": x = v; break;
            case "Y": y = v; break;
            case "W": w = v; break;
            case "H": h = v; break;
          }
        }
        return new Rectangle(x, y, w, h);
      }
      catch (Exception)
      {
        return Rectangle.Empty;
      }
    }
  }
}
