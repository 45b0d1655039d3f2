using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.Properties;

namespace GH1x00Configurator.GUI
{
    /// <summary>
    /// Start-up splash: the program caption and version, shown until the main
    /// window is activated.
    /// </summary>
    public class NewSplash : Form
    {
        public NewSplash()
        {
            Label captionLabel = new Label
            {
                Text = Resources.TrackAssistantCaption,
                Font = new Font(Font.FontFamily, 16f, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill
            };
            Label versionLabel = new Label
            {
                Text = string.Format(Resources.ProgramVersionFormat, Assembly.GetExecutingAssembly().GetName().Version),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Bottom,
                Height = 30
            };
            Controls.Add(captionLabel);
            Controls.Add(versionLabel);
            ClientSize = new Size(400, 180);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// Closes the splash from any thread; the close runs on the splash's own thread.
        /// </summary>
        public void SplashClose()
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
