/*
 * Turns the Image fragment's posts on a machine's homepage into one display colour. Colorize picks
 * the post with the smallest distance and records, per post position, the largest distance seen so
 * far in a list shared by every colorizer instance. How near the chosen distance is to that
 * maximum sets both saturation and lightness, and the post position sets the hue. HSL_to_RGB then
 * converts the three values into an RGB colour.
 */
namespace PaintableSimulator.Programs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using PaintableSimulator.Engine;
    using PaintableSimulator.Engine.PaintableComputers;
    using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

    /// <summary>
    /// Omogucava realizaciju vizuelnog prikaza procesorske memorije, koje oslikava pravokutnu udaljenost.
    /// </summary>
    public class ImageColorizer : HomepageColorizer
    {
        /// <summary>
        /// Utipkana paleta boja.
        /// </summary>
        Color[] pallete = new Color[] { Color.LightGreen, Color.Red, Color.Magenta, Color.Yellow, Color.Cyan };

        /// <summary>
        /// Konstruktor bez parametara.
        /// </summary>
        public ImageColorizer()
        {
            // The list is static, so each new colorizer appends five more zero slots to the same
            // shared list.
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
            // Zero lightness gives black, whatever the hue and saturation.
            if (brightness == 0)
            {
                r = g = b = 0;
            }
            else
            {
                // Zero saturation gives a grey whose three channels all equal the lightness.
                if (saturation == 0)
                {
                    r = g = b = brightness;
                }
                else
                {
                    // temp2 and temp1 are the upper and lower channel levels for this lightness,
                    // e.g. lightness 0.5 and saturation 1 give 1 and 0.
                    var temp2 = ((brightness <= 0.5) ? brightness * (1.0 + saturation) : brightness + saturation - (brightness * saturation));
                    var temp1 = 2.0 * brightness - temp2;

                    // Red, green and blue sample the hue a third of the circle apart; each sample
                    // is wrapped into 0 to 1 and mapped piecewise as a rising ramp, a flat top, a
                    // falling ramp or a flat bottom.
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

            // Channel values are truncated, not rounded, when scaled to 0 to 255.
            return Color.FromArgb((int)(255 * r), (int)(255 * g), (int)(255 * b));
        }

        /// <summary>
        /// Funkcija omogucava boju.
        /// </summary>
        /// <param name="homepage">Pocetna stranica.</param>
        /// <returns>Boja pravokutne udaljenosti.</returns>
        public override Color Colorize(Homepage homepage)
        {
            var maximumDistanceGradient = Color.WhiteSmoke;
            for (int i = 0; i < homepage.Count; i++)
            {
                if (homepage.KeyList[i] == Image.GradientFragmentID)
                {
                    double distance = Double.MaxValue;
                    // Position 0 is the default, so it stays selected unless a later post has a
                    // strictly smaller distance.
                    int selectedIndex = 0;
                    //Gradient PortalID
                    if (homepage.DataList[i].Count > gradientsCount)
                    {
                        gradientsCount = homepage.DataList[i].Count;
                    }
                    // Grows the shared list so every post position read below has a slot.
                    while (maximumReachedDistances.Count < gradientsCount)
                    {
                        maximumReachedDistances.Add(0.0);
                    }

                    for (int j = 0; j < homepage.DataList[i].Count; j++)
                    {
                        //Begin with 0.
                        ImagePost post = (ImagePost)homepage.DataList[i][j];

                        // The strict comparison keeps the earliest post on a tie.
                        if (distance > post.Distance)
                        {
                            distance = post.Distance;
                            selectedIndex = j;
                        }
                        // The maximum is kept per position and only ever grows, across every
                        // homepage this list has seen.
                        if (maximumReachedDistances[j] < post.Distance)
                        {
                            maximumReachedDistances[j] = post.Distance;
                        }

                    }
                    Color maximumDistanceGradientColor = Color.Green;
                    if (selectedIndex < pallete.Length)
                    {
                        maximumDistanceGradientColor = pallete[selectedIndex];
                    }
                    // A fourth-root falloff: at the recorded maximum intensity is near 0, at
                    // distance 0 it is 1.
                    var intensity = 1.0 - Math.Pow(distance / (maximumReachedDistances[selectedIndex] + 0.001), 0.25);

                    // Intensity serves as both saturation and lightness, e.g. distance 1 against a
                    // maximum of 16 gives about 1 - 0.5 = 0.5; the hue steps by 0.3 per position,
                    // so position 2 gives 0.6.
                    maximumDistanceGradient = HSL_to_RGB((0.3 * selectedIndex) % 1.0, intensity,intensity);
                }
            }
            // When several keys match, the last one decides the colour; when none match, the
            // machine stays WhiteSmoke.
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
