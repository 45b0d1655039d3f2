namespace EvriDex {
    
    
    /// <summary>
    ///This class contains the wrapper methods to work with connection points and sinks 
    ///This class implements the Dispose pattern
    ///</summary>
    internal sealed partial class _DDalraraMapViewEvents_EventProvider : _DDalraraMapViewEvents_Event, System.IDisposable {
        
        // The connection point container
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        // The sink helpers (each sink helper holds onto an actual sink and the EventInfo)
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // The specific connection point for this provider
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Initializes a new instance of the _DDalraraMapViewEvents_EventProvider class
        ///</summary>
        /// <param name="cpc">The connection point container</param>
        public _DDalraraMapViewEvents_EventProvider(object cpc) {
            // The cast throws InvalidCastException if cpc is not a connection point container. No
            // connection is made here; that waits for the first handler.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)cpc;
        }

        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint cp = null;
            System.Guid tmp = new System.Guid(new byte[] {
                        22,
                        252,
                        184,
                        27,
                        134,
                        74,
                        215,
                        17,
                        181,
                        131,
                        0,
                        0,
                        33,
                        230,
                        252,
                        142});
            // The GUID selects which of the container's connection points this provider advises
            // on.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out cp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(cp));
            // The list is created alongside the connection point, so the two are null or set
            // together.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///This property adds and removes event handlers for the MouseDown event
        ///</summary>
        public event _DDalraraMapViewEvents_MouseDownEventHandler MouseDown {
            add {
                System.Threading.Monitor.Enter(this);
                try {
                    // Lazy open: this also runs again after the last handler was removed and both
                    // fields were reset.
                    if ((m_ConnectionPoint == null)) Init();
                    // Create a new sink
                    _DDalraraMapViewEvents_SinkHelper helper = new _DDalraraMapViewEvents_SinkHelper();
                    int cookie = 0;
                    // Advise runs before the helper is stored, so if it throws, nothing is added.
                    // The cookie is the only key for Unadvise later.
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_MouseDownDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove {
                System.Threading.Monitor.Enter(this);
                try {
                    // Null before the first add or after the last removal; removing is then a
                    // no-op.
                    if ((m_aEventSinkHelpers != null)) {
                        // Look for the sink holding on to this delegate
                        int count = m_aEventSinkHelpers.Count;
                        int index = 0;
                        if ((0 < count)) {
                            do {
                                _DDalraraMapViewEvents_SinkHelper helper = ((_DDalraraMapViewEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                                // Only the first matching sink is removed, so a delegate added
                                // twice needs two removes.
                                if (((helper.m_MouseDownDelegate != null) 
                                            && helper.m_MouseDownDelegate.Equals(value))) {
                                    m_aEventSinkHelpers.RemoveAt(index);
                                    m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count was taken before RemoveAt, so above one means other
                                    // sinks remain.
                                    if ((count > 1)) break;
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                    break;
                                }
                                index = (index + 1);
                            }
                            while ((index < count));
                        }
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        
        /// <summary>
        ///Unadvises every sink and releases the connection point
        ///</summary>
        private void Cleanup() {
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_ConnectionPoint != null)) {
                    foreach (_DDalraraMapViewEvents_SinkHelper helper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }

        ~_DDalraraMapViewEvents_EventProvider() {
            this.Cleanup();
        }

        /// <summary>
        ///This method implements the Dispose method
        ///</summary>
        public void Dispose() {
            this.Cleanup();
            System.GC.SuppressFinalize(this);
        }
    }
}
