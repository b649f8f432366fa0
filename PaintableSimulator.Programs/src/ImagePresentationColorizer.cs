namespace PaintableSimulator.Programs
{
    using System.Drawing;
    using PaintableSimulator.Engine;
    using PaintableSimulator.Engine.PaintableComputers;
    using PaintableSimulator.Engine.PaintableComputers.OperatingSystem;

    /// <summary>
    /// Provides a specialized variant of  ImagePresentationColorizer class.
    /// </summary>
    public class ImagePresentationColorizer : HomepageColorizer
    {
        /// <summary>
        /// Returns the color of fifth element in the first gradient fragment postings: The bitmap pixel.
        /// </summary>
        /// <param name="homepage">The registered homepage of computer.</param>
        /// <returns>Color of computer homepage.</returns>
        public override Color Colorize(Homepage homepage)
        {
            for (int i = 0; i < homepage.Count; i++)
            {
                // The first list with more than four entries has to hold a Color at index 4, the
                // slot where Image posts its pixel.
                if (homepage.DataList[i].Count > 4)
                {
                    return (Color)homepage.DataList[i][4];
                }
            }
            return Color.White;
        }
    }
}
