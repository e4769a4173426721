/*
 * A small WinForms window plays the blog editor for the plug-in. The constructor initializes the
 * plug-in once with one options bag, builds the title and the Insert button from the plug-in's
 * registration attributes, and creates a single side-panel editor that every item shares. m_items
 * and the list box are both only appended to, so list index i is always item m_items[i]. Each kept
 * insert and each ContentEdited event rebuilds the whole post from every item's published HTML, in
 * insertion order.
 */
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
        private System.Windows.Forms.Button buttonInsert;
        private System.Windows.Forms.ListBox listBoxItems;
        private System.Windows.Forms.TextBox textBoxHtml;

        private SmartEmbFlashPlugin m_plugin = new SmartEmbFlashPlugin();
        /// <summary>
        /// Parallel to listBoxItems.Items, so a list index doubles as an index into this list.
        /// </summary>
        private List<ISmartContent> m_items = new List<ISmartContent>();
        /// <summary>
        /// One editor serves all items; selecting a list entry only swaps its SelectedContent.
        /// </summary>
        private SmartContentEditor m_editor;

        [STAThread]
        public static void Main()
        {
            Application.Run(new HostForm());
        }

        public HostForm()
        {
            InitializeComponent();
            // The options bag outlives every insert, as the editor's saved plug-in options do.
            m_plugin.Initialize(new MemoryProperties());
            Type pluginType = typeof(SmartEmbFlashPlugin);
            // GetCustomAttribute returns null when the attribute is absent, so the next line would
            // throw NullReferenceException.
            WriterPluginAttribute plugin = pluginType.GetCustomAttribute<WriterPluginAttribute>();
            this.Text = plugin.Name + " - blog editor";
            this.buttonInsert.Text = pluginType.GetCustomAttribute<InsertableContentSourceAttribute>().MenuText;
            // Bitmap(Type, string) loads an embedded resource named relative to the plug-in type's
            // namespace, in the plug-in's assembly.
            this.buttonInsert.Image = new Bitmap(pluginType, plugin.ImagePath);

            m_editor = m_plugin.CreateEditor(this);
            m_editor.Location = new Point(166, 8);
            // As in the editor, the side panel shows only once an item is selected.
            m_editor.Visible = false;
            m_editor.ContentEdited += new EventHandler(this.m_editor_ContentEdited);
            this.Controls.Add(m_editor);
        }

        private void InitializeComponent()
        {
            this.buttonInsert = new System.Windows.Forms.Button();
            this.listBoxItems = new System.Windows.Forms.ListBox();
            this.textBoxHtml = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonInsert
            // 
            this.buttonInsert.Location = new System.Drawing.Point(8, 8);
            this.buttonInsert.Name = "buttonInsert";
            this.buttonInsert.Size = new System.Drawing.Size(150, 28);
            this.buttonInsert.TabIndex = 0;
            this.buttonInsert.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // listBoxItems
            // 
            this.listBoxItems.Location = new System.Drawing.Point(8, 44);
            this.listBoxItems.Name = "listBoxItems";
            this.listBoxItems.Size = new System.Drawing.Size(150, 404);
            this.listBoxItems.TabIndex = 1;
            this.listBoxItems.SelectedIndexChanged += new System.EventHandler(this.listBoxItems_SelectedIndexChanged);
            // 
            // textBoxHtml
            // 
            this.textBoxHtml.Location = new System.Drawing.Point(402, 8);
            this.textBoxHtml.Multiline = true;
            this.textBoxHtml.Name = "textBoxHtml";
            this.textBoxHtml.ReadOnly = true;
            this.textBoxHtml.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxHtml.Size = new System.Drawing.Size(380, 440);
            this.textBoxHtml.TabIndex = 2;
            // 
            // HostForm
            // 
            this.ClientSize = new System.Drawing.Size(790, 456);
            this.Controls.Add(this.textBoxHtml);
            this.Controls.Add(this.listBoxItems);
            this.Controls.Add(this.buttonInsert);
            this.Name = "HostForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonInsert_Click(object sender, EventArgs e)
        {
            ISmartContent item = new MemorySmartContent();
            // On Cancel the new item is dropped and never listed.
            if (m_plugin.CreateContent(this, item) == DialogResult.OK)
            {
                m_items.Add(item);
                // Count is read after the Add, so the third insert is labelled "Embedded Flash 3".
                listBoxItems.Items.Add("Embedded Flash " + m_items.Count);
                // The new index always differs from the old one, so SelectedIndexChanged fires and
                // the panel opens on the new item right away.
                listBoxItems.SelectedIndex = m_items.Count - 1;
                ShowPostHtml();
            }
        }

        private void listBoxItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the editor then keeps whatever item it
            // last had.
            if (listBoxItems.SelectedIndex >= 0)
            {
                m_editor.SelectedContent = m_items[listBoxItems.SelectedIndex];
                m_editor.Visible = true;
            }
        }

        private void m_editor_ContentEdited(object sender, EventArgs e)
        {
            // Every item is republished, not just the edited one.
            ShowPostHtml();
        }

        private void ShowPostHtml()
        {
            // With no items the text is empty; otherwise each item's HTML ends with a line break.
            StringBuilder html = new StringBuilder();
            foreach (ISmartContent item in m_items)
                html.AppendLine(m_plugin.GeneratePublishHtml(item, this));
            textBoxHtml.Text = html.ToString();
            Console.Write(html.ToString());
        }
    }
}
