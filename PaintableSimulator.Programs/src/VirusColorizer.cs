/*
 * Marks a homepage red when any entry keyed by the Virus tag has data, and leaves it WhiteSmoke
 * otherwise.
 */
using System.Drawing;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    public class VirusColorizer : PaintableSimulator.Engine.HomepageColorizer
    {
        public override System.Drawing.Color Colorize(Homepage homepage)
        {
            for (int pos = 0; pos < homepage.Count; pos++)
            {
                if (homepage.KeyList[pos] == Virus.Virus_Tag &&
                    homepage.DataList[pos].Count != 0)
                {
                    // Returning at the first match skips the remaining entries.
                    return System.Drawing.Color.Red;
                }
            }  // end for

            return System.Drawing.Color.WhiteSmoke;
        }  // end Colorize()
    }  // end class VirusColorizer
}
