/*
 * Checks the still, video and mix playlist rules: what their Quantify methods return for a count,
 * the limits they report, and the default name index that counts up until reset. Every nonzero
 * result asserted here equals the limit minus the count. For example, 7 still playlists against a
 * limit of 5 give 5 - 7 = -2, and 0 means the count fits.
 */
using Bravenia.Model;
using Xunit;

namespace Bravenia.Model.Tests
{
    public class PlaylistRuleTests
    {
        [Fact]
        public void StillRuleGivesSlideshowLimitsForAnyDisc()
        {
            var rule = new StillPlaylistRule();

            Assert.Equal(0, rule.QuantifyPlaylist(5, DiscType.HDMV));
            // A still rule allows 5 playlists for both HDMV and BD_J discs, so 7 gives -2 either
            // way.
            Assert.Equal(-2, rule.QuantifyPlaylist(7, DiscType.BD_J));
            // 100 contents against the still limit of 99 give -1.
            Assert.Equal(-1, rule.QuantifyPlaylistContent(100));
            Assert.Equal(0, rule.QuantifyPlaylistChapter(5000));
            Assert.Equal(0, rule.QuantifyTotalChapter(5000));
            Assert.Equal(5, rule.GetPlaylistNumberLimit());
            Assert.Equal(99, rule.GetPlaylistContentsNumberLimit());
        }

        [Fact]
        public void VideoRuleLimitFollowsTheDiscTypeLastChecked()
        {
            var rule = new VideoPlaylistRule();
            Assert.Equal(0, rule.GetPlaylistNumberLimit());

            // For HDMV, 32 against a limit of 30 gives -2, and the reported limit becomes 30.
            Assert.Equal(-2, rule.QuantifyPlaylist(32, DiscType.HDMV));
            Assert.Equal(30, rule.GetPlaylistNumberLimit());

            // For DVDVideo, 16 against 15 gives -1, and the reported limit switches to 15.
            Assert.Equal(-1, rule.QuantifyPlaylist(16, DiscType.DVDVideo));
            Assert.Equal(15, rule.GetPlaylistNumberLimit());

            // For BD_J even 100 gives 0, and the reported limit then reads 0, as it does on a
            // fresh rule.
            Assert.Equal(0, rule.QuantifyPlaylist(100, DiscType.BD_J));
            Assert.Equal(0, rule.GetPlaylistNumberLimit());

            // 99 contents or chapters give -1, and 3001 total chapters give -1.
            Assert.Equal(-1, rule.QuantifyPlaylistContent(99));
            Assert.Equal(-1, rule.QuantifyPlaylistChapter(99));
            Assert.Equal(-1, rule.QuantifyTotalChapter(3001));
        }

        [Fact]
        public void MixRuleGivesBdjLimits()
        {
            var rule = new MixPlaylistRule();

            // 55 mix playlists against the limit of 52 give -3.
            Assert.Equal(-3, rule.QuantifyPlaylist(55, DiscType.HDMV));
            Assert.Equal(0, rule.QuantifyPlaylistContent(300));
            // 310 chapters against 300 give -10, while 300 contents give 0.
            Assert.Equal(-10, rule.QuantifyPlaylistChapter(310));
            Assert.Equal(-1, rule.QuantifyTotalChapter(2001));
            Assert.Equal(52, rule.GetPlaylistNumberLimit());
            Assert.Equal(300, rule.GetPlaylistChapterNumberLimit());
        }

        [Fact]
        public void DefaultNameIndexCountsUpUntilReset()
        {
            IPlaylistRule[] rules = { new StillPlaylistRule(), new VideoPlaylistRule(), new MixPlaylistRule() };
            foreach (var rule in rules)
            {
                // Each rule's index starts at 1 and counts up on each call, and SetDefaultIndex
                // brings it back to 1.
                Assert.Equal(1, rule.GetDefaultPlaylistNameIndex());
                Assert.Equal(2, rule.GetDefaultPlaylistNameIndex());
                rule.SetDefaultIndex();
                Assert.Equal(1, rule.GetDefaultPlaylistNameIndex());
            }
        }
    }
}
