/*
 * Picks a node color from its gradient posts. An explicit non-black fragment color wins outright.
 * Otherwise the closest field's distance is scaled against the largest distance seen for that
 * field and turned into a hue and shade by HSL_to_RGB. The maxima list and the field count are
 * static, so the shade also depends on every node colored earlier through any instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

namespace PaintableSimulator.Programs
{
    /// <summary>
    /// Like GradientColorizer, but a post carrying its own fragment color overrides the computed
    /// shade.
    /// </summary>
    public class RoutingGadientColorizer : HomepageColorizer
    {
        /// <summary>
        /// Separate static maxima from GradientColorizer, but with the same growth on each
        /// construction.
        /// </summary>
        private static List<double> maximumReachedDistances = new List<double>();
        /// <summary>
        /// Largest post count seen in any gradient entry; it only grows, and it sets how far the
        /// maxima list is padded.
        /// </summary>
        private static int gradientsCount = 0;

        //ovdje definiramo boje polja iz vjezbe 1 (nam vise ne trebaju ali mozda se nekad koriste)
        private Color[] pallete = new Color[] { Color.LightGreen, Color.Red, Color.Magenta, Color.Yellow, Color.Cyan };

        public RoutingGadientColorizer()
        {
            for (int i = 0; i < pallete.Length; i++)
            {
                maximumReachedDistances.Add(0.0);
            }
        }

        /// <summary>
        /// Same HSL to RGB conversion as GradientColorizer; inputs must stay within 0..1.
        /// </summary>
        public static Color HSL_to_RGB(double hue, double saturation, double brightness)
        {
            double r = 0;
            double g = 0;
            double b = 0;
            // Zero lightness gives black whatever the hue, and zero saturation gives a gray at the
            // lightness level.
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
                // temp1 is the upper channel bound and temp2 the lower; they sit symmetric around
                // the lightness, so temp1 + temp2 = 2 * brightness.
                if (brightness <= 0.5)
                {
                    temp1 = brightness * (1.0 + saturation);
                }
                else
                {
                    temp1 = brightness + saturation - (brightness * saturation);
                }
                double temp2 = 2 * brightness - temp1;
                double[] temp = new double[] { hue + 0.333333333333333, hue, hue - 0.333333333333333 };
                double[] arr = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    // Shifting by a third of a turn can leave 0..1, and one full-turn step brings
                    // it back while the hue itself is within 0..1.
                    if (temp[i] < 0)
                    {
                        temp[i] += 1.0;
                    }
                    if (temp[i] > 1)
                    {
                        temp[i] -= 1.0;
                    }
                    // Piecewise ramp: it rises from temp2 to temp1 over the first sixth, stays at
                    // temp1 up to one half, falls back to temp2 by two thirds, then stays at
                    // temp2.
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
                // Example: hue 0 with saturation and lightness 0.5 gives temp1 0.75 and temp2
                // 0.25, so red 0.75 and green and blue 0.25, which becomes RGB (191, 63, 63).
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
                if (homepage.KeyList[i] == Gradient.GradientFragmentID)
                {
                    // There is a gradient field
                    double minimalDistance = Double.MaxValue;
                    int minimalField = 0;

                    if (homepage.DataList[i].Count > gradientsCount)
                    {
                        gradientsCount = homepage.DataList[i].Count;
                    }
                    // Pads the shared maxima so that index j below is valid for every post, up to
                    // the largest count seen.
                    while (maximumReachedDistances.Count < gradientsCount)
                    {
                        maximumReachedDistances.Add(0.0);
                    }
                    for (int j = 0; j < homepage.DataList[i].Count; j++)
                    {
                        // Every post in a gradient entry is expected to be a RoutingPost; any
                        // other type makes this cast throw.
                        RoutingPost post = (RoutingPost)homepage.DataList[i][j];

                        //potrebno je zbog same vizualizacije mreze obVEZNO!!!!
                        if (post.bojaFragmenta != Color.Black) {
                            // The first post with a non-black color decides the node color at
                            // once; later posts skip the distance and maximum updates.
                            return post.bojaFragmenta;
                        }

                        // The strict comparison keeps the lower index on ties, so equal distances
                        // choose the earlier field.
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

                    // Same fading as GradientColorizer: example distance 2 against maximum 16
                    // gives saturation ≈ 0.41.
                    double saturation = 1.0 - Math.Pow(minimalDistance / (maximumReachedDistances[minimalField] + 0.001), 1.0 / 4.0);
                    // This binds as (0.3 * minimalField) % 1, so field 4 gets hue 0.2. Saturation
                    // is also passed as lightness, so a node at its field's maximum comes out near
                    // black.
                    homepageColor = HSL_to_RGB(0.3 * minimalField % 1, saturation, saturation);
                }
            }
            // Each gradient entry overwrites the color of the one before it, and WhiteSmoke is
            // returned when no entry carries the gradient key.
            return homepageColor;
        }
    }
}
