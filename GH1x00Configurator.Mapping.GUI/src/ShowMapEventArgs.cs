/*
 * Event data that names a map by its ID along with a from/to date-time range. All three values can
 * be passed to the constructor or changed afterwards through the properties.
 */
using System;

namespace GH1x00Configurator.Mapping.GUI
{
	public class ShowMapEventArgs : EventArgs
	{
		private DateTime fromDateTime;
		private DateTime toDateTime;
		private string mapID;

		/// <summary>
		/// Leaves MapID null and both dates at DateTime.MinValue.
		/// </summary>
		public ShowMapEventArgs()
		{
		}

		public ShowMapEventArgs(string mapID, DateTime from, DateTime to) : this()
		{
			this.mapID = mapID;
			fromDateTime = from;
			toDateTime = to;
		}

		public DateTime ToDateTime
		{
			get { return toDateTime; }
			set { toDateTime = value; }
		}

		public DateTime FromDateTime
		{
			get { return fromDateTime; }
			set { fromDateTime = value; }
		}

		public string MapID
		{
			get { return mapID; }
			set { mapID = value; }
		}
	}
}
