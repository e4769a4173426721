/*
 * Provides the side panel for editing an embedded Flash item that has already been inserted. On
 * each selection change it wraps the item's properties in EmbFlashSettings and copies every value
 * into an EmbFlashControl. Each later edit in that control is written to the item and to the
 * shared default settings, then reported to the host through OnContentEdited. A flag set during
 * filling makes the control's own change events pass without being stored.
 */
using System.ComponentModel;
using System.Drawing;

using WindowsLive.Writer.Api;

namespace EmbFlashPlugin
{
    public class SmartEmbFlashContentEditor : SmartContentEditor
    {
        private System.ComponentModel.Container components = null;
        private ISmartContentEditorSite m_contentEditorSite;
        private EmbFlashControl embFlashControl1;

        /// <summary>
        /// Wraps the selected item's properties. It is replaced on each selection change and is
        /// null until the first one.
        /// </summary>
        private EmbFlashSettings m_settings;
        /// <summary>
        /// The plugin also holds this object and uses it to prefill the insert dialog. Edits made
        /// here update it, so later inserts start from the last edited values.
        /// </summary>
        private EmbFlashSettings m_defaultSettings;
        /// <summary>
        /// True while the control is filled from a newly selected item.
        /// </summary>
        private bool m_filling;

        public SmartEmbFlashContentEditor(ISmartContentEditorSite contentEditorSite,
                                          EmbFlashSettings defaultSettings)
        {
            InitializeComponent();
            m_contentEditorSite = contentEditorSite;
            m_defaultSettings = defaultSettings;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The initial Flash* values are assigned before EmbSettingsChanged is subscribed, so they
        /// never reach the handler while m_settings is still null.
        /// </summary>
        private void InitializeComponent()
        {
            this.embFlashControl1 = new EmbFlashPlugin.EmbFlashControl();
            this.SuspendLayout();
            // 
            // embFlashControl1
            // 
            this.embFlashControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.embFlashControl1.FlashBgColor = "#FFFFFF";
            this.embFlashControl1.FlashHeight = "100%";
            this.embFlashControl1.FlashName = "My Flash object";
            this.embFlashControl1.FlashSrc = "";
            this.embFlashControl1.FlashWidth = "100%";
            this.embFlashControl1.Location = new System.Drawing.Point(8, 16);
            this.embFlashControl1.Name = "embFlashControl1";
            this.embFlashControl1.Size = new System.Drawing.Size(206, 416);
            this.embFlashControl1.TabIndex = 0;
            this.embFlashControl1.EmbSettingsChanged += new EmbFlashPlugin.EmbFlashControl.EmbEventHandler(this.embFlashControl1_SettingsChanged);
            // 
            // SmartEmbFlashContentEditor
            // 
            this.Controls.Add(this.embFlashControl1);
            this.Name = "SmartEmbFlashContentEditor";
            this.Size = new System.Drawing.Size(228, 450);
            this.ResumeLayout(false);
        }

        protected override void OnSelectedContentChanged()
        {
            base.OnSelectedContentChanged();
            // Each setter below changes a control's text or selection, which can raise
            // EmbSettingsChanged. Filling is no edit, so m_filling makes the handler ignore it.
            m_settings = new EmbFlashSettings(SelectedContent.Properties);

            // update the tab with the settings
            m_filling = true;
            embFlashControl1.FlashSrc = m_settings.Src;
            // Quality and Align are applied through SelectedItem, which matches stored strings
            // against the drop-down items, such as "High" or "Middle".
            embFlashControl1.FlashQuality = m_settings.Quality;
            embFlashControl1.FlashBgColor = m_settings.BgColor;
            embFlashControl1.FlashWidth = m_settings.Width;
            embFlashControl1.FlashHeight = m_settings.Height;
            embFlashControl1.FlashName = m_settings.Name;
            embFlashControl1.FlashAlign = m_settings.Align;
            m_filling = false;
        }

        // this function is called when flash settings are changed
        private void embFlashControl1_SettingsChanged(object sender, EmbFlashControlEvent ev)
        {
            if (m_filling)
                return;
            // The event names only the field that changed. Each case therefore reads the current
            // value back from the control, stores it on the item, and copies it to the defaults.
            switch (ev.EmbType)
            {
                case EmbFlashControlEvent.EventType.E_SRC:
                    m_settings.Src = embFlashControl1.FlashSrc;
                    m_defaultSettings.Src = m_settings.Src;
                    break;
                case EmbFlashControlEvent.EventType.E_QUALITY:
                    m_settings.Quality = embFlashControl1.FlashQuality;
                    m_defaultSettings.Quality = m_settings.Quality;
                    break;
                case EmbFlashControlEvent.EventType.E_BGCOLOR:
                    m_settings.BgColor = embFlashControl1.FlashBgColor;
                    m_defaultSettings.BgColor = m_settings.BgColor;
                    break;
                case EmbFlashControlEvent.EventType.E_WIDTH:
                    m_settings.Width = embFlashControl1.FlashWidth;
                    m_defaultSettings.Width = m_settings.Width;
                    break;
                case EmbFlashControlEvent.EventType.E_HEIGHT:
                    m_settings.Height = embFlashControl1.FlashHeight;
                    m_defaultSettings.Height = m_settings.Height;
                    break;
                case EmbFlashControlEvent.EventType.E_NAME:
                    m_settings.Name = embFlashControl1.FlashName;
                    m_defaultSettings.Name = m_settings.Name;
                    break;
                case EmbFlashControlEvent.EventType.E_ALIGN:
                    m_settings.Align = embFlashControl1.FlashAlign;
                    m_defaultSettings.Align = m_settings.Align;
                    break;
                // E_NONE lands here. Nothing is stored, but OnContentEdited still runs.
                default:
                    break;
            }
            // Reports the edit only after the item's properties have been updated.
            OnContentEdited();
        }
    }
}
