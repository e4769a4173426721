/*
 * Checks the plug-in's side panel. Selecting an item loads its values into the single
 * EmbFlashControl. A colour change made through the Change button reaches the item and the options
 * bag and raises ContentEdited exactly once, and an empty item shows fixed fallbacks. A second
 * test feeds keystrokes to the width and height boxes through the protected OnKeyPress and checks
 * which ones are swallowed.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using WindowsLive.Writer.Api;
using Xunit;

namespace EmbFlashPlugin.Tests
{
    public class EditorTests
    {
        [Fact]
        public void AnEditReachesTheItemTheDefaultsAndTheHostAndAnEmptyItemShowsTheFallbacks()
        {
            IProperties options = new MemoryProperties();
            SmartEmbFlashPlugin plugin = new SmartEmbFlashPlugin();
            plugin.Initialize(options);
            SmartContentEditor editor = plugin.CreateEditor(null);
            int edits = 0;
            editor.ContentEdited += delegate { edits++; };
            // Single fails unless exactly one EmbFlashControl is a direct child of the editor.
            EmbFlashControl panel = editor.Controls.OfType<EmbFlashControl>().Single();
            MemorySmartContent item = new MemorySmartContent();
            item.Properties.SetString("Name", "clip");
            item.Properties.SetString("BgColor", "#FFFF00");

            editor.SelectedContent = item;
            Assert.Equal("clip", panel.FlashName);
            // Clears any events raised by selection, so the count below covers only the colour
            // change.
            edits = 0;
            // The Change button: the colour dialog answered OK with its first colour, black.
            using (Host.WhenShown(form =>
            {
                form.Controls.OfType<Button>().First(button => button.Text == "OK").PerformClick();
                return true;
            }))
                ((Button)panel.Controls["buttonBgColorChange"]).PerformClick();

            Assert.Equal("#000000", item.Properties.GetString("BgColor", null));
            Assert.Equal("#000000", options.GetString("BgColor", null));
            Assert.Equal(1, edits);

            // The expected background is "#FFFF00", not the "#000000" now in options, so the
            // panel's fallbacks do not come from the options bag.
            editor.SelectedContent = new MemorySmartContent();
            Assert.Equal(new[] { "", "High", "#FFFF00", "100%", "100%", "My Flash Object", "Middle" },
                         new[] { panel.FlashSrc, panel.FlashQuality, panel.FlashBgColor, panel.FlashWidth, panel.FlashHeight, panel.FlashName, panel.FlashAlign });
        }

        [Fact]
        public void WidthAndHeightTakeOnlyDigitsPercentAndBackspaceAsTyped()
        {
            // OnKeyPress is protected; invoking it on a text box runs that box's KeyPress
            // handlers.
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            using (EmbFlashControl panel = new EmbFlashControl())
            {
                foreach (string name in new[] { "textBoxWidth", "textBoxHeight" })
                {
                    // '0', '9', '%' and backspace must stay unhandled (accepted); 'a', '.', '-'
                    // and space must be handled (refused). For '.', IndexOf gives -1, so Handled
                    // is expected true.
                    foreach (char key in "09%\ba.- ")
                    {
                        KeyPressEventArgs e = new KeyPressEventArgs(key);
                        keyPress.Invoke(panel.Controls[name], new object[] { e });
                        Assert.Equal("09%\b".IndexOf(key) < 0, e.Handled);
                    }
                }
            }
        }
    }
}
