/*
 * Colours each device from its gradient posts. The field with the smallest distance picks the hue,
 * and that distance, scaled against the largest distance ever seen at the same field index, sets
 * saturation and lightness. The maxima and the field count are static, so every colorizer shares
 * them and they persist between calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    public class GradientColorizer : HomepageColorizer
    {
        private Color[] pallete = new Color[] { Color.LightGreen, Color.Red, Color.Magenta, Color.Yellow, Color.Cyan };
        /// <summary>
        /// One running maximum per field index; indexes follow the order of posts in a homepage
        /// entry, not the gradient id.
        /// </summary>
        private static List<double> maximumReachedDistances = new List<double>();
        private static int gradientsCount = 0;

        /// <summary>
        /// Each construction appends one zero per palette colour to the shared list.
        /// </summary>
        public GradientColorizer()
        {
            for (int i = 0; i < pallete.Length; i++)
            {
                maximumReachedDistances.Add(0.0);
            }
        }

        /// <summary>
        /// HSL to RGB conversion with all inputs from 0 to 1, brightness being lightness. Example:
        /// hue 0, saturation 1, brightness 0.5 gives temp1 1 and temp2 0, so red 1, green 0, blue 0
        /// and the result (255, 0, 0).
        /// </summary>
        public static Color HSL_to_RGB(double hue, double saturation, double brightness)
        {
            double r = 0;
            double g = 0;
            double b = 0;
            if (brightness == 0)
            {
                b = g = r = 0;
            }
            else if (saturation == 0)
            {
                b = g = r = brightness;
            }
            else
            {
                double temp1 = 0.0;
                if (brightness <= 0.5)
                {
                    temp1 = brightness * (1.0 + saturation);
                }
                else
                {
                    temp1 = brightness + saturation - (brightness * saturation);
                }
                double temp2 = 2 * brightness - temp1;
                // Red, green and blue sample the hue shifted up a third, unshifted and shifted
                // down a third, each wrapped back into 0 to 1 below.
                double[] temp = new double[] { hue + 0.333333333333333, hue, hue - 0.333333333333333 };
                double[] arr = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    if (temp[i] < 0)
                    {
                        temp[i] += 1.0;
                    }
                    if (temp[i] > 1)
                    {
                        temp[i] -= 1.0;
                    }
                    if (temp[i] * 6.0 < 1)
                    {
                        arr[i] = temp2 + ((temp1 - temp2) * temp[i] * 6.0);
                    }
                    else if (temp[i] * 2.0 < 1)
                    {
                        arr[i] = temp1;
                    }
                    else if (temp[i] * 3.0 < 2)
                    {
                        arr[i] = temp2 + ((temp1 - temp2) * (0.666666666666666 - temp[i]) * 6);
                    }
                    else
                    {
                        arr[i] = temp2;
                    }
                }
                r = arr[0];
                g = arr[1];
                b = arr[2];
            }
            return Color.FromArgb((int)(255.0 * r), (int)(255.0 * g), (int)(255.0 * b));
        }

        public override Color Colorize(Homepage homepage)
        {
            Color homepageColor = Color.WhiteSmoke;
            for (int i = 0; i < homepage.Count; i++)
            {
                // Only the gradient key is coloured; with no match the device stays WhiteSmoke.
                if (homepage.KeyList[i] == Gradient.GradientFragmentID)
                {
                    // There is a gradient field
                    double minimalDistance = Double.MaxValue;
                    int minimalField = 0;

                    // Tracks the largest number of fields ever seen on any node, and the
                    // maxima list grows to hold them all.
                    if (homepage.DataList[i].Count > gradientsCount)
                    {
                        gradientsCount = homepage.DataList[i].Count;
                    }
                    while (maximumReachedDistances.Count < gradientsCount)
                    {
                        maximumReachedDistances.Add(0.0);
                    }
                    for (int j = 0; j < homepage.DataList[i].Count; j++)
                    {
                        GradientPost post = (GradientPost)homepage.DataList[i][j];
                        // The strict comparison keeps the earlier field on a tie.
                        if (minimalDistance > post.Distance)
                        {
                            minimalDistance = post.Distance;
                            minimalField = j;
                        }
                        if (maximumReachedDistances[j] < post.Distance)
                        {
                            maximumReachedDistances[j] = post.Distance;
                        }
                    }
                    Color basicColor = Color.Green;
                    if (minimalField < pallete.Length)
                    {
                        basicColor = pallete[minimalField];
                    }

                    // Saturation falls from 1 at distance zero toward 0 at the recorded maximum,
                    // and the fourth root keeps near devices vivid: distance 1 against maximum 16
                    // gives about 1 - 0.5 = 0.5. The 0.001 avoids dividing by zero while the
                    // maximum is still zero.
                    double saturation = 1.0 - Math.Pow(minimalDistance / (maximumReachedDistances[minimalField] + 0.001), 1.0 / 4.0);
                    // Hue steps 0.3 per field index modulo 1 (0, 0.3, 0.6, 0.9, 0.2 for the first
                    // five), and saturation doubles as lightness, so distance zero renders white
                    // and the maximum nearly black.
                    homepageColor = HSL_to_RGB(0.3 * minimalField % 1, saturation, saturation);
                }
            }
            return homepageColor;
        }
    }
}
