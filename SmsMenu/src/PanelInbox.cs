using System;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common.Plugins;

namespace SMSMenu
{
    /// <summary>
    /// Hosts SmsInbox, as PanelSent hosts SmsSentItems.
    /// </summary>
    public class PanelInbox : PluginsUserControl
    {
        private readonly SmsInbox smsInbox1;

        public event EventHandler<ShowPinOnMapEventArgs> ShowPinOnMap
        {
            // Subscribing here adds the handler to smsInbox1.MapLinckClicked, so the inbox raises
            // it directly.
            add { smsInbox1.MapLinckClicked += value; }
            remove { smsInbox1.MapLinckClicked -= value; }
        }

        public PanelInbox(string id, string name, IPlugin pl) : base(id, name, pl)
        {
            smsInbox1 = new SmsInbox();
            smsInbox1.Dock = DockStyle.Fill;
            BackColor = SystemColors.ControlLight;
            Controls.Add(smsInbox1);
        }
    }
}
