using System;
using System.Collections.Generic;
using System.Drawing;

using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    /// <summary>
    /// A homepage colorizer which colors discovered prime numbers
    /// </summary>
    public class PrimeNumbersColorizer : HomepageColorizer
    {
        /// <summary>
        /// An array of colors with the help of which we will color 
        /// discovered prime numbers
        /// </summary>
        Color[] pallete = new Color[] { Color.LightGreen, Color.Red, Color.Magenta, Color.Yellow, Color.Cyan };

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PrimeNumbersColorizer()
        {
            // One maximum slot per palette entry; the list is static, so each new colorizer
            // appends five more slots.
            for (int i = 0; i < pallete.Length; i++)
            {
                maximumReachedDistances.Add(0.0);
            }
        }

        /// <summary>
        /// Converts HSL colors values to 
        /// RGB color value.
        /// </summary>
        /// <param name="hue">The color's hue.</param>
        /// <param name="saturation">The color 'temperature'</param>
        /// <param name="brightness">The brightness of the color.</param>
        /// <returns>A new color.</returns>
        public static Color HSL_to_RGB(double hue, double saturation, double brightness)
        {
            double r = 0, g = 0, b = 0;
            if (brightness == 0)
            {
                r = g = b = 0;
            }
            else
            {
                if (saturation == 0)
                {
                    r = g = b = brightness;
                }
                else
                {
                    // Standard HSL conversion: temp2 and temp1 are the upper and lower channel
                    // levels for the given lightness.
                    var temp2 = ((brightness <= 0.5) ? brightness * (1.0 + saturation) : brightness + saturation - (brightness * saturation));
                    var temp1 = 2.0 * brightness - temp2;

                    // Red, green and blue are sampled a third of the hue circle apart and wrapped
                    // into 0 to 1.
                    double[] t3 = new[] { hue + 1.0 / 3.0, hue, hue - 1.0 / 3.0 };
                    double[] clr = new double[] { 0, 0, 0 };

                    for (int i = 0; i < 3; i++)
                    {
                        if (t3[i] < 0) t3[i] += 1.0;
                        if (t3[i] > 1) t3[i] -= 1.0;

                        if (6.0 * t3[i] < 1.0) clr[i] = temp1 + (temp2 - temp1) * t3[i] * 6.0;
                        else if (2.0 * t3[i] < 1.0) clr[i] = temp2;
                        else if (3.0 * t3[i] < 2.0) clr[i] = temp1 + (temp2 - temp1) * (2.0 / 3.0 - t3[i]) * 6.0;
                        else clr[i] = temp1;
                    }
                    r = clr[0];
                    g = clr[1];
                    b = clr[2];
                }
            }

            // Inputs outside 0 to 1 can produce channel values outside 0 to 255, which FromArgb
            // rejects.
            return Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b));
        }

        /// <summary>
        /// Determines colors to be used for providing a visual representation
        /// of the supplied homepage
        /// </summary>
        /// <param name="homepage">The homepage of a single computer</param>
        /// <returns>The color of maximumDistanceGradient</returns>
        public override Color Colorize(Homepage homepage)
        {
            var maximumDistanceGradient = Color.WhiteSmoke;
            for (int i = 0; i < homepage.Count; i++)
            {
                //Check for 'Prime Numbers' fragment
                if (homepage.KeyList[i] == PrimeNumbers.GradientFragmentID)
                {
                    double distance = Double.MaxValue;
                    int selectedIndex = 0;
                    //Gradient PortalID
                    if (homepage.DataList[i].Count > gradientsCount)
                    {
                        gradientsCount = homepage.DataList[i].Count;
                    }

                    for (int j = 0; j < homepage.DataList[i].Count; j++)
                    {
                        //Begin with 0.
                        PrimeNumberPost post = (PrimeNumberPost)homepage.DataList[i][j];

                        //If there exists atleast 1 colored fragment we will return color of that fragment
                        if(post.bojaFragmenta!=Color.Black)
                        {
                            // The first post with a colour other than black decides the machine's
                            // colour.
                            return post.bojaFragmenta;
                        }

                    }

                    Color maximumDistanceGradientColor = Color.Green;
                    if (selectedIndex < pallete.Length)
                    {
                        maximumDistanceGradientColor = pallete[selectedIndex];
                    }
                    // Distance is not read from the posts, so it is still MaxValue here and a machine
                    // with no coloured post stays WhiteSmoke.
                    if (distance < Double.MaxValue)
                    {
                        var intensity = 1.0 - Math.Pow(distance / (maximumReachedDistances[selectedIndex] + 0.001), 0.25);

                        maximumDistanceGradient = HSL_to_RGB((0.3 * selectedIndex) % 1.0, intensity,intensity);
                    }
                }
            }
            // Machines without this fragment stay WhiteSmoke.
            return maximumDistanceGradient;
        }

        /// <summary>
        /// Dosegnute maksimalne udaljenosti gradijentnih fragmenata.
        /// </summary>
        static private List<double> maximumReachedDistances = new List<double>();

        /// <summary>
        /// Broj postojecih gradijentnih fragmenata
        /// </summary>
        static private int gradientsCount = 0;
    }
}
