using System;
using System.Drawing;

namespace PaintableSimulator.Visualisation
{
    /// <summary>
    /// Base of the display types that the display menu lists: each puts the frames of the wall
    /// into the window it is given.
    /// </summary>
    public abstract class Display
    {
        public abstract void Show(IntPtr window, Bitmap frame);
    }

    /// <summary>
    /// Draws each frame with GDI+ into the window.
    /// </summary>
    public class GdiPlusDisplay : Display
    {
        public override void Show(IntPtr window, Bitmap frame)
        {
            using (Graphics graphics = Graphics.FromHwnd(window))
            {
                graphics.DrawImageUnscaled(frame, 0, 0);
            }
        }
    }
}
