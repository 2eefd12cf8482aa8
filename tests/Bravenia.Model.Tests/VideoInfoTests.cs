/*
 * Checks VideoInfo against media that TestMedia makes on the spot. xUnit builds a new instance per
 * test, so each test gets its own folder from the field initializer, and Dispose deletes it.
 */
using System;
using System.IO;
using Bravenia.Utility;
using Xunit;

namespace Bravenia.Model.Tests
{
    public class VideoInfoTests : IDisposable
    {
        private readonly string m_folder = TestMedia.NewFolder();

        public void Dispose()
        {
            Directory.Delete(m_folder, true);
        }

        [Fact]
        public void ProbesAMovieMadeWithFfmpeg()
        {
            VideoInfo info = new VideoInfo();
            Assert.True(info.InitMediaObject(TestMedia.Movie(m_folder), true, true));

            // The clip is two seconds long, so 2000 with a margin of 100 either way is accepted.
            Assert.InRange(info.GetDuration(), 1900, 2100);
            Assert.Equal(64, info.GetWidth());
            Assert.Equal(48, info.GetHeight());
            Assert.Equal(769, info.GetVideoCodec());    // MPEG-2 video
            Assert.Equal(262, info.GetAudioCodec());    // MPEG audio layer 1/2
            Assert.Equal(769, info.GetFileFormat());    // MPEG-2 program stream
            Assert.Equal(1, info.GetVideoFormat());     // PAL, from 25 frames a second
            // 25000 over a base of 1000 gives 25 frames a second.
            Assert.Equal(25000, info.GetFrameRate());
            Assert.Equal(1000, info.GetFrameRateBase());

            byte[] frame = info.GetThumbnail();
            Assert.NotNull(frame);
            // These four bytes open every PNG file, so the thumbnail comes back PNG-encoded.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { frame[0], frame[1], frame[2], frame[3] });
        }

        [Fact]
        public void ReadsTheFrameAtAPositionForAChapterThumbnail()
        {
            string movie = TestMedia.Movie(m_folder);

            byte[] first = VideoInfo.ReadFrame(movie, TimeSpan.Zero);
            byte[] later = VideoInfo.ReadFrame(movie, TimeSpan.FromSeconds(1));

            Assert.NotNull(first);
            Assert.NotNull(later);
            Assert.NotEqual(first, later);
            // Five seconds lies past the end of the two-second clip, so no frame comes back.
            Assert.Null(VideoInfo.ReadFrame(movie, TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void ReadsTheExifOfARawPicture()
        {
            // MPO pictures are JPEG files; srf, sr2 and arw are TIFF based.
            VideoInfo info = new VideoInfo();
            Assert.True(info.InitMediaObject(TestMedia.Jpeg(m_folder, true), false, false));

            Assert.Equal(8, info.GetWidth());
            Assert.Equal(4, info.GetHeight());
            Assert.Equal(6u, info.GetOrientation());
            // The EXIF date 2007:01:01 comes back with dashes in the date part, while the time
            // keeps its colons.
            Assert.Equal("2007-01-01 18:09:05", info.GetTakenTime());
            Assert.Equal("Maker", info.GetManufacturer());
            // Maker is read by offset and Cam from inside its entry, so both ways of storing a
            // string are covered.
            Assert.Equal("Cam", info.GetModel());
        }

        [Fact]
        public void FailsForWhatIsNoMovie()
        {
            string path = Path.Combine(m_folder, "broken.mpg");
            File.WriteAllText(path, "not a movie");
            Assert.False(new VideoInfo().InitMediaObject(path, true, false));
        }
    }
}
