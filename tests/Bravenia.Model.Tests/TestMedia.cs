/*
 * Builds throwaway media for the tests in a fresh temp folder: a tiny JPEG drawn with
 * System.Drawing, or an MPEG clip rendered by ffmpeg. The JPEG can carry a hand-built EXIF APP1
 * segment spliced into it. ExifBlock lays out a little-endian TIFF structure at fixed offsets and
 * writes each 12-byte directory entry through Entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Bravenia.Model.Tests
{
    /// <summary>
    /// Makes the small media files the tests read, in a folder of their own.
    /// </summary>
    internal static class TestMedia
    {
        /// <summary>
        /// The GUID in N form makes each folder name unique, and the caller deletes the folder.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "bravenia-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// An 8x4 JPEG; with exif, an EXIF block (Intel order) with Make, Model, Orientation 6
        /// and DateTimeOriginal 2007:01:01 18:09:05.
        /// </summary>
        public static string Jpeg(string folder, bool exif)
        {
            byte[] jpeg;
            using (Bitmap bitmap = new Bitmap(8, 4))
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Jpeg);
                jpeg = stream.ToArray();
            }

            string path = Path.Combine(folder, exif ? "exif.jpg" : "plain.jpg");
            using (FileStream file = File.Create(path))
            {
                // An EXIF APP1 segment must follow the two-byte start marker directly, so the
                // encoded image is split at that point.
                file.Write(jpeg, 0, 2);
                if (exif)
                {
                    byte[] block = ExifBlock();
                    int length = 2 + block.Length;
                    // The length is big-endian and counts its own two bytes: the block is 112
                    // bytes, so the length is 114, written as 0x00 0x72.
                    file.Write(new byte[] { 0xFF, 0xE1, (byte)(length >> 8), (byte)length }, 0, 4);
                    file.Write(block, 0, block.Length);
                }
                file.Write(jpeg, 2, jpeg.Length - 2);
            }
            return path;
        }

        /// <summary>
        /// A two second 64x48 MPEG-2 program stream at 25 frames a second with MPEG audio.
        /// </summary>
        public static string Movie(string folder)
        {
            string path = Path.Combine(folder, "clip.mpg");
            // Runs ffmpeg found on the PATH; -shortest stops at the shorter generated input and -y
            // overwrites an earlier clip.
            ProcessStartInfo start = new ProcessStartInfo("ffmpeg",
                "-v error -f lavfi -i testsrc=size=64x48:rate=25:duration=2 -f lavfi -i sine=duration=2 " +
                "-c:v mpeg2video -c:a mp2 -shortest -y \"" + path + "\"");
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
            }
            return path;
        }

        private static byte[] ExifBlock()
        {
            // Offsets count from the II mark. IFD0 starts at 8 and takes 54 bytes, so Make lands
            // at 62, the EXIF IFD at 68 and the date at 68 + 18 = 86.
            const int ifd0 = 8;
            const int ifd0Size = 2 + 4 * 12 + 4;
            const int make = ifd0 + ifd0Size;
            const int exifIfd = make + 6;
            const int taken = exifIfd + 2 + 12 + 4;

            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(Encoding.ASCII.GetBytes("Exif\0\0II"));
            writer.Write((ushort)42);
            writer.Write((uint)ifd0);

            writer.Write((ushort)4);
            Entry(writer, 0x010F, 2, 6, make);
            // A string of up to four bytes goes in the value field itself. On a little-endian
            // machine this puts Cam\0 there in order, while the six-byte Maker\0 is reached by its
            // offset.
            Entry(writer, 0x0110, 2, 4, BitConverter.ToUInt32(Encoding.ASCII.GetBytes("Cam\0"), 0));
            Entry(writer, 0x0112, 3, 1, 6);
            Entry(writer, 0x8769, 4, 1, exifIfd);
            writer.Write((uint)0);
            writer.Write(Encoding.ASCII.GetBytes("Maker\0"));

            writer.Write((ushort)1);
            Entry(writer, 0x9003, 2, 20, taken);
            writer.Write((uint)0);
            writer.Write(Encoding.ASCII.GetBytes("2007:01:01 18:09:05\0"));
            return stream.ToArray();
        }

        private static void Entry(BinaryWriter writer, ushort tag, ushort type, uint count, uint value)
        {
            writer.Write(tag);
            writer.Write(type);
            writer.Write(count);
            writer.Write(value);
        }
    }
}
