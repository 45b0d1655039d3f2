/*
 * Design-time file name editor whose open dialog starts in the user's Music folder.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace GH1x00Configurator.Common
{
    public class WavFileNameEditor : FileNameEditor
    {
        public WavFileNameEditor()
        {

        }

        protected override void InitializeDialog(OpenFileDialog openFileDialog)
        {
            // Base setup runs first so that the folder set here overrides the initial directory it
            // chose.
            base.InitializeDialog(openFileDialog);
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        }
    }
}
