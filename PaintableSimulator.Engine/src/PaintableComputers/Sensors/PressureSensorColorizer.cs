/*
 * Colors a pressure sensor computer by the pressure it has posted, scaled from black towards
 * yellow. It searches the homepage for the entry PressureSensorComputer posts under its fragment
 * id and reads the first value of that entry. If the entry is missing or empty, the result is
 * WhiteSmoke.
 */
namespace PaintableSimulator.Engine.PaintableComputers.Sensors
{
  /// <summary>
  /// Colorizer using vivid colors to display the preassure increases.
  /// </summary>
  [FriendlyDescription("This colorizer sets the color according to the preassure the sensor reads")]
  [FriendlyName("Pressure Sensor colorizer")]
  public class PressureSensorColorizer : HomepageColorizer
  {
    public override System.Drawing.Color Colorize(PaintableSimulator.Engine.PaintableComputers.OperatingSystem.Homepage homepage)
    {
      System.Drawing.Color result = System.Drawing.Color.WhiteSmoke;
      for (int i = 0; i < homepage.Count; i++)
      {
        // The loop stops at the first matching key. If no key matches, result keeps its WhiteSmoke
        // default.
        if (homepage.KeyList[i] == PressureSensorComputer.ProcessFragmentId)
        {
          double maximumPreassure = 0;
            
          if (homepage.DataList[i].Count == 0)
          {
            break;
          }
            
          // The cast needs the first post to be a boxed double.
          maximumPreassure = (double)homepage.DataList[i][0];
          
          // A pressure of 10 or more maps to full intensity. For example, 4 gives 255*4/10 = 102,
          // and 12 gives 306, which is clamped to 255.
          int max = (int)(255 * maximumPreassure / 10);
          if (max > 255)
          {
            max = 255;
          }
          if (max < 0)
          {
            max = 0;
          }
          
          // Equal red and green with no blue gives a yellow shade, from black at 0 to pure yellow
          // at 255.
          result = System.Drawing.Color.FromArgb(max, max, 0);
          break;
        }
      }
      
      return result;
    }
  }
}
