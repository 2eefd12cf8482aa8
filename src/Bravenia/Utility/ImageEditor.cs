using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Bravenia.Utility
{
    /// <summary>
    /// Reads a picture's size and its EXIF tags through GDI+.
    /// </summary>
    public class ImageEditor : IDisposable
    {
        private const int TagMake = 0x010F;
        private const int TagModel = 0x0110;
        private const int TagOrientation = 0x0112;
        private const int TagExifVersion = 0x9000;
        private const int TagDateTimeOriginal = 0x9003;

        /// <summary>
        /// The form of every time this class gives, such as 2007-01-01 18:09:05: the model reads
        /// taken and update times back with DateTime.Parse, which EXIF's own form fails.
        /// </summary>
        public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        private const string ExifTimeFormat = "yyyy:MM:dd HH:mm:ss";

        private Image m_image;
        private string m_path;

        /// <summary>
        /// Opens the picture; false when it can't be read as one.
        /// </summary>
        public bool OpenFile(string path)
        {
            Close();
            try
            {
                m_image = Image.FromFile(path);
                m_path = path;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the picture carries EXIF data (its ExifVersion tag is mandatory).
        /// </summary>
        public bool IsExif()
        {
            return m_image.PropertyIdList.Contains(TagExifVersion);
        }

        /// <summary>
        /// The EXIF orientation (1 normal, 3, 6, 8 turned); 1 when there is none.
        /// </summary>
        public int GetOrientation()
        {
            PropertyItem item = GetItem(TagOrientation);
            return (item == null || item.Value.Length < 2) ? 1 : BitConverter.ToUInt16(item.Value, 0);
        }

        /// <summary>
        /// Gives the width in the first argument and the height in the second.
        /// </summary>
        public bool GetDimension(ref int width, ref int height)
        {
            if (m_image.Width <= 0 || m_image.Height <= 0)
            {
                return false;
            }
            width = m_image.Width;
            height = m_image.Height;
            return true;
        }

        /// <summary>
        /// The EXIF capture time, such as 2007-01-01 18:09:05; "" when there is none.
        /// </summary>
        public string GetDateTime()
        {
            return FromExifTime(GetText(TagDateTimeOriginal));
        }

        /// <summary>
        /// An EXIF time (2007:01:01 18:09:05) in TimeFormat; "" when it is missing or not a time.
        /// </summary>
        public static string FromExifTime(string exifTime)
        {
            DateTime time;
            return DateTime.TryParseExact(exifTime, ExifTimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                ? ToText(time) : "";
        }

        public static string ToText(DateTime time)
        {
            return time.ToString(TimeFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The file's last change time in the same form as GetDateTime.
        /// </summary>
        public string GetDateTimeChanged()
        {
            return ToText(File.GetLastWriteTime(m_path));
        }

        public string GetMakerName()
        {
            return GetText(TagMake);
        }

        public string GetModelName()
        {
            return GetText(TagModel);
        }

        private PropertyItem GetItem(int id)
        {
            return m_image.PropertyIdList.Contains(id) ? m_image.GetPropertyItem(id) : null;
        }

        private string GetText(int id)
        {
            PropertyItem item = GetItem(id);
            return (item == null) ? "" : Encoding.ASCII.GetString(item.Value).TrimEnd('\0', ' ');
        }

        private void Close()
        {
            if (m_image != null)
            {
                m_image.Dispose();
                m_image = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
