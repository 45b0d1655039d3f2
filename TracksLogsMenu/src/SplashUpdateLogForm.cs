/*
 * Splash form built on AsyncOpSplashForm that shows a label and a progress bar while a log update
 * runs.
 */
using System.Windows.Forms;
using System.Resources;

using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.TrackLog.Data;
using Ascend.Windows.Forms;


namespace TracksLogsMenu
{
    public partial class SplashUpdateLogForm : AsyncOpSplashForm
    {
        public SplashUpdateLogForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// counter is a fraction, so 0.5 sets Value to 50; the label is repainted first.
        /// </summary>
        public void SetProgressBar(double counter)
        {
            Label.Update();
            ProgressBar.Value = (int)(counter * 100.0f);
        }
    }
}
