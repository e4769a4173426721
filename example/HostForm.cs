using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using EmbFlashPlugin;
using WindowsLive.Writer.Api;

namespace EmbFlashExample
{
    /// <summary>
    /// Does the blog editor's part: loads the plug-in once, inserts items through it, shows the side
    /// panel for the selected item and prints the post's HTML after every insert and edit.
    /// </summary>
    public class HostForm : Form, ISmartContentEditorSite, IPublishingContext
    {
        private SmartEmbFlashPlugin m_plugin = new SmartEmbFlashPlugin();
        private List<ISmartContent> m_items = new List<ISmartContent>();
        private Button m_insertButton = new Button();
        private ListBox m_itemList = new ListBox();
        private SmartContentEditor m_editor;
        private TextBox m_htmlBox = new TextBox();

        [STAThread]
        public static void Main()
        {
            Application.Run(new HostForm());
        }

        public HostForm()
        {
            // The options bag outlives every insert, as the editor's saved plug-in options do.
            m_plugin.Initialize(new MemoryProperties());
            Type pluginType = typeof(SmartEmbFlashPlugin);
            WriterPluginAttribute plugin = pluginType.GetCustomAttribute<WriterPluginAttribute>();

            m_insertButton.Text = pluginType.GetCustomAttribute<InsertableContentSourceAttribute>().MenuText;
            m_insertButton.Image = new Bitmap(pluginType, plugin.ImagePath);
            m_insertButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            m_insertButton.SetBounds(8, 8, 150, 28);
            m_insertButton.Click += new EventHandler(this.m_insertButton_Click);
            m_itemList.SetBounds(8, 44, 150, 404);
            m_itemList.SelectedIndexChanged += new EventHandler(this.m_itemList_SelectedIndexChanged);
            m_editor = m_plugin.CreateEditor(this);
            m_editor.Location = new Point(166, 8);
            // As in the editor, the side panel shows only once an item is selected.
            m_editor.Visible = false;
            m_editor.ContentEdited += new EventHandler(this.m_editor_ContentEdited);
            m_htmlBox.Multiline = true;
            m_htmlBox.ReadOnly = true;
            m_htmlBox.ScrollBars = ScrollBars.Vertical;
            m_htmlBox.SetBounds(402, 8, 380, 440);

            this.Controls.AddRange(new Control[] { m_insertButton, m_itemList, m_editor, m_htmlBox });
            this.ClientSize = new Size(790, 456);
            this.Text = plugin.Name + " - blog editor";
        }

        private void m_insertButton_Click(object sender, EventArgs e)
        {
            ISmartContent item = new MemorySmartContent();
            if (m_plugin.CreateContent(this, item) == DialogResult.OK)
            {
                m_items.Add(item);
                m_itemList.Items.Add("Embedded Flash " + m_items.Count);
                m_itemList.SelectedIndex = m_items.Count - 1;
                ShowPostHtml();
            }
        }

        private void m_itemList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_itemList.SelectedIndex >= 0)
            {
                m_editor.SelectedContent = m_items[m_itemList.SelectedIndex];
                m_editor.Visible = true;
            }
        }

        private void m_editor_ContentEdited(object sender, EventArgs e)
        {
            ShowPostHtml();
        }

        private void ShowPostHtml()
        {
            StringBuilder html = new StringBuilder();
            foreach (ISmartContent item in m_items)
                html.AppendLine(m_plugin.GeneratePublishHtml(item, this));
            m_htmlBox.Text = html.ToString();
            Console.Write(html.ToString());
        }
    }
}
