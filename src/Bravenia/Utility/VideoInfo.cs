using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using FFMpegCore;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using MetadataExtractor.Formats.Jpeg;

namespace Bravenia.Utility
{
    /// <summary>
    /// Probes a media file: a movie through ffprobe/ffmpeg (FFMpegCore), a RAW picture's EXIF
    /// through MetadataExtractor. The codec, container and video system codes it gives are the
    /// ones MediaFileManager maps to its enums.
    /// </summary>
    public class VideoInfo
    {
        internal const int VideoMpeg1 = 768;
        internal const int VideoMpeg2 = 769;
        internal const int VideoMpeg4 = 770;
        internal const int VideoWmv = 772;
        internal const int VideoDv = 773;
        internal const int VideoAvc = 780;

        internal const int AudioPcm = 256;
        internal const int AudioAac = 257;
        internal const int AudioAc3 = 261;
        internal const int AudioMpeg = 262;
        internal const int AudioWma = 269;

        internal const int FormatMpeg1System = 768;
        internal const int FormatMpeg2Ps = 769;
        internal const int FormatMpeg2Ts = 770;
        internal const int FormatMp4 = 771;
        internal const int FormatAvi = 772;
        internal const int FormatAsf = 773;

        internal const int SystemNtsc = 0;
        internal const int SystemPal = 1;
        internal const int SystemFrameBase = 2;

        private const int Unknown = 0;

        private string m_path;
        private IMediaAnalysis m_analysis;
        private IReadOnlyList<MetadataExtractor.Directory> m_exif;
        private byte[] m_thumbnail;

        /// <summary>
        /// Reads the file: as a movie when isMovie, else as a RAW picture. With isThumbnail a
        /// movie's first frame is decoded too, for GetThumbnail. False when the file can't be read
        /// as that kind (a movie needs a video stream).
        /// </summary>
        public bool InitMediaObject(string path, bool isMovie, bool isThumbnail)
        {
            m_path = path;
            m_analysis = null;
            m_exif = null;
            m_thumbnail = null;
            try
            {
                if (!isMovie)
                {
                    m_exif = ImageMetadataReader.ReadMetadata(path);
                    return GetWidth() > 0 && GetHeight() > 0;
                }

                m_analysis = FFProbe.Analyse(path);
                if (m_analysis.PrimaryVideoStream == null)
                {
                    return false;
                }
                if (isThumbnail)
                {
                    m_thumbnail = ReadFrame(path, TimeSpan.Zero);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The EXIF orientation of a picture (1 normal, 3, 6, 8 turned); 1 for a movie or none.
        /// </summary>
        public uint GetOrientation()
        {
            int value;
            ExifIfd0Directory ifd0 = Exif<ExifIfd0Directory>();
            return (ifd0 != null && ifd0.TryGetInt32(ExifDirectoryBase.TagOrientation, out value)) ? (uint)value : 1u;
        }

        public int GetWidth()
        {
            if (m_analysis != null)
            {
                return m_analysis.PrimaryVideoStream.Width;
            }
            return ExifSize(ExifDirectoryBase.TagExifImageWidth, ExifDirectoryBase.TagImageWidth, JpegDirectory.TagImageWidth);
        }

        public int GetHeight()
        {
            if (m_analysis != null)
            {
                return m_analysis.PrimaryVideoStream.Height;
            }
            return ExifSize(ExifDirectoryBase.TagExifImageHeight, ExifDirectoryBase.TagImageHeight, JpegDirectory.TagImageHeight);
        }

        /// <summary>
        /// The capture time, such as 2007-01-01 18:09:05; "" when the file has none.
        /// </summary>
        public string GetTakenTime()
        {
            if (m_analysis != null)
            {
                string text;
                DateTime time;
                if (m_analysis.Format.Tags != null && m_analysis.Format.Tags.TryGetValue("creation_time", out text)
                    && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out time))
                {
                    return ImageEditor.ToText(time.ToLocalTime());
                }
                return "";
            }
            ExifSubIfdDirectory sub = Exif<ExifSubIfdDirectory>();
            string taken = (sub == null) ? null : sub.GetString(ExifDirectoryBase.TagDateTimeOriginal);
            return ImageEditor.FromExifTime((taken == null) ? null : taken.Trim());
        }

        /// <summary>
        /// The file's last change time in the same form as GetTakenTime.
        /// </summary>
        public string GetUpdateTime()
        {
            return ImageEditor.ToText(File.GetLastWriteTime(m_path));
        }

        public string GetManufacturer()
        {
            return (m_analysis != null) ? Tag("make") : ExifText(ExifDirectoryBase.TagMake);
        }

        public string GetModel()
        {
            return (m_analysis != null) ? Tag("model") : ExifText(ExifDirectoryBase.TagModel);
        }

        /// <summary>
        /// The movie's length in milliseconds.
        /// </summary>
        public long GetDuration()
        {
            return (long)m_analysis.Duration.TotalMilliseconds;
        }

        public int GetVideoCodec()
        {
            switch (m_analysis.PrimaryVideoStream.CodecName)
            {
                case "mpeg1video":
                    return VideoMpeg1;
                case "mpeg2video":
                    return VideoMpeg2;
                case "mpeg4":
                    return VideoMpeg4;
                case "wmv1":
                case "wmv2":
                case "wmv3":
                case "vc1":
                    return VideoWmv;
                case "dvvideo":
                    return VideoDv;
                case "h264":
                    return VideoAvc;
                default:
                    return Unknown;
            }
        }

        /// <summary>
        /// The first audio stream's codec; Unknown (0) when there is no audio.
        /// </summary>
        public int GetAudioCodec()
        {
            AudioStream audio = m_analysis.PrimaryAudioStream;
            string name = (audio == null) ? "" : audio.CodecName;
            if (name.StartsWith("pcm_"))
            {
                return AudioPcm;
            }
            switch (name)
            {
                case "aac":
                    return AudioAac;
                case "ac3":
                    return AudioAc3;
                case "mp1":
                case "mp2":
                    return AudioMpeg;
                case "wmav1":
                case "wmav2":
                case "wmapro":
                    return AudioWma;
                default:
                    return Unknown;
            }
        }

        /// <summary>
        /// The container: MPEG-1 system or MPEG-2 program stream, transport stream, MP4, AVI or
        /// ASF; Unknown (0) for any other.
        /// </summary>
        public int GetFileFormat()
        {
            string name = m_analysis.Format.FormatName;
            if (name == "mpeg")
            {
                return (GetVideoCodec() == VideoMpeg1) ? FormatMpeg1System : FormatMpeg2Ps;
            }
            if (name == "mpegts")
            {
                return FormatMpeg2Ts;
            }
            if (name.Split(',').Contains("mp4"))
            {
                return FormatMp4;
            }
            if (name == "avi")
            {
                return FormatAvi;
            }
            return (name == "asf") ? FormatAsf : Unknown;
        }

        /// <summary>
        /// The video system from the frame rate: NTSC for 29.97 and 59.94, PAL for 25 and 50,
        /// frame based for any other.
        /// </summary>
        public int GetVideoFormat()
        {
            long rate = GetFrameRate();
            if (rate == 29970 || rate == 59940)
            {
                return SystemNtsc;
            }
            return (rate == 25000 || rate == 50000) ? SystemPal : SystemFrameBase;
        }

        /// <summary>
        /// The frame rate is GetFrameRate over GetFrameRateBase.
        /// </summary>
        public long GetFrameRate()
        {
            return (long)Math.Round(m_analysis.PrimaryVideoStream.FrameRate * GetFrameRateBase());
        }

        public long GetFrameRateBase()
        {
            return 1000;
        }

        /// <summary>
        /// The movie's first frame as PNG bytes, when InitMediaObject was asked for it; null when
        /// it could not be decoded.
        /// </summary>
        public byte[] GetThumbnail()
        {
            return m_thumbnail;
        }

        /// <summary>
        /// The movie's frame at position as PNG bytes; null when it could not be decoded.
        /// </summary>
        public static byte[] ReadFrame(string path, TimeSpan position)
        {
            string image = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            try
            {
                bool done = FFMpegArguments.FromFileInput(path, true, options => options.Seek(position))
                    .OutputToFile(image, true, options => options.WithFrameOutputCount(1))
                    .ProcessSynchronously(false, null);
                return (done && File.Exists(image)) ? File.ReadAllBytes(image) : null;
            }
            finally
            {
                File.Delete(image);
            }
        }

        private T Exif<T>() where T : MetadataExtractor.Directory
        {
            return (m_exif == null) ? null : m_exif.OfType<T>().FirstOrDefault();
        }

        private string ExifText(int tag)
        {
            ExifIfd0Directory ifd0 = Exif<ExifIfd0Directory>();
            string text = (ifd0 == null) ? null : ifd0.GetString(tag);
            return (text == null) ? "" : text.Trim();
        }

        /// <summary>
        /// A RAW picture's size: the EXIF image size, else the largest size of its images, else
        /// the JPEG frame's.
        /// </summary>
        private int ExifSize(int exifTag, int tiffTag, int jpegTag)
        {
            int value;
            ExifSubIfdDirectory sub = Exif<ExifSubIfdDirectory>();
            if (sub != null && sub.TryGetInt32(exifTag, out value) && value > 0)
            {
                return value;
            }
            int largest = 0;
            foreach (MetadataExtractor.Directory dir in m_exif)
            {
                int tag = (dir is JpegDirectory) ? jpegTag : tiffTag;
                if ((dir is ExifDirectoryBase || dir is JpegDirectory) && dir.TryGetInt32(tag, out value))
                {
                    largest = Math.Max(largest, value);
                }
            }
            return largest;
        }

        private string Tag(string name)
        {
            string value;
            return (m_analysis.Format.Tags != null && m_analysis.Format.Tags.TryGetValue(name, out value)) ? value : "";
        }
    }
}
