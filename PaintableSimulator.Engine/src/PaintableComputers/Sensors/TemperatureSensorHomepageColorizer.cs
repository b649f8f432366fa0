/*
 * Colors a temperature sensor computer in shades of red, relative to the highest temperature seen
 * so far. It finds the entry posted under TemperatureSensorPaintableComputer's fragment id and
 * reads its first value. It returns WhiteSmoke when that entry is absent or empty.
 */
namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
  /// <summary>
  /// Colorizer using vivid colors to display the temperature increases.
  /// </summary>
  public class TemperatureSensorHomepageColorizer : HomepageColorizer
  {
    /// <summary>
    /// Static, so every instance shares one running maximum. It starts at 1 and only ever grows.
    /// </summary>
    private static double maximumTemperature=1;
    public override System.Drawing.Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
    {
      System.Drawing.Color result = System.Drawing.Color.WhiteSmoke;
      for (int i = 0; i < homepage.Count; i++)
      {
        if (homepage.KeyList[i] == TemperatureSensorPaintableComputer.TemperatureSensorProcessFragmentId)
        {
          
          if (homepage.DataList[i].Count == 0)
          {
            break;
          }
          
          double currentTemperature = (double)homepage.DataList[i][0];
          // Raising the maximum first keeps the ratio at or below 1. For example, with a maximum
          // of 1, a reading of 20 raises it to 20 and gives 255, and a later reading of 10 gives
          // 127.
          if (maximumTemperature < currentTemperature)
          {
            maximumTemperature = currentTemperature;
          }
          int max = (int)(255 * currentTemperature / maximumTemperature);
          // Negative temperatures give a negative ratio and are clamped to black. No upper clamp
          // is needed, because the reading never exceeds the maximum.
          if (max < 0)
          {
            max = 0;
          }
          
          result = System.Drawing.Color.FromArgb(max, 0, 0);
          break;
        }
      }
      
      return result;
    }
  }
}
