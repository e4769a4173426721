/*
 * Registers the embedded Flash plugin with the host and handles three stages: inserting an item
 * through a dialog, editing it in a side panel, and producing its published HTML. Initialize wraps
 * the plugin options as default settings. CreateContent uses those defaults to prefill the insert
 * dialog, and each editor updates them as the user edits. CreateContent copies the dialog's values
 * into the new item only on OK. GeneratePublishHtml later reads those stored properties back into
 * an EMBED tag.
 */
using System;
using System.Windows.Forms;

using WindowsLive.Writer.Api;

namespace EmbFlashPlugin
{
    [WriterPlugin("8C92A505-C66E-4dd0-A7AF-2692874158CA", "Embedded Flash", ImagePath = "Images.InsertEmbFlash.bmp", PublisherUrl = "http://www.publisher.example", Description = "Insert Flash in your blog posts.")]
    [InsertableContentSource("Embedded Flash")]
    public class SmartEmbFlashPlugin : SmartContentSource
    {
        //properties bag to hold default settings
        private EmbFlashSettings m_defaultSettings;

        //default constructor
        public SmartEmbFlashPlugin():base()
        {
           
        }

        //initialize the plugin
        public override void Initialize(IProperties pluginOptions)
        {
            base.Initialize(pluginOptions);
            // Must run before CreateEditor or CreateContent, because both use m_defaultSettings.
            m_defaultSettings = new EmbFlashSettings(pluginOptions);
        }

        //create the embedded flash content editor
        public override SmartContentEditor CreateEditor(ISmartContentEditorSite contentEditorSite)
        {
            // Every editor receives the same defaults object, so an edit in any editor changes the
            // prefill for later inserts.
            return new SmartEmbFlashContentEditor(contentEditorSite, m_defaultSettings);
        }

        //create embedded flash dialog box
        public override DialogResult CreateContent(IWin32Window dialogOwner, ISmartContent newContent)
        {
            // Writes through this wrapper go straight into the new item's property bag, which is
            // why nothing is assigned unless the dialog returns OK.
            EmbFlashSettings contentEmbFlashSettings = new EmbFlashSettings(newContent.Properties);
            using (EmbFlashInsertForm dialog = new EmbFlashInsertForm())
            {
                dialog.FlashSrc = m_defaultSettings.Src;
                dialog.FlashQuality = m_defaultSettings.Quality;
                dialog.FlashBgColor = m_defaultSettings.BgColor;
                dialog.FlashWidth = m_defaultSettings.Width;
                dialog.FlashHeight = m_defaultSettings.Height;
                dialog.FlashName = m_defaultSettings.Name;
                dialog.FlashAlign = m_defaultSettings.Align;

                dialog.FTPLogin = m_defaultSettings.FTPLogin;
                dialog.FTPPwd = m_defaultSettings.FTPPwd;
                dialog.FTPDir = m_defaultSettings.FTPDir;
                dialog.FTPHost = m_defaultSettings.FTPHost;

                // Any result other than OK leaves the item and the defaults untouched and is
                // returned to the host unchanged.
                DialogResult result = dialog.ShowDialog();

                if (result == DialogResult.OK)
                {
                    contentEmbFlashSettings.Src = dialog.FlashSrc;
                    contentEmbFlashSettings.Quality = dialog.FlashQuality;
                    contentEmbFlashSettings.BgColor = dialog.FlashBgColor;
                    contentEmbFlashSettings.Width = dialog.FlashWidth;
                    contentEmbFlashSettings.Height = dialog.FlashHeight;
                    contentEmbFlashSettings.Name = dialog.FlashName;
                    contentEmbFlashSettings.Align = dialog.FlashAlign;

                    contentEmbFlashSettings.FTPLogin = dialog.FTPLogin;
                    contentEmbFlashSettings.FTPPwd = dialog.FTPPwd;
                    contentEmbFlashSettings.FTPDir = dialog.FTPDir;
                    contentEmbFlashSettings.FTPHost = dialog.FTPHost;

                    // Only the FTP values become defaults here. The display settings become
                    // defaults through the editor.
                    m_defaultSettings.FTPLogin = contentEmbFlashSettings.FTPLogin;
                    m_defaultSettings.FTPPwd = contentEmbFlashSettings.FTPPwd;
                    m_defaultSettings.FTPDir = contentEmbFlashSettings.FTPDir;
                    m_defaultSettings.FTPHost = contentEmbFlashSettings.FTPHost;
                }
                return result;
            }
        }

        //generate html for flash post
        public override string GeneratePublishHtml(ISmartContent content, IPublishingContext publishingContext)
        {
            EmbFlashSettings contentEmbFlashSettings = new EmbFlashSettings(content.Properties);
            
            // Placeholders {0} to {6} take, in order, Src, Quality, BgColor, Width, Height, Name
            // and Align. Quality, bgcolor and align are written without quotes. With only the
            // source set to a.swf, the tag reads src="a.swf" quality=High bgcolor=#FFFF00
            // width="100%" height="100%" name="My Flash Object" align=Middle.
            string publishSource = "<p><EMBED src=\"{0}\" quality={1} bgcolor={2} width=\"{3}\" height=\"{4}\" name=\"{5}\" align={6} type=\"application/x-shockwave-flash\" pluginspace=\"http://www.macromedia.com/go/getflashplayer\"/></p>";
            return String.Format(publishSource,
                                 contentEmbFlashSettings.Src,
                                 contentEmbFlashSettings.Quality,
                                 contentEmbFlashSettings.BgColor,
                                 contentEmbFlashSettings.Width,
                                 contentEmbFlashSettings.Height,
                                 contentEmbFlashSettings.Name,
                                 contentEmbFlashSettings.Align);
        }

    }
}
