/*
 * Builds a plugin panel that shows the list of sent SMS items inside a group box, under a tool
 * strip with a hidden grip. The constructor creates the controls and only then subscribes to the
 * list's map-link clicks. Those clicks are re-raised through ShowPinOnMap, so code holding the
 * panel never needs a reference to the inner list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using Jalterex.Mapping;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GSM;
using Jalterex.Logging;

namespace SMSMenu
{
    public class PanelSent : PluginsUserControl
    {
        private IContainer components;
        private GroupBox groupBox1;
        private ToolStrip toolStripMenu;
        private Ascend.Windows.Forms.GradientLine gradientLine1;
        private SmsSentItems smsSentItems1;

        /// <summary>
        /// Subscribers attach to the private event, so clicks forwarded from the list reach them.
        /// </summary>
        public event EventHandler<ShowPinOnMapEventArgs> ShowPinOnMap
        {
            add { _showPinOnMap += value; }
            remove { _showPinOnMap -= value; }
        }

        private event EventHandler<ShowPinOnMapEventArgs> _showPinOnMap;

        private void smsCommands1_ShowPinOnMap(object sender, ShowPinOnMapEventArgs e)
        {
            // Copying to a local keeps a handler removed on another thread between the null check
            // and the call from causing a NullReferenceException.
            EventHandler<ShowPinOnMapEventArgs> handler = _showPinOnMap;
            if (handler != null)
            {
                // The original sender, the list control, is passed on rather than this panel.
                handler(sender, e);
            }
        }

        public PanelSent(string id, string name, IPlugin pl) : base(id, name, pl)
        {
            InitializeComponent();
            // Subscribe only after InitializeComponent, because smsSentItems1 is created there and
            // is null before it.
            smsSentItems1.MapLinckClicked += smsCommands1_ShowPinOnMap;
        }

        /// <summary>
        /// The container is disposed only on the explicit Dispose path, not from a finalizer; the
        /// base call then releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Left empty, so the panel sets nothing up beyond what the constructor does.
        /// </summary>
        public override void InitializeParameters()
        {
        }

        /// <summary>
        /// Layout is suspended while the children are added and sized from resources, then resumed
        /// once so positions are computed a single time.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PanelSent));
            groupBox1 = new GroupBox();
            smsSentItems1 = new SmsSentItems();
            toolStripMenu = new ToolStrip();
            gradientLine1 = new Ascend.Windows.Forms.GradientLine();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(smsSentItems1);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // smsSentItems1
            // 
            resources.ApplyResources(smsSentItems1, "smsSentItems1");
            smsSentItems1.Name = "smsSentItems1";
            // 
            // toolStripMenu
            // 
            toolStripMenu.GripStyle = ToolStripGripStyle.Hidden;
            resources.ApplyResources(toolStripMenu, "toolStripMenu");
            toolStripMenu.Name = "toolStripMenu";
            toolStripMenu.RenderMode = ToolStripRenderMode.Professional;
            // 
            // gradientLine1
            // 
            resources.ApplyResources(gradientLine1, "gradientLine1");
            gradientLine1.Name = "gradientLine1";
            // 
            // PanelSent
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlLight;
            Controls.Add(groupBox1);
            Controls.Add(toolStripMenu);
            Name = "PanelSent";
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
