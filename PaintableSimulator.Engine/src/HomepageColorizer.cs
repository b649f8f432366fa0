namespace PaintableSimulator.Engine
{
  
  /// <summary>
  /// Base class for all colorizers. All colorizers must inherit from this abstract class.
  /// Contract: Colorize always must return a value regardless of the input given.
  /// </summary>
  public abstract class HomepageColorizer
  {
    /// <summary>
    /// Returns a color that describes the supplied homepage.
    /// </summary>
    /// <param name="homepage">Homepage to depict in colors.</param>
    /// <returns>Color describing the current state of the process fragment.</returns>
    public abstract System.Drawing.Color Colorize(PaintableComputers.OperatingSystem.Homepage homepage);
  }
}
