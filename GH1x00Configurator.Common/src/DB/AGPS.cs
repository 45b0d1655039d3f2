/*
 * Keeps the in-memory list of AGPS records as a lazily built shared instance loaded from storage,
 * and mirrors adds, removals and edits to the AGPS storage. Instance reads all stored records on
 * first access and adds them without saving them again; if loading throws, it starts with an empty
 * collection. Membership checks compare object references, while FindByImei compares IMEI text.
 */
using System;
using System.Reflection;
using System.Collections;
using Jalterex.Logging;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common.DB
{
	public class AGPS: ICollection
	{
		public static string  RootDir;
		
		#region Instance creation

		private static AGPS		_instance = null;
		private static AGPSItem _dummyAGPS = null;

		public static AGPS	Instance
		{
			get
			{
				if (_instance == null)
				{	
					_instance = new AGPS();
					// Placeholder record with empty IMEI, Id -1 and today's date; it is exposed
					// through DummyAGPS but never added to the list.
					_dummyAGPS = AGPSItem.CreateNew(string.Empty, DateTime.Today);
					try
					{
						System.Collections.Generic.IList<AGPSItem> agpsList = AGPSItem.ReadAGPSList();
						foreach (AGPSItem item in agpsList)
							_instance.Add(item, false);
					}
					catch 
					{
						_instance = new AGPS();
					}
				}
				return _instance;
			}
		}
		#endregion

		#region Class implementation

		public AGPS()
		{
			_list = new ArrayList();
		}


		public AGPSItem CreateAGPSItem(string imei, DateTime lastUpdate)
		{
			// A null or empty IMEI never matches, so such calls always create a new item; a
			// duplicate IMEI returns null.
			if (FindByImei(imei) == null)
			{
				AGPSItem item = AGPSItem.CreateNew(imei, lastUpdate);
				Instance.Add(item);
				return item;
			}
			else return null;
		}
		
		public static AGPSItem  DummyAGPS
		{
			get { return _dummyAGPS; }
		}
							
		public void Add(AGPSItem item)
		{
			Add(item, true);
		}
		
		void Add(AGPSItem item, bool addToDBStorage)
		{
			// Contains compares references, so a different object with the same IMEI is still
			// added.
			if (Contains(item)) return;

			_list.Add(item);
			
			if (addToDBStorage)
				AGPSItem.SaveAGPSItem(item.IMEI, item.LastUpdate);
		}

		public void Remove(AGPSItem item)
		{
			if (Contains(item))
			{
				_list.Remove(item);
				StorageAccess.GetAGPSStorage().DeleteAGPSItem(item.Id);
			}
		}

		public bool Contains(AGPSItem item)
		{
			return _list.Contains(item);
		}

		public AGPSItem FindByImei(string imei)
		{
			AGPSItem item = null;
			if (!string.IsNullOrEmpty(imei))
			{
				foreach (AGPSItem it in _list)
				{
					if (it.IMEI.ToString() == imei.ToString())
					{
						item = it;
						break;
					}
				}
			}
			return item;
		}

		public AGPSItem this [int index]
		{
			get { return (AGPSItem)_list [index]; }
			set
			{
				AGPSItem item = (AGPSItem)_list[index];
				_list[index] = value;

				// The storage row is found by the replaced item's IMEI, then updated with the new
				// item's IMEI and date.
				StorageAccess.GetAGPSStorage().ChangeAGPSItem(StorageAccess.GetAGPSStorage().FindAGPSUpdateIdByImei(item.IMEI), value.IMEI, value.LastUpdate);
			}
		}
		
		public AGPSItem ChangeAGPSItem(AGPSItem item, string newImei, DateTime newLastUpdate)
		{
			if (Contains(item))
			{
				item = this[_list.IndexOf(item)];

				// Storage is updated by the item's Id before the object itself is changed; the
				// list slot keeps the same reference.
				StorageAccess.GetAGPSStorage().ChangeAGPSItem(item.Id, newImei, newLastUpdate);
				
					AGPSItem itemToChange = (AGPSItem)item;
					itemToChange.IMEI = newImei;
					itemToChange.LastUpdate = newLastUpdate;

					_list[_list.IndexOf(item)] = itemToChange;
			}
			return item;
		}

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}
		#endregion

		#region ICollection implementation

		public int		Count
		{
			get { return _list.Count; }
		}

		public bool		IsSynchronized
		{
			get { return false; }
		}

		public object	SyncRoot
		{
			get { return this; }
		}

		public void		CopyTo(Array array, int index)
		{
			_list.CopyTo(array, index);
		}
		#endregion

		#region Private & protected members
		IList _list;
		#endregion

		private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
	}
}
