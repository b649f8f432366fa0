// Stand-in for AviLib, the AVI writing library that the standard GUI's AVI export was built
// against, which cannot be had. It writes real AVI files (RIFF, one video stream, an index), but
// always with uncompressed 24-bit frames: the Indeo 5 and HuffYUV codecs are not there.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace AviLib
{
    /// <summary>
    /// Appends frames to an AVI file. Every frame has the size of the first; the headers are kept
    /// up to date after each frame and the index is written on Close.
    /// </summary>
    public class AviWriter
    {
        private readonly BinaryWriter file;
        private readonly int framesPerSecond;
        private readonly List<int> frameOffsets = new List<int>();
        private Size size;
        private int frameBytes;
        private long moviStart;

        public AviWriter(string fileName, AviCompression compression, int framesPerSecond)
        {
            this.framesPerSecond = framesPerSecond;
            file = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read));
        }

        public void AddFrame(Bitmap frame)
        {
            if (frameOffsets.Count == 0)
            {
                size = frame.Size;
                frameBytes = ((size.Width * 3 + 3) & ~3) * size.Height;
                WriteHeaders();
            }
            using (Bitmap sized = new Bitmap(frame, size))
            {
                BitmapData pixels = sized.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                byte[] row = new byte[(size.Width * 3 + 3) & ~3];
                frameOffsets.Add((int)(file.BaseStream.Position - moviStart));
                Chunk("00db", frameBytes);
                // Device independent bitmaps run from the bottom row up.
                for (int y = size.Height - 1; y >= 0; y--)
                {
                    Marshal.Copy(new IntPtr(pixels.Scan0.ToInt64() + (long)y * pixels.Stride), row, 0, size.Width * 3);
                    file.Write(row);
                }
                sized.UnlockBits(pixels);
            }
            UpdateSizes();
        }

        public void Close()
        {
            if (frameOffsets.Count > 0)
            {
                Chunk("idx1", 16 * frameOffsets.Count);
                foreach (int offset in frameOffsets)
                {
                    Fourcc("00db");
                    file.Write(0x10);
                    file.Write(offset);
                    file.Write(frameBytes);
                }
                UpdateSizes();
            }
            file.Close();
        }

        private void WriteHeaders()
        {
            Fourcc("RIFF");
            file.Write(0);
            Fourcc("AVI ");
            List("hdrl", 4 + 8 + 56 + 8 + 4 + 8 + 56 + 8 + 40);
            Chunk("avih", 56);
            file.Write(1000000 / framesPerSecond);
            file.Write(frameBytes * framesPerSecond);
            file.Write(0);
            file.Write(0x10);
            file.Write(0);
            file.Write(0);
            file.Write(1);
            file.Write(frameBytes);
            file.Write(size.Width);
            file.Write(size.Height);
            file.Write(new byte[16]);
            List("strl", 4 + 8 + 56 + 8 + 40);
            Chunk("strh", 56);
            Fourcc("vids");
            Fourcc("DIB ");
            file.Write(new byte[12]);
            file.Write(1);
            file.Write(framesPerSecond);
            file.Write(0);
            file.Write(0);
            file.Write(frameBytes);
            file.Write(-1);
            file.Write(0);
            file.Write((short)0);
            file.Write((short)0);
            file.Write((short)size.Width);
            file.Write((short)size.Height);
            Chunk("strf", 40);
            file.Write(40);
            file.Write(size.Width);
            file.Write(size.Height);
            file.Write((short)1);
            file.Write((short)24);
            file.Write(0);
            file.Write(frameBytes);
            file.Write(new byte[16]);
            List("movi", 4);
            moviStart = file.BaseStream.Position - 4;
        }

        /// <summary>
        /// The RIFF and movi sizes and the frame counts of both headers.
        /// </summary>
        private void UpdateSizes()
        {
            long end = file.BaseStream.Position;
            At(4, (int)(end - 8));
            At(48, frameOffsets.Count);
            At(140, frameOffsets.Count);
            At(moviStart - 4, 4 + frameOffsets.Count * (8 + frameBytes));
            file.Seek(0, SeekOrigin.End);
        }

        private void At(long position, int value)
        {
            file.Seek((int)position, SeekOrigin.Begin);
            file.Write(value);
        }

        private void Fourcc(string code)
        {
            file.Write(Encoding.ASCII.GetBytes(code));
        }

        private void Chunk(string code, int length)
        {
            Fourcc(code);
            file.Write(length);
        }

        private void List(string code, int length)
        {
            Chunk("LIST", length);
            Fourcc(code);
        }
    }
}
