/*
 * Wraps an IProperties bag with typed string properties: the display settings of one embedded
 * Flash object, plus an FTP login, password, directory and host. Each getter passes its key and a
 * fixed fallback to GetString, which supplies the fallback when the key has no stored value. Each
 * setter writes straight back to the bag. No values are cached, so every read goes to the bag. The
 * same class wraps both a content item's properties and the plugin's options, so both use one set
 * of key names.
 */
using System;
using System.Text;

using WindowsLive.Writer.Api;

namespace EmbFlashPlugin
{
    public class EmbFlashSettings
    {
        /// <summary>
        /// The only state this class holds; every property reads and writes through it.
        /// </summary>
        private IProperties m_properties;
        /// <summary>
        /// Key names under which each value is stored. Renaming one leaves values saved under the
        /// old name unread, and the getter then returns its fallback.
        /// </summary>
        private const string SRC = "Src";
        private const string QUALITY = "Quality";
        private const string BGCOLOR = "BgColor"; 
        private const string WIDTH = "Width";
        private const string HEIGHT = "Height";
        private const string NAME = "Name";
        private const string ALIGN = "Align";
        private const string FTP_LOGIN = "FTPLogin";
        private const string FTP_PWD = "FTPPwd";
        private const string FTP_DIR = "FTPDir";
        private const string FTP_HOST = "FTPHost";

        public EmbFlashSettings(IProperties properties)
        {
            m_properties = properties;
        }

        /********************************/
        /*    Properties                */
        /********************************/
        public string Src
        {
            get
            {
                // Returns an empty string when no source has been stored.
                return m_properties.GetString(SRC, "");
            }
            set
            {
                m_properties.SetString(SRC, value);
            }
        }

        public string Quality
        {
            get
            {
                // The fallback "High", like Align's "Middle", is one of the items in the editor
                // panel's drop-down lists.
                return m_properties.GetString(QUALITY, "High");
            }
            set
            {
                m_properties.SetString(QUALITY, value);
            }
        }

        public string BgColor
        {
            get
            {
                return m_properties.GetString(BGCOLOR, "#FFFF00");
            }
            set
            {
                m_properties.SetString(BGCOLOR, value);
            }
        }

        public string Width
        {
            get
            {
                // Width and height fall back to "100%", which contains only characters the panel's
                // key filter accepts.
                return m_properties.GetString(WIDTH, "100%");
            }
            set
            {
                m_properties.SetString(WIDTH, value);
            }
        }

        public string Height
        {
            get
            {
                return m_properties.GetString(HEIGHT, "100%");
            }
            set
            {
                m_properties.SetString(HEIGHT, value);
            }
        }

        public string Name
        {
            get
            {
                return m_properties.GetString(NAME, "My Flash Object");
            }
            set
            {
                m_properties.SetString(NAME, value);
            }
        }

        public string Align
        {
            get
            {
                return m_properties.GetString(ALIGN, "Middle");
            }
            set
            {
                m_properties.SetString(ALIGN, value);
            }
        }

        public string FTPLogin
        {
            get
            {
                // FTP values fall back to an anonymous login and password, the root directory and
                // the local loopback address.
                return m_properties.GetString(FTP_LOGIN, "anonymous");
            }
            set
            {
                m_properties.SetString(FTP_LOGIN, value);
            }
        }

        public string FTPPwd
        {
            get
            {
                return m_properties.GetString(FTP_PWD, "anonymous");
            }
            set
            {
                m_properties.SetString(FTP_PWD, value);
            }
        }

        public string FTPDir
        {
            get
            {
                return m_properties.GetString(FTP_DIR, "/");
            }
            set
            {
                m_properties.SetString(FTP_DIR, value);
            }
        }

        public string FTPHost
        {
            get
            {
                return m_properties.GetString(FTP_HOST, "127.0.0.1");
            }
            set
            {
                m_properties.SetString(FTP_HOST, value);
            }
        }
    }
}
