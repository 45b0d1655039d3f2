/*
 * Shows a question-mark picture that, when clicked, looks up a string in the project's Resources
 * by the name in ResourceStringName and shows it in a help popup at the mouse pointer.
 * ResourceNameEditor2 is the design-time drop-down editor for that property. It scans the
 * assembly's manifest resources for a name ending in ".Properties.Resources.resources", reads the
 * string entries of the first match, sorts their keys and returns the key the user picks. At run
 * time, the popup depends only on the chosen key still existing in Resources.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Reflection;
using log4net;
using System.Resources;
using GH1x00Configurator.Configuration.Properties;

namespace GH1x00Configurator.Configuration.ControlsEx
{
    /// <summary>
    /// Makes ResourceStringName the property the designer's property grid selects first.
    /// </summary>
    [DefaultProperty("ResourceStringName")]
    public class LocalizedHelpIcon : PictureBox
    {
        private static readonly ILog log
            = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Key into Resources; when it is null or empty, a click shows nothing.
        /// </summary>
        string resourceStringName;

        /// <summary>
        /// Class constructor
        /// </summary>
        public LocalizedHelpIcon() : base()
        {
            this.Image = Resources.question;

            // The control is sized to the icon exactly, so the clickable area matches the picture.
            this.Size = new System.Drawing.Size(this.Image.Width, this.Image.Height);

            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        /// <summary>
        /// Re-declared only to attach designer attributes; get and set pass straight through to the
        /// base Font.
        /// </summary>
        [Description("Help text font"),
        Browsable(true)
        ]
        public override Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            // The base call runs first, so MouseClick subscribers are notified before the popup
            // opens.
            base.OnMouseClick(e);

            if (!string.IsNullOrEmpty(resourceStringName))
            {

                // ResourceManager.GetString returns null for an unknown key, and the next check
                // turns that into no popup rather than an empty one.
                string resourceString = Resources.ResourceManager.GetString(resourceStringName);

                if (!string.IsNullOrEmpty(resourceString))
                {
                    // MousePosition is in screen coordinates, which is what ShowPopup expects for
                    // placing the popup.
                    Help.ShowPopup(this, resourceString, MousePosition);
                }
            }            
        }

        /// <summary>
        /// Attaches ResourceNameEditor2, so the property grid offers a list of existing resource
        /// keys instead of free text.
        /// </summary>
        [Editor(typeof(ResourceNameEditor2), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Specifies name of the resource string (edited in project Properties->Resources)"),
        Browsable(true)
        ]
        public string ResourceStringName
        {
            get
            {
                return resourceStringName;
            }
            set 
            {
                resourceStringName = value;
            }
        }
    }

    internal class ResourceNameEditor2 : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// List of the string resources found in the project's resource file.
        /// </summary>
        private List<string> resourceList = new List<string>();

        /// <summary>
        /// Matches a manifest resource name such as "Foo.Properties.Resources.resources" and
        /// captures the part before ".Properties" as VSProjectName.
        /// </summary>
        private static readonly Regex projectResFileRegex = new Regex(@"(?<VSProjectName>.+)\.Properties\.Resources\.resources", RegexOptions.Compiled);


        /// <summary>
        /// Implementation of the ITypeEditor.EditValue method 
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With no service provider, no list is shown and the incoming value is passed on
            // unchanged.
            if (provider != null)
            {

                var editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                ListBox listbox = new ListBox();
                listbox.BorderStyle = BorderStyle.None;

                // Choosing an item closes the drop-down at once, so a single click commits the
                // choice.
                listbox.SelectedIndexChanged += new EventHandler((obj,e) => editorService.CloseDropDown());

                var resourceList = BuildResourceList();
                string[] strings = resourceList.ToArray();
                listbox.Items.AddRange(strings);
                // FindIndex gives -1 when the current value is not in the list (for example null),
                // which leaves no row selected.
                listbox.SelectedIndex = resourceList.FindIndex(obj => obj.Equals(value));

                // DropDownControl blocks until the drop-down closes, so the selection can be read
                // right after it returns.
                editorService.DropDownControl(listbox);

                // If no row ended up selected, the original value is kept.
                if (listbox.SelectedIndex >= 0)
                    value = listbox.Items[listbox.SelectedIndex];
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Used editor is a drop down
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Builds a list of eleigible strings out of our assemlby manifest resources
        /// </summary>
        /// <returns></returns>
        private List<string> BuildResourceList()
        {
            // The list is a field reused across calls, so it is cleared before each rebuild.
            resourceList.Clear();
            Assembly asm = this.GetType().Assembly;
            string[] resNames = asm.GetManifestResourceNames();
            foreach (string resName in resNames)
            {
                Match resourceMatch = projectResFileRegex.Match(resName);
                if (resourceMatch.Success)
                {
                    ResourceReader resReader = new ResourceReader(asm.GetManifestResourceStream(resName));
                    IDictionaryEnumerator dict = resReader.GetEnumerator();

                    while (dict.MoveNext())
                    {
                        string key = dict.Key.ToString();

                        byte[] value;
                        string typeName;
                        // Only entries whose stored type name is "ResourceTypeCode.String" are
                        // listed, so images and other non-string resources are left out.
                        resReader.GetResourceData(key, out typeName, out value);
                        if (typeName == "ResourceTypeCode.String")
                        {
                            resourceList.Add(key);
                        }
                    }
                    resourceList.Sort();
                    // Sorting puts the keys in alphabetical order, and the break stops the scan
                    // after the first matching resource file.
                    break; 
                }                
            }
            // The field itself is returned, so the caller's list is the same object that the next
            // call clears and refills.
            return resourceList;
        }
    }
}
