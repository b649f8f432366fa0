/*
 * Colours a homepage red when it holds a non-empty post under the MojVirus tag and green
 * otherwise, scanning the key and data lists side by side by position.
 */
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    public sealed class BojanjeVirusa : HomepageColorizer
    {
        public override System.Drawing.Color Colorize(Homepage homepage)
        {
            for (int pos = 0; pos < homepage.Count; pos++)
            {
                if (homepage.KeyList[pos] == MojVirus.MojVirus_Tag &&
                    homepage.DataList[pos].Count > 0)
                {
                    // The first matching post decides the colour, so later entries are never
                    // checked.
                    return System.Drawing.Color.Red;
                }
            }  // end for

            return System.Drawing.Color.Green;
        }  // end Colorize()
    }  // end class BojanjeVirusa
}
