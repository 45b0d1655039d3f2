/*
 * Draws each profile in the drop-down by its name, taken from the DataRowView rows of a bound
 * IBindingList. The constructor switches on owner drawing, so OnDrawItem paints each item's
 * background, its name text in a color that follows selection, and its focus rectangle.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using GH1x00Configurator.GPS;

namespace GH1x00Configurator.Common.GUI
{
    
    /// <summary>
    /// Used for profile list representation in combobox.
    /// </summary>
    public class ProfileComboBox : ComboBox
    {
        #region ComboBox

        /// <summary>
        /// Creates combobox.
        /// </summary>
        public ProfileComboBox()
        {
            // With OwnerDrawFixed, every item has the same height and OnDrawItem does the
            // painting.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Draws item in list.
        /// </summary>
        /// <param name="e">draw item event args</param>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // Custom drawing happens only when the data source is a non-empty IBindingList, such
            // as a DataView. Otherwise only the base handler runs.
            IBindingList data = this.DataSource as IBindingList;
            if (data != null && data.Count > 0)
            {
                DataRowView item = null;
                // If the index lookup throws, item stays null and that entry is left undrawn.
                try
                {
                    item = data[e.Index] as DataRowView;
                }
                catch
                {
                }
                if (item != null)
                {
                    int profileId = Convert.ToInt32(item["ProfileId"], NumberFormatInfo.InvariantInfo);
                    // The row must have ProfileId and Name columns; the Name value is the text
                    // shown.
                    string profileName = Convert.ToString(item["Name"], CultureInfo.InvariantCulture);

                    e.DrawBackground();
                    Brush baseColor = null;

                    // Selected items use the highlight text brush so the text stays readable on
                    // the highlighted background.
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        baseColor = SystemBrushes.HighlightText;
                    }
                    else
                    {
                        baseColor = SystemBrushes.WindowText;
                    }

                    Font font = null;                    
                    
                    if (GpsSerialPort.Instance.IsConnected)
                    {
                    }
                    // When no other font has been chosen, the control's own font is used.
                    if (font == null)
                    {
                        font = this.Font;
                    }

                    // Text starts at the item's top-left corner with no padding.
                    e.Graphics.DrawString(profileName, font, baseColor, e.Bounds.X, e.Bounds.Y);
                    e.DrawFocusRectangle();
                }
            }
        }

        #endregion
    }
}
