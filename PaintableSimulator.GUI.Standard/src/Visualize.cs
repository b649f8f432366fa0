using System;
using System.Collections.Generic;
using System.Drawing;
using PaintableSimulator.Engine;
using PaintableSimulator.Visualisation;

namespace ProcessSimulator.Visualizations
{
    /// <summary>
    /// Draws the wall for frmGUI: each live computer as a dot of its colour, the computer whose
    /// information is shown with its wireless radius, and the corners of a region being marked,
    /// at the zoom factor, into a frame that a display puts into the window.
    /// </summary>
    public class Visualize
    {
        private Display display;
        private IntPtr window;
        private Size wallSize;
        private Bitmap frame;
        private PConTheWall infoPC;
        private List<Point> transparentPoints = new List<Point>();
        private Point movingPoint = Point.Empty;

        public double ZoomFactor { get; set; }
        public Point OriginPoint { get; set; }
        public int PaintableComputerDisplaySize { get; set; }
        public uint WirelessRadius { get; set; }
        public bool BoldSensorsAndPortals { get; set; }

        public Visualize()
        {
            ZoomFactor = 1;
        }

        /// <summary>
        /// The size of the zoomed wall in pixels.
        /// </summary>
        public Size DisplaySize
        {
            get { return new Size((int)(wallSize.Width * ZoomFactor), (int)(wallSize.Height * ZoomFactor)); }
        }

        public void SetDisplayWindow(Type displayType, IntPtr windowHandle, Size wallSize)
        {
            display = (Display)Activator.CreateInstance(displayType);
            window = windowHandle;
            this.wallSize = wallSize;
            RefreshDisplaySize();
        }

        public void RefreshDisplaySize()
        {
            Size size = DisplaySize;
            if (frame != null)
            {
                frame.Dispose();
            }
            frame = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
        }

        private Point ToDisplay(Point wall)
        {
            return new Point((int)((wall.X - OriginPoint.X) * ZoomFactor), (int)((wall.Y - OriginPoint.Y) * ZoomFactor));
        }

        /// <summary>
        /// Panel pixels to wall coordinates.
        /// </summary>
        public Point FixCoordinates(Point panel)
        {
            return new Point((int)(panel.X / ZoomFactor) + OriginPoint.X, (int)(panel.Y / ZoomFactor) + OriginPoint.Y);
        }

        /// <summary>
        /// Draws a whole frame, so forceDraw asks for nothing more.
        /// </summary>
        public void DoDraw(List<PConTheWall> computers, List<Color> colors, bool forceDraw)
        {
            using (Graphics graphics = Graphics.FromImage(frame))
            {
                graphics.Clear(Color.Black);
                for (int i = 0; i < computers.Count; i++)
                {
                    if (!computers[i].IsAlive)
                    {
                        continue;
                    }
                    int size = PaintableComputerDisplaySize;
                    if (BoldSensorsAndPortals && (computers[i].IsSensor || computers[i].IsPortal))
                    {
                        size *= 2;
                    }
                    using (Brush brush = new SolidBrush(colors[i]))
                    {
                        graphics.FillEllipse(brush, Around(computers[i].Location, size / 2.0));
                    }
                }
                if (infoPC != null)
                {
                    graphics.DrawEllipse(Pens.Yellow, Around(infoPC.Location, WirelessRadius));
                    graphics.DrawEllipse(Pens.Yellow, Around(infoPC.Location, PaintableComputerDisplaySize));
                }
                // The region filled is the one that gets removed; the line goes on to the mouse.
                List<Point> region = transparentPoints.ConvertAll<Point>(ToDisplay);
                if (region.Count > 2)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(80, Color.Blue)))
                    {
                        graphics.FillPolygon(brush, region.ToArray());
                    }
                }
                if (movingPoint != Point.Empty)
                {
                    region.Add(ToDisplay(movingPoint));
                }
                if (region.Count > 1)
                {
                    graphics.DrawLines(Pens.Blue, region.ToArray());
                }
            }
        }

        private RectangleF Around(Point wall, double radius)
        {
            Point center = ToDisplay(wall);
            float zoomed = (float)(radius * ZoomFactor);
            return new RectangleF(center.X - zoomed, center.Y - zoomed, 2 * zoomed, 2 * zoomed);
        }

        public void DoPaint()
        {
            display.Show(window, frame);
        }

        public Bitmap ReturnBitmap()
        {
            return new Bitmap(frame);
        }

        public PConTheWall GetInfoPC()
        {
            return infoPC;
        }

        public void SetInfoPC(PConTheWall pc)
        {
            infoPC = pc;
        }

        /// <summary>
        /// A moving point follows the mouse until a fixed corner is set; Point.Empty as a fixed
        /// corner clears the region.
        /// </summary>
        public void AddTransparentPoint(Point point, bool moving)
        {
            if (moving)
            {
                movingPoint = point;
            }
            else if (point == Point.Empty)
            {
                transparentPoints.Clear();
                movingPoint = Point.Empty;
            }
            else
            {
                transparentPoints.Add(point);
            }
        }

        public Point[] GetTransparentPoints()
        {
            return transparentPoints.ToArray();
        }

        public void Terminate()
        {
            if (frame != null)
            {
                frame.Dispose();
                frame = null;
            }
        }
    }
}
