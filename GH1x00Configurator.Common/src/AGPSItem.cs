/*
 * Holds one assisted-GPS update record (Id, IMEI, last update time) and links it to the AGPS
 * storage. ReadAGPSList builds records from the storage table, SaveAGPSItem writes an IMEI and
 * time, and CreateNew makes an unsaved record with Id -1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Globalization;
using Jalterex.Logging;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common
{
	public class AGPSItem : ICloneable
	{
		public AGPSItem()
		{
		}

		public int Id;
		public string IMEI;
		public DateTime LastUpdate;
		
		/// <summary>
		/// Copies the fields into a new record; a null or empty IMEI becomes string.Empty in the
		/// copy.
		/// </summary>
		public object Clone()
		{
			return new AGPSItem
			{
				Id = this.Id,
				IMEI = !string.IsNullOrEmpty(this.IMEI) ? string.Copy(this.IMEI) : string.Empty, 
				LastUpdate = this.LastUpdate
			};
		}

		internal static int SaveAGPSItem(string imei, DateTime lastUpdate)
		{
			return StorageAccess.GetAGPSStorage().SaveAGPSUpdate(imei, lastUpdate);
		}

		internal static AGPSItem CreateNew(string imei, DateTime lastUpdate)
		{
			return new AGPSItem {Id = -1, IMEI = imei, LastUpdate= lastUpdate};
		}

		internal static IList<AGPSItem> ReadAGPSList()
		{
			IList<AGPSItem> list = new List<AGPSItem>();
			DataTable dt = StorageAccess.GetAGPSStorage().ReadAGPSUpdatetList();
			foreach (DataRow row in dt.Rows)
			{
				AGPSItem item = new AGPSItem();

				item.Id = Convert.ToInt32(row["AGPSId"], NumberFormatInfo.InvariantInfo);
				item.IMEI = row["IMEI"].ToString();
				// The date is parsed from the cell's text using the current culture.
				item.LastUpdate = Convert.ToDateTime(row["LastUpdate"].ToString());
				list.Add(item);
				
				if (log.IsInfoEnabled)
				{
					object[] s = row.ItemArray;
					log.InfoFormat("ReadAGPSList(): agps item Id={0}, Imei={1}", s[0], s[1]);
				}
			}
			return list;
		}
		
		
		/// <summary>
		/// Mutates this instance in place and returns it, so callers holding the reference see the
		/// new values; storage is not touched.
		/// </summary>
		internal AGPSItem Change(string newIMEI, DateTime newLastUpdate)
		{
			IMEI = newIMEI;
			LastUpdate = newLastUpdate;
			return this;
		}

		#region Logging macro

		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#endregion
	}
}
