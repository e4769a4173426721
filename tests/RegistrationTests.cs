/*
 * Reads the plug-in's two registration attributes and checks that both show "Embedded Flash" and
 * that ImagePath names a 16×16 bitmap resource loadable beside the plug-in type.
 */
using System.Drawing;
using System.Reflection;

using WindowsLive.Writer.Api;
using Xunit;

namespace EmbFlashPlugin.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void TheHostListsEmbeddedFlashWithTheIconFromImagePath()
        {
            // A missing attribute gives null, which would make the asserts below throw.
            WriterPluginAttribute plugin = typeof(SmartEmbFlashPlugin).GetCustomAttribute<WriterPluginAttribute>();
            InsertableContentSourceAttribute source = typeof(SmartEmbFlashPlugin).GetCustomAttribute<InsertableContentSourceAttribute>();

            Assert.Equal("Embedded Flash", plugin.Name);
            Assert.Equal("Embedded Flash", source.MenuText);
            // The host resolves ImagePath beside the plug-in class, in the plug-in's assembly.
            using (Bitmap icon = new Bitmap(typeof(SmartEmbFlashPlugin), plugin.ImagePath))
                Assert.Equal(new Size(16, 16), icon.Size);
        }
    }
}
