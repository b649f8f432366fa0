using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    public class AdaptiveShadowFaxColorizer : PaintableSimulator.Engine.HomepageColorizer
    {
        public override System.Drawing.Color Colorize(Homepage homepage)
        {
            return Colorize(homepage, 0x54AD0EFB);
        }

        /// <summary>
        /// The state colour that a Shadowfax kind of program posts at index 15 of its own id.
        /// </summary>
        internal static System.Drawing.Color Colorize(Homepage homepage, uint processFragmentId)
        {
            System.Drawing.Color colorFromProgram = System.Drawing.Color.WhiteSmoke;

            // Any failure, such as a bad cast, is swallowed and the colour found so far is kept.
            try
            {
                for (int i = 0; i < homepage.Count; i++)
                {
                    // Only entries with at least 16 items are read, and the colour is taken from
                    // index 15; the last matching entry wins.
                    if (homepage.KeyList[i] == processFragmentId &&
                        homepage.DataList[i].Count >= 16)
                    {
                        colorFromProgram = (System.Drawing.Color)homepage.DataList[i][15];
                    }  // end if
                }  // end for
            }
            catch
            {
            }

            return colorFromProgram;
        }  // end Colorize()
    }  // end class AdaptiveShadowFaxColorizer
}
