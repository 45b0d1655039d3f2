/*
 * Detects a second running copy of the program through a named mutex shared by all sessions, held
 * by one lazily created object. A caller takes that object from Instance, calls Acquire, checks
 * IsAcquired, and later gives the mutex up with Release or Dispose.
 */
using System;
using System.Reflection;
using System.Threading;
using Jalterex.Logging;

namespace GH1x00Configurator
{
	public class SingleInstanceRunner : IDisposable
	{
		#region Private static fields

		static private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		static private SingleInstanceRunner instance;

		#endregion

		#region Private fields

		private Mutex oneInstanceMutex;

		#endregion Private fields

		#region Constructor

		private SingleInstanceRunner()
		{ }

		#endregion Constructor

		#region Public static properties

		static public SingleInstanceRunner Instance
		{
			get
			{
				if (instance == null)
					instance = new SingleInstanceRunner();

				return instance;
			}
		}

		#endregion Public static properties

		#region Public methods

		public void Acquire()
		{
			bool createdNew;
			// The Global prefix shares the name across all sessions on the machine; createdNew is
			// false when the mutex already existed, and then ownership is not granted here.
			oneInstanceMutex = new Mutex(true, "Global\\GH_Monitoring_Configurator", out createdNew);
			log.InfoFormat("Starting Tracker Monitoring, createdNew={0}", createdNew);
		}

		public void Release()
		{
			// ReleaseMutex throws unless the calling thread owns the mutex.
			oneInstanceMutex.ReleaseMutex();
			oneInstanceMutex.Close();
		}

		#endregion Public methods

		#region Public properties

		/// <summary>
		/// True before Acquire has run; afterwards it tries to take the mutex without waiting,
		/// which succeeds when this thread already owns it.
		/// </summary>
		public bool IsAcquired { get { return oneInstanceMutex == null || oneInstanceMutex.WaitOne(0, false); } }

		#endregion Public properties

		#region IDisposable members

		public void Dispose()
		{ Dispose(true); }

		#endregion IDisposable members

		#region Protected members

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && oneInstanceMutex != null)
			{
				//close object and releases all resources created
				oneInstanceMutex.Close();
			}
		}

		#endregion Protected members
	}
}
