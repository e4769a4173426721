/*
 * Drives CreateContent with the real insert dialog. Insert arms a wait that ignores other windows
 * until an EmbFlashInsertForm opens, lets the test fill it through its properties, and clicks the
 * button the test returns. The tests expect OK to copy all eleven fields into the item but only
 * the four FTP fields into the options bag. The dialog must open with the saved FTP host, Cancel
 * must write nothing anywhere, and an untouched dialog answered OK must still store an align.
 */
using System.Windows.Forms;

using WindowsLive.Writer.Api;
using Xunit;

namespace EmbFlashPlugin.Tests
{
    public class InsertTests
    {
        /// <summary>
        /// A fresh plug-in is initialized with the given options before each insert, as the host
        /// does.
        /// </summary>
        private static DialogResult Insert(IProperties options, ISmartContent item, System.Func<EmbFlashInsertForm, IButtonControl> answer)
        {
            SmartEmbFlashPlugin plugin = new SmartEmbFlashPlugin();
            plugin.Initialize(options);
            using (Host.WhenShown(form =>
            {
                EmbFlashInsertForm dialog = form as EmbFlashInsertForm;
                // Returning false keeps the timer waiting for the insert dialog.
                if (dialog == null)
                    return false;
                // Both buttons carry a DialogResult, so the click closes the modal dialog and
                // CreateContent returns that result.
                answer(dialog).PerformClick();
                return true;
            }))
                return plugin.CreateContent(null, item);
        }

        [Fact]
        public void OkWritesAllFieldsToTheItemAndOnlyTheFtpOnesToTheDefaults()
        {
            IProperties options = new MemoryProperties();
            options.SetString("FTPHost", "saved.example");
            MemorySmartContent item = new MemorySmartContent();
            string seededHost = null;

            DialogResult result = Insert(options, item, dialog =>
            {
                // Read before anything is set, so it shows what the dialog was seeded with from
                // the options.
                seededHost = dialog.FTPHost;
                dialog.FlashSrc = "movie.swf";
                dialog.FlashQuality = "Low";
                dialog.FlashBgColor = "#00000F";
                dialog.FlashWidth = "400";
                dialog.FlashHeight = "300";
                dialog.FlashName = "clip";
                dialog.FlashAlign = "Right";
                dialog.FTPHost = "host.example";
                dialog.FTPDir = "/flash";
                dialog.FTPLogin = "me";
                dialog.FTPPwd = "pw";
                return dialog.AcceptButton;
            });

            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("saved.example", seededHost);
            // Ordered like Host.Keys: indexes 0 to 6 are the display fields, 7 to 10 the FTP
            // fields.
            string[] expected = { "movie.swf", "Low", "#00000F", "400", "300", "clip", "Right", "me", "pw", "/flash", "host.example" };
            for (int i = 0; i < Host.Keys.Length; i++)
                Assert.Equal(expected[i], item.Properties.GetString(Host.Keys[i], null));
            // Display fields must never reach the plug-in options.
            for (int i = 0; i < 7; i++)
                Assert.Null(options.GetString(Host.Keys[i], null));
            for (int i = 7; i < Host.Keys.Length; i++)
                Assert.Equal(expected[i], options.GetString(Host.Keys[i], null));
        }

        [Fact]
        public void CancelWritesNothing()
        {
            IProperties options = new MemoryProperties();
            MemorySmartContent item = new MemorySmartContent();

            DialogResult result = Insert(options, item, dialog =>
            {
                dialog.FlashSrc = "movie.swf";
                dialog.FTPHost = "host.example";
                // Fields edited before Cancel must not leak into the item or the options.
                return dialog.CancelButton;
            });

            Assert.Equal(DialogResult.Cancel, result);
            foreach (string key in Host.Keys)
            {
                Assert.Null(item.Properties.GetString(key, null));
                Assert.Null(options.GetString(key, null));
            }
        }

        [Fact]
        public void FreshDefaultsAnsweredOkStoreTheMiddleAlign()
        {
            MemorySmartContent item = new MemorySmartContent();

            DialogResult result = Insert(new MemoryProperties(), item, dialog => dialog.AcceptButton);

            Assert.Equal(DialogResult.OK, result);
            // OK stores the dialog's default align even when nothing was edited or saved before.
            Assert.Equal("Middle", item.Properties.GetString("Align", null));
        }
    }
}
