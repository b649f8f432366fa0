/*
 * Shades a homepage green by how its breadcrumb number compares with the largest number seen so
 * far, which every call shares through a static field. A homepage with no non-empty breadcrumb
 * post stays WhiteSmoke.
 */
using System;
using System.Drawing;

using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    public class BreadcrumbColorizer : PaintableSimulator.Engine.HomepageColorizer
    {
        /// <summary>
        /// This value only ever grows, so the shade a homepage gets depends on which homepages were
        /// coloured before it.
        /// </summary>
        private static Int32 maximumReachedHops = 1;

        public override System.Drawing.Color Colorize(Homepage homepage)
        {
            System.Drawing.Color myColor = System.Drawing.Color.WhiteSmoke;

            for (int pos = 0; pos < homepage.Count; pos++)
            {
                if (homepage.KeyList[pos] == Breadcrumb.Breadcrumb_Tag &&
                    homepage.DataList[pos].Count > 0)
                {
                    int breadcrumbNumber = (Int32)homepage.DataList[pos][0];
                    
                    if (maximumReachedHops < breadcrumbNumber)
                    {
                        // A new maximum leaves this homepage at the default colour for this call.
                        maximumReachedHops = breadcrumbNumber;
                    }  // end if
                    else
                    {
                        // Example: number 3 with a maximum of 6 gives (1 - 0.5) * 200 + 50 = 150.
                        // Lower numbers give a brighter green, up to 250 at zero.
                        int value = (Int32)((1.0 - ((Double)breadcrumbNumber / maximumReachedHops)) * 200 + 50);


                        // ensure value is in range 0-255
                        if (value < 0)
                        {
                            value = 0;
                        }  // end if
                        else if (value > 255)
                        {
                            value = 255;
                        }  // end else if


                        myColor = System.Drawing.Color.FromArgb(0, value, 0);
                    }  // end else
                }  // end if
            }  // end for

            return myColor;
        }  // end Colorize()
    }  // end class BreadcrumbColorizer
}
