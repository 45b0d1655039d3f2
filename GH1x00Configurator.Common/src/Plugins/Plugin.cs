/*
 * Plugin wraps an IPlugin together with its settings node from a shared XmlDocument. The
 * constructor reads the plugin's and each panel's enabled flags. The Save methods edit that node
 * and then rewrite the whole document, encrypted with RijndaelSimple, to Plugins.xml in the
 * application base directory. PluginsUserControl is the base class for plugin panels and saves
 * through iPlugin.CurrPlugin, so a panel needs the three-argument constructor, and its plugin
 * needs XDoc and a settings node before any save.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;


namespace GH1x00Configurator.Common.Plugins
{
    public class Plugin
    {
        //Formats
        private string passPhrase = "PASSPHRASE_PLACEHOLDER";        // can be any string
        /// <summary>
        /// These values are passed to RijndaelSimple.Encrypt in SaveXML, and the same values are
        /// needed to decrypt what it writes.
        /// </summary>
        private string saltValue = "SALT_PLACEHOLDER";        // can be any string
        private string hashAlgorithm = "SHA1";             // can be "MD5"
        private int passwordIterations = 2;                // can be any number
        private string initVector = "IV_PLACEHOLDER16"; // must be 16 bytes
        private int keySize = 256;                        // can be 192 or 128
        private IPlugin plugin;
        private XmlDocument xdoc;

        private bool enabled = false;
        public bool Enabled
        {
            get { return enabled; }
        }

        private Dictionary<string, Boolean> dicPanelEnabled = new Dictionary<string, bool>();
        private XmlNode settigs;

        public XmlDocument XDoc
        {
            get { return xdoc; }
            set { xdoc = value; }
        }

        public string Name
        {
            get { return plugin.Name; }
        }

        public string ID
        {
            get { return plugin.ID; }
        }
        
        public Dictionary<string, PluginsUserControl> MenuItems
        {
            get { return plugin.MenuItems; } 
        }


        public IPlugin CurrPlugin
        {
            get { return plugin; } 
        }

        public Plugin(IPlugin plugin, XmlNode settigs)
        {
            this.plugin = plugin;
            this.settigs = settigs;

            // Without a settings node the plugin stays disabled and panels keep their defaults; a
            // node lacking the "enabled" attribute throws here.
            if (settigs != null)
            {
                enabled = Convert.ToBoolean(settigs.Attributes["enabled"].Value);
                foreach (XmlNode item in settigs.ChildNodes)
                {
                    // A child without an ID, with an ID not in MenuItems, or with an unparsable
                    // flag is skipped silently by the empty catch.
                    try
                    {
                        IPluginPropertis panel = plugin.MenuItems[item.Attributes["ID"].Value];
                        panel.IsEnabled = Convert.ToBoolean(item.Attributes["enabled"].Value);
                        // Kept so the panel's ApplySettings can later restore checkbox states from
                        // this node.
                        panel.XmlSettings = item;
                    }
                    catch { }
                }
            }
        }


        public void SaveSettings(Dictionary<string, Boolean> tmpDic, string panelName)
        {
            // Every panel node whose ID matches gets each flag written to the "value" attribute of
            // a child named after the key, or to a new child if none exists. Keys must therefore
            // be valid XML element names for CreateElement. The file is rewritten even when no
            // panel matches.
            foreach (XmlNode item in settigs.ChildNodes)
            {
                //find panel which changed
                if (item.Attributes["ID"].Value == panelName)
                {
                    // check dictionaries
                    foreach (KeyValuePair<string, Boolean> pair in tmpDic)
                    {
                        bool exist = false;
                        foreach (XmlNode childNode in item.ChildNodes)
                        {
                            if (childNode.Name == pair.Key)
                            {
                                childNode.Attributes["value"].Value = Convert.ToString(pair.Value);
                                exist = true;
                            }
                        }

                        if (!exist) // if not exist create such node
                        {
                            XmlElement newNode = xdoc.CreateElement(pair.Key);
                            XmlAttribute newNodeAttr = xdoc.CreateAttribute("value");
                            newNodeAttr.Value = Convert.ToString(pair.Value);
                            newNode.SetAttributeNode(newNodeAttr);
                            item.AppendChild(newNode);
                        }


                    }
                }


            }
            SaveXML();

        }


        /// <summary>
        /// Save enabled/disabled plugins settings.
        /// </summary>
        /// <param name="panelID"></param>
        /// <param name="val"></param>
        public void SavePanelSettings(string panelID, bool val)
        {
            foreach (XmlNode item in settigs.ChildNodes)
            {
                //find panel which changed
                if (item.Attributes["ID"].Value == panelID)
                {
                    // bool.ToString gives "True" or "False", which Convert.ToBoolean in the
                    // constructor reads back.
                    item.Attributes["enabled"].Value = val.ToString();
                }
            }
            SaveXML();

        }

        public void SavePluginSettings(string pluginID, bool val)
        {
            if(settigs.Attributes["ID"].Value.Equals(pluginID))
                settigs.Attributes["enabled"].Value = val.ToString();
            SaveXML();
        }


        private void SaveXML()
        {
            // Encrypts the InnerXml of the whole shared document, not just this plugin's node, and
            // overwrites the file each time.
            string text = xdoc.InnerXml;
            string result = RijndaelSimple.Encrypt(text, passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plugins.xml"), result);
        }
    }

    /// <summary>
    /// Base panel for plugins: subclasses override InitializeParameters, SetEnableControls and
    /// GetMessage, collect pending flags in TmpSettingsDictionary and list the checkboxes to show
    /// or hide in HiddenControls.
    /// </summary>
    public class PluginsUserControl : UserControl, IPluginPropertis
    {
        private readonly string _id;
        private readonly string _name;
        protected readonly IPlugin iPlugin;
        public int CurrProfile = 1;
        private readonly Dictionary<string, Boolean> _settingsDictionary = new Dictionary<string, Boolean>();
        protected readonly Dictionary<string, Boolean> TmpSettingsDictionary = new Dictionary<string, Boolean>();
        protected readonly List<CheckBox> HiddenControls = new List<CheckBox>();

        public string NamePanel
        {
            get { return _name; }
        }

        public string Id
        {
            get { return _id; }
        }

        private XmlNode _xmlSettings;

        private bool av;
        public virtual void SetEnableControls()
        {   
        }
        
        /// <summary>
        /// Only this constructor runs InitializeComponent. It leaves id, name and iPlugin unset,
        /// but SavePanelSettings and ApplyTmpSettings need iPlugin.
        /// </summary>
        public PluginsUserControl()
        {
            InitializeComponent();
        }


        public PluginsUserControl(string id, string name, IPlugin plugin)
        {
            _id = id;
            _name = name;
            iPlugin = plugin;
        }

        public virtual void InitializeParameters() { }
        
        /// <summary>
        /// Returns an empty collection unless a subclass overrides it.
        /// </summary>
        public virtual Common.Messages.ConfigMessages GetMessage()
        {
            Common.Messages.ConfigMessages messages = new Common.Messages.ConfigMessages();
            return messages;
        }

        //local settings change
        protected void AddLocalChanges(string key, bool val)
        {
            _settingsDictionary[key] = val;
        }

        public void SetVisibleControls(bool val)
        {
            foreach (Control item in  HiddenControls)
            {
                item.Visible = val;
            }
             
        }

        public void SavePanelSettings(string panelID, bool val)
        {
            Plugin plugin = iPlugin.CurrPlugin;
            plugin.SavePanelSettings(panelID, val);
        }

        public void ApplyTmpSettings()
        {
            Plugin plugin = iPlugin.CurrPlugin;
            
            // Skips the file write when nothing is pending; the pending flags are not cleared
            // afterwards.
            if (TmpSettingsDictionary.Count != 0)
            {
                plugin.SaveSettings(TmpSettingsDictionary, Id);
            }
        }

        public void ApplySettings()
        {
            try
            {
                // Each child element names a CheckBox among this control's direct children, and
                // its first attribute holds the flag. A missing control or bad value throws, and
                // the empty catch then skips the remaining entries, as it does when no settings
                // node was set.
                foreach (XmlNode item in _xmlSettings.ChildNodes)
                {
                    ((CheckBox)this.Controls[item.Name]).Checked = Convert.ToBoolean(item.Attributes[0].Value);
                }
            }
            catch { }
             
        }

        /// <summary>
        /// Set by the Plugin constructor from the panel's "enabled" attribute.
        /// </summary>
        public bool IsEnabled
        {
            get { return av; } 
            set {av = value;}
        }
        
        public XmlNode XmlSettings
        {
            get { return _xmlSettings; } 
            set {_xmlSettings = value;}
        }


        private void InitializeComponent()
        {
            this.Name = "PluginsUserControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
