/*
 * Checks that ImageEditor reads the size, orientation, capture time, change time, maker and model
 * of a JPEG made by TestMedia. It also checks that a JPEG without Exif gives empty texts and
 * orientation 1, and that OpenFile returns false for a file that is no picture or does not exist.
 * Each test opens the file first and reads through the same editor, which is disposed by its using
 * block.
 */
using System;
using System.IO;
using Bravenia.Utility;
using Xunit;

namespace Bravenia.Model.Tests
{
    public class ImageEditorTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test writes into a folder of its
        /// own, and Dispose deletes it with its contents.
        /// </summary>
        private readonly string m_folder = TestMedia.NewFolder();

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ReadsSizeAndExifOfAJpeg()
        {
            string path = TestMedia.Jpeg(m_folder, true);
            using (ImageEditor editor = new ImageEditor())
            {
                Assert.True(editor.OpenFile(path));
                Assert.True(editor.IsExif());

                int width = 0, height = 0;
                Assert.True(editor.GetDimension(ref width, ref height));
                Assert.Equal(8, width);
                Assert.Equal(4, height);

                Assert.Equal(6, editor.GetOrientation());
                // The capture time is expected as "yyyy-MM-dd HH:mm:ss" text, not as a DateTime.
                Assert.Equal("2007-01-01 18:09:05", editor.GetDateTime());
                // The change time is parsed back from text and compared with the file's own last
                // write time to within one second, so the text need not carry fractions of a
                // second.
                Assert.Equal(File.GetLastWriteTime(path), DateTime.Parse(editor.GetDateTimeChanged()), TimeSpan.FromSeconds(1));
                Assert.Equal("Maker", editor.GetMakerName());
                Assert.Equal("Cam", editor.GetModelName());
            }
        }

        [Fact]
        public void JpegWithoutExifHasNoCaptureTimeAndIsUpright()
        {
            using (ImageEditor editor = new ImageEditor())
            {
                Assert.True(editor.OpenFile(TestMedia.Jpeg(m_folder, false)));
                Assert.False(editor.IsExif());
                // Without Exif the text getters give an empty string, not null, and the
                // orientation reads as 1.
                Assert.Equal("", editor.GetDateTime());
                Assert.Equal(1, editor.GetOrientation());
                Assert.Equal("", editor.GetMakerName());
            }
        }

        [Fact]
        public void OpenFileFailsForWhatIsNoPicture()
        {
            string path = Path.Combine(m_folder, "broken.jpg");
            File.WriteAllText(path, "not a picture");
            using (ImageEditor editor = new ImageEditor())
            {
                Assert.False(editor.OpenFile(path));
                // The same editor, after one failed open, must still answer false, not throw, for
                // a path that does not exist.
                Assert.False(editor.OpenFile(Path.Combine(m_folder, "missing.jpg")));
            }
        }
    }
}
