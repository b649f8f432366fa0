using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    /// <summary>
    /// Shows the state colour that Shadowfax posts at index 15: orange initiator, brown listener,
    /// gray carrier, and the colours of the states they pass through.
    /// </summary>
    public class ShadowfaxColorizer : PaintableSimulator.Engine.HomepageColorizer
    {
        public override System.Drawing.Color Colorize(Homepage homepage)
        {
            // Shadowfax.ProcessFragmentId
            return AdaptiveShadowFaxColorizer.Colorize(homepage, 1420627706u);
        }
    }
}
