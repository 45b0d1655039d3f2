/*
 * Keeps one copy of the program running by holding a named system-wide mutex, reached through one
 * shared instance that is created on first access. Acquire must run first; IsAcquired then tests
 * the mutex without waiting, and Release or Dispose closes it.
 */
using System;
using System.Threading;

using System.Reflection;

using log4net;

namespace GH1x00Configurator
{
	public class SingleInstanceRunner : IDisposable
	{
		// Log4Net parameter
		private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		private static SingleInstanceRunner instance = null;

		private SingleInstanceRunner()
		{
		}
		
		private Mutex oneInstanceMutex = null;

		public static SingleInstanceRunner Instance
		{
			get
			{
				if (instance == null) instance = new SingleInstanceRunner();
				return instance;
			}
		}

		public void Acquire()
		{
			bool createdNew;
			// Requests ownership at creation; when createdNew is false, another process already
			// holds the name and this thread does not own it.
			oneInstanceMutex = new Mutex(true, "Global\\GH_Monitoring_Configurator", out createdNew);
			log.InfoFormat("Starting Tracker Monitoring, createdNew={0}", createdNew);
			}

		public void Release()
		{
			// ReleaseMutex throws unless the calling thread owns the mutex.
			oneInstanceMutex.ReleaseMutex();
			oneInstanceMutex.Close();
		}

		public bool IsAcquired
		{
			get
			{
				if (oneInstanceMutex != null)
					return oneInstanceMutex.WaitOne(0, false);
				else
					return true;
			}
		}
		
		
		#region IDisposable implementation

        /// <summary>
        /// Releases the resources held by the single instance mutex
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }
        /// <summary>
        /// Closes the single instance mutex
        /// </summary>
        /// <param name="disposing"> Disposing the object</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (oneInstanceMutex != null)
                {
                    // Closes the handle without calling ReleaseMutex.
                    oneInstanceMutex.Close();
                }
            }

		}

		#endregion
	}
}
