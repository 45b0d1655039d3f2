/*
 * Hosts the main configuration pages in one navigable panel and passes each panel operation on to
 * them. The pages come from the static SupportedControls table, whose values are shared singleton
 * instances, so every panel of this type drives the same page objects. BuildMenuAndControls binds
 * the pages to the navigation list, builds each one and gathers their config controls.
 * InitializeGroups then feeds each page its message or messages from a received configuration, and
 * GetConfigurationFromGroups collects them back into one ConfigMessages. Each page is handled
 * either as a single IConfigControl or as an IConfigContainer holding several.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration.Panels
{
    public class MainControlsPanelUserControl : ControlsPanelUserControl, IConfigControlsPanel
    {
        /// <summary>
        /// SupportedControls contains all controls which comprise the MainControlsPanel control's tabs.
        /// </summary>
        public static readonly KeyValuePair<string, Control>[] SupportedControls =
        {
            new KeyValuePair<string, Control>(Properties.Resources.MainGeneral, MainConfigUserControl.Instance),
            new KeyValuePair<string, Control>(Properties.Resources.MainSound, MainSndConfigUserControl.Instance),
            new KeyValuePair<string, Control>(Properties.Resources.MainSMSMessages, MainRqstConfigContainerUserControl.Instance),
        };

        #region Implementation of IConfigControl
        /// <summary>
        /// Clears changes, which have bee made in all supported sub controls.
        /// </summary>
        public override void ClearChanges()
        {
            // The base panel's changes are cleared before each page's.
            base.ClearChanges();

            foreach (KeyValuePair<string, Control> supportedControl in SupportedControls)
            {
                IConfigControl configControl = supportedControl.Value as IConfigControl;
                if (configControl != null)
                {
                    configControl.ClearChanges();
                    continue;
                }

                IConfigContainer configContainer = supportedControl.Value as IConfigContainer;
                if (configContainer != null)
                {
                    configContainer.ClearChanges();
                }
            }
        }
        #endregion

        #region Implementation of IConfigControlsPanel

        /// <summary>
        /// Builds controls, which will be displayed in each tab. Fills NavListBox componet with loaded sub controls.
        /// </summary>
        /// <param name="version">Device's full version.</param>
        public override void BuildMenuAndControls(string version)
        {
            base.BuildMenuAndControls(version);

            // Emptied so that building again for another device version does not leave controls
            // from the previous build in the list.
            _configControls.Clear();

            List<KeyValuePair<string, Control>> visibleControls = GetVisibleControls(version);

            // "Key" and "Value" are the KeyValuePair property names, so the list shows each page's
            // resource title and the selected value is the page control itself.
            navListBox.DisplayMember = "Key";
            navListBox.ValueMember = "Value";
            navListBox.DataSource = visibleControls;

            foreach (var visibleControl in visibleControls)
            {
                IConfigControl configControl = visibleControl.Value as IConfigControl;
                if (configControl != null)
                {
                    configControl.BuildControls();

                    _configControls.Add(configControl);
                    continue;
                }

                IConfigContainer configContainer = visibleControl.Value as IConfigContainer;
                if (configContainer != null)
                {
                    configContainer.BuildControls();
                    // The shared container instance keeps its handler list between builds, so the
                    // handler from an earlier build is removed before subscribing again, and one
                    // change is then reported once.
                    configContainer.ConfigControlChanged -= configContainer_ConfigControlChanged;
                    configContainer.ConfigControlChanged += configContainer_ConfigControlChanged;

                    // The list receives the container's inner controls rather than the container
                    // itself.
                    _configControls.AddRange(configContainer.ConfigControls);
                }
            }

            // The supported table has three entries, so the list is never empty here and index 0
            // selects the first entry, MainConfigUserControl.
            navListBox.SelectedIndex = 0;
        }

        void configContainer_ConfigControlChanged(object sender, ConfigControlChangedEventArgs e)
        {
            // Re-raises a change from any control inside a container as this panel's own change,
            // passing the changed control through.
            OnConfigControlChanged(e.ConfigControl);
        }

        /// <summary>
        /// Initializes groups with supplied configuration. This step occurs after device's configuration have been received.
        /// </summary>
        /// <param name="configuration"></param>
        public override void InitializeGroups(ConfigMessages configuration)
        {
            base.InitializeGroups(configuration);
            // A null configuration leaves every page untouched once the base step has run.
            if(configuration == null)
                return;

            foreach (KeyValuePair<string, Control> supportedControl in SupportedControls)
            {
                Control uc = supportedControl.Value;
                // Pages are matched by concrete type. The Main and MainSnd pages each take the
                // first message of their type, while the SMS container takes every MainRqst
                // message.
                if (uc is MainConfigUserControl)
                {
                    ConfigMessage message = configuration.FindFirstByType(ConfigMessageType.Main);
                    ((IConfigControl)uc).Initialize(message);

                    continue;
                }

                if (uc is MainSndConfigUserControl)
                {
                    ConfigMessage message = configuration.FindFirstByType(ConfigMessageType.MainSnd);
                    ((IConfigControl)uc).Initialize(message);

                    continue;
                }

                if (uc is MainRqstConfigContainerUserControl)
                {
                    ConfigMessages messages = configuration.FindByType(ConfigMessageType.MainRqst);
                    ((IConfigContainer)uc).Initialize(messages);
                }
            }
        }

        /// <summary>
        /// Retrieves configuration from all sub controls and returns it.
        /// </summary>
        /// <returns>Configuration collected from all sub controls.</returns>
        public override ConfigMessages GetConfigurationFromGroups()
        {
            ConfigMessages result = new ConfigMessages();

            foreach (KeyValuePair<string, Control> supportedControl in SupportedControls)
            {
                Control uc = supportedControl.Value;
                // Called on each page before that page's message is read.
                TypedNumbers.Take(uc);

                IConfigControl configControl = uc as IConfigControl;
                if (configControl != null)
                {
                    // Messages are appended in SupportedControls order, and a container adds its
                    // whole message collection in one call.
                    result.Add(configControl.GetMessage());
                    continue;
                }

                IConfigContainer configContainer = uc as IConfigContainer;
                if (configContainer != null)
                {
                    result.Add(configContainer.GetMessages());
                }
            }

            return result;
        }
        #endregion

        private static List<KeyValuePair<string, Control>> GetVisibleControls(string version)
        {
            // Returns a new list holding every supported entry in declared order, so binding or
            // changing it never touches the static array.
            var result = new List<KeyValuePair<string, Control>>(SupportedControls);

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Unsubscribing from the shared container instances stops them keeping a reference to
            // this panel. It also stops a disposed panel from receiving change events.
            if (disposing)
            {
                foreach (KeyValuePair<string, Control> supportedControl in SupportedControls)
                {
                    IConfigContainer configContainer = supportedControl.Value as IConfigContainer;
                    if (configContainer != null)
                        configContainer.ConfigControlChanged -= configContainer_ConfigControlChanged;
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Only creates the components container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        public MainControlsPanelUserControl()
        {
            InitializeComponent();

            copyActiveLinkLabel.Visible = false;
            makeActiveLinkLabel.Visible = false;
            // The panel scrolls the pages whole (one scroll bar): its page area holds the largest
            // main page, General (380 x 485), above the SMS box.
            AutoScrollMinSize = new System.Drawing.Size(551, 631);
        }
    }
}
