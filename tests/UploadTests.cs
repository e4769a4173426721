/*
 * Runs UploadFlash against a real FTP server named by environment variables, whose served root is
 * a local folder, so the stored bytes can be checked on disk. Upload writes the data to a temp
 * file and creates the flash folder. It then fills a dialog that is never shown, with Source
 * "old.swf", and treats any window the timer finds open as the error box, closing it.
 */
using System;
using System.IO;

using Xunit;

namespace EmbFlashPlugin.Tests
{
    // tests/run serves EMBFLASH_FTP_ROOT over FTP at EMBFLASH_FTP_HOST for the login flash/secret.
    public class UploadTests
    {
        /// <summary>
        /// Null when unset, which makes Path.Combine in Upload throw.
        /// </summary>
        private static readonly string FtpHost = Environment.GetEnvironmentVariable("EMBFLASH_FTP_HOST");
        private static readonly string FtpRoot = Environment.GetEnvironmentVariable("EMBFLASH_FTP_ROOT");

        private static string Upload(string password, string fileName, byte[] data, out bool errorShown)
        {
            string file = Path.Combine(Path.GetTempPath(), fileName);
            File.WriteAllBytes(file, data);
            Directory.CreateDirectory(Path.Combine(FtpRoot, "flash"));
            bool shown = false;
            using (Host.WhenShown(form =>
            {
                shown = true;
                form.Close();
                return true;
            }))
            using (EmbFlashInsertForm dialog = new EmbFlashInsertForm())
            {
                dialog.FlashSrc = "old.swf";
                dialog.FTPHost = FtpHost;
                // The trailing slash exercises the TrimEnd join: the address must end
                // "/flash/movie.swf", not "//movie.swf".
                dialog.FTPDir = "/flash/";
                dialog.FTPLogin = "flash";
                dialog.FTPPwd = password;
                dialog.UploadFlash(file);
                // The message box is modal, so by the time UploadFlash returns the timer has
                // already closed it and set shown.
                errorShown = shown;
                return dialog.FlashSrc;
            }
        }

        [Fact]
        public void UploadStoresTheFileAndMakesItsAddressTheSource()
        {
            byte[] data = new byte[5000];
            // The fixed seed gives the same 5000 bytes on every run.
            new Random(7).NextBytes(data);
            bool errorShown;

            string source = Upload("secret", "movie.swf", data, out errorShown);

            Assert.False(errorShown);
            Assert.Equal("http://" + FtpHost + "/flash/movie.swf", source);
            Assert.Equal(data, File.ReadAllBytes(Path.Combine(FtpRoot, "flash", "movie.swf")));
        }

        [Fact]
        public void AWrongPasswordSaysWhyAndLeavesTheSource()
        {
            bool errorShown;

            string source = Upload("wrong", "refused.swf", new byte[] { 1, 2, 3 }, out errorShown);

            Assert.True(errorShown);
            Assert.Equal("old.swf", source);
            // A refused login leaves no file behind on the server.
            Assert.False(File.Exists(Path.Combine(FtpRoot, "flash", "refused.swf")));
        }
    }
}
