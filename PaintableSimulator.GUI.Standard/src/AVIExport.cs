using System.Drawing;
using AviLib;

namespace PaintableSimulator.GUI.Standard
{
    /// <summary>
    /// The GUI's side of AVI export: the frames frmGUI shows go into a video file.
    /// </summary>
    public class AVIExport
    {
        private AviWriter writer;

        public void CreateAviFile(string fileName, AviCompression compression)
        {
            writer = new AviWriter(fileName, compression, 25);
        }

        public void SaveFrame(Bitmap frame)
        {
            writer.AddFrame(frame);
            frame.Dispose();
        }

        public void CloseAviFile()
        {
            writer.Close();
        }
    }
}
