/*
 * Checks the exact HTML GeneratePublishHtml produces: a paragraph wrapping an EMBED tag with src,
 * width, height and name quoted and quality, bgcolor and align bare, then a fixed ending. An
 * item's own values are used, and keys never set fall back to fixed defaults.
 */
using WindowsLive.Writer.Api;
using Xunit;

namespace EmbFlashPlugin.Tests
{
    public class PublishTests
    {
        /// <summary>
        /// The fixed ending, the same for every item.
        /// </summary>
        private const string Tail = " type=\"application/x-shockwave-flash\" pluginspace=\"http://www.macromedia.com/go/getflashplayer\"/></p>";

        [Fact]
        public void PublishesTheItemsValuesAndTheFallbacksForKeysNeverSet()
        {
            SmartEmbFlashPlugin plugin = new SmartEmbFlashPlugin();
            plugin.Initialize(new MemoryProperties());
            MemorySmartContent item = new MemorySmartContent();
            string[] values = { "movie.swf", "Low", "#00000F", "400", "300", "clip", "Right" };
            // Only the first seven keys are set; the FTP keys play no part in the output.
            for (int i = 0; i < values.Length; i++)
                item.Properties.SetString(Host.Keys[i], values[i]);

            Assert.Equal("<p><EMBED src=\"movie.swf\" quality=Low bgcolor=#00000F width=\"400\" height=\"300\" name=\"clip\" align=Right" + Tail,
                         plugin.GeneratePublishHtml(item, null));
            Assert.Equal("<p><EMBED src=\"\" quality=High bgcolor=#FFFF00 width=\"100%\" height=\"100%\" name=\"My Flash Object\" align=Middle" + Tail,
                         plugin.GeneratePublishHtml(new MemorySmartContent(), null));
        }
    }
}
