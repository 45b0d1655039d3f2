/*
 * Mouse event data for a map click that also carries the clicked longitude and latitude. It
 * records whether Shift and Control were held, and it has a free tag object. Coordinates and tag
 * are writable; the modifier flags are fixed at construction.
 */
using System.Windows.Forms;

namespace Jalterex.Mapping
{
	/// <summary>
	/// Summary description for MapClickEventArgs.
	/// </summary>
	public class MapClickEventArgs:MouseEventArgs
	{
		private double	dLongitude;
		private double	dLatitude;
		private bool	bShiftHold;
		private bool	bControlHold;
		private object	tag = null;

		/// <summary>
		/// Reports a single left click at pixel 0,0 with no wheel delta and no modifier keys held.
		/// </summary>
		public MapClickEventArgs(double longitude, double latitude):base (MouseButtons.Left,1,0,0,0)
		{
			dLongitude=longitude;
			dLatitude=latitude;
			bShiftHold=bControlHold=false;
		}

		/// <summary>
		/// Button, clicks, pixel position and delta are copied from mea.
		/// </summary>
		public MapClickEventArgs(double longitude, double latitude, MouseEventArgs mea, bool bShiftHold, bool bControlHold):base (mea.Button,mea.Clicks,mea.X,mea.Y,mea.Delta)
		{
			dLongitude=longitude;
			dLatitude=latitude;
			this.bShiftHold=bShiftHold;
			this.bControlHold=bControlHold;
		}

		public double Longitude
		{
			get { return dLongitude;  }
			set { dLongitude=value; }
		}

		public double Latitude
		{
			get { return dLatitude;  }
			set { dLatitude=value; }
		}

		public bool ShiftHold
		{
			get { return bShiftHold;  }
		}

		public bool ControlHold
		{
			get { return bControlHold;  }
		}

		/// <summary>
		/// Custom tag object
		/// </summary>
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public override string ToString()
		{
			// Formats with the current culture, so the decimal separator follows the user's
			// locale.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "[MapClickEventArgs, X={0}, Y={1}, Longitude={2}, Latitude={3}, ShiftHold={4}, ControlHold={5}]", X, Y, Longitude, Latitude, ShiftHold, ControlHold);
		}
	}
}
