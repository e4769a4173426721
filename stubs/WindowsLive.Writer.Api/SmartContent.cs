// Stand-in for the host's API (WindowsLive.Writer.Api): the base classes and interfaces the plug-in
// builds on, plus the host's own in-memory property bag and item that it hands to the plug-in.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsLive.Writer.Api
{
    public interface IProperties
    {
        string GetString(string name, string defaultValue);
        void SetString(string name, string value);
    }

    public interface ISmartContent
    {
        IProperties Properties { get; }
    }

    public interface ISmartContentEditorSite
    {
    }

    public interface IPublishingContext
    {
    }

    public abstract class SmartContentSource
    {
        public virtual void Initialize(IProperties pluginOptions)
        {
        }

        public abstract SmartContentEditor CreateEditor(ISmartContentEditorSite editorSite);

        public abstract DialogResult CreateContent(IWin32Window dialogOwner, ISmartContent newContent);

        public abstract string GeneratePublishHtml(ISmartContent content, IPublishingContext publishingContext);
    }

    public class SmartContentEditor : UserControl
    {
        private ISmartContent m_selectedContent;

        // The host listens to this to regenerate the edited item's HTML.
        public event EventHandler ContentEdited;

        public ISmartContent SelectedContent
        {
            get
            {
                return m_selectedContent;
            }
            set
            {
                m_selectedContent = value;
                OnSelectedContentChanged();
            }
        }

        protected virtual void OnSelectedContentChanged()
        {
        }

        protected void OnContentEdited()
        {
            if (ContentEdited != null)
                ContentEdited(this, EventArgs.Empty);
        }
    }

    // The host's property bag: a key never set reads as the given default.
    public class MemoryProperties : IProperties
    {
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public string GetString(string name, string defaultValue)
        {
            string value;
            return m_values.TryGetValue(name, out value) ? value : defaultValue;
        }

        public void SetString(string name, string value)
        {
            m_values[name] = value;
        }
    }

    // The host's item: one property bag per inserted piece of content.
    public class MemorySmartContent : ISmartContent
    {
        private MemoryProperties m_properties = new MemoryProperties();

        public IProperties Properties
        {
            get
            {
                return m_properties;
            }
        }
    }
}
