/*
 * Scans the homepage's entries for the pulsator key and returns the stored round color of the
 * first nonempty match, falling back to WhiteSmoke.
 */
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;
using System.Drawing;

namespace PaintableSimulator.Programs
{
    /// <summary>
    /// Shows a pulsator node with the round color it currently displays.
    /// </summary>
    public class PulsatorColorizer : HomepageColorizer
    {
        public override Color Colorize(Homepage homepage)
        {
            for (int i = 0; i < homepage.Count; i++)
            {
                if (homepage.KeyList[i] == Pulsator.PulsatorFingerprint
                    && homepage.DataList[i].Count > 0)
                {
                    // The entry is read through the pulsator's round-color key and cast to Color,
                    // so a stored value of another type makes the cast throw.
                    return (Color)homepage.DataList[i][Pulsator.CURRENT_ROUND_COLOR_KEY];
                }
            }
            return Color.WhiteSmoke;
        }
    }
}
