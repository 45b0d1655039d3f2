using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GH1x00Configurator.Common.GUI.TimeZones
{
    /// <summary>
    /// Drop-down of the unique time zones (UTCOffset, TimeZoneName, TimeZoneCities). Row is the
    /// index of the item highlighted in the open list, -1 when none; its changes are raised
    /// through PropertyChanged so the cities can be shown beside it.
    /// </summary>
    public class TimeZoneComboBox : ComboBox, INotifyPropertyChanged
    {
        private int _row = -1;

        public TimeZoneComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                DataSource = GH1x00Configurator.Common.TimeZone.UniqueTimeZonesBindingSource;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Row
        {
            get { return _row; }
            private set
            {
                if (_row != value)
                {
                    _row = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("Row"));
                }
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(GetItemText(Items[e.Index]), e.Font, brush, e.Bounds);
                }
                if (DroppedDown && (e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    Row = e.Index;
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnDropDownClosed(System.EventArgs e)
        {
            Row = -1;
            base.OnDropDownClosed(e);
        }
    }
}
