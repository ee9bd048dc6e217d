/*
 * Connects .NET event handlers to a COM object's session events through a COM connection point,
 * using one sink helper object per attached handler. The container object comes in through the
 * constructor. The connection point and the list of helpers are created lazily by the first add
 * and cleared again when the last handler is removed. Each add registers a new sink with Advise
 * and keeps its cookie, and each remove finds the first helper holding an equal delegate for that
 * event and calls Unadvise with its cookie. Every add and remove runs under a lock on this
 * instance, so helper-list changes and connection state stay consistent across threads.
 */
namespace MiraTor
{
    using System.Runtime.InteropServices;
    
    internal sealed partial class _IOhioSessionEvents_EventProvider : _IOhioSessionEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set only by the constructor and used by Init to look up the connection point for the
        /// event interface.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink helper per attached handler, in the order the handlers were added. It is null
        /// before the first add and again after the last helper is removed, and it is always set or
        /// cleared together with the connection point.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet connected. The add methods test this field and the remove methods
        /// test the helper list, which works because Init and the last removal change both fields
        /// together.
        /// </summary>
        private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods while the lock is held, when no connection point is
        /// cached. It looks up the connection point and starts an empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.UCOMIConnectionPoint tmpConnectionPoint = null;
            // Identifies the outgoing event interface whose connection point is requested from the
            // container.
            System.Guid tmpEventGuid = new System.Guid(new byte[] {
                        171,
                        134,
                        109,
                        174,
                        110,
                        51,
                        70,
                        71,
                        130,
                        147,
                        88,
                        46,
                        143,
                        155,
                        231,
                        12});
            // The container returns the matching connection point through the out parameter.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpEventGuid, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // A new empty list replaces any earlier one, so helpers from a previous connection
            // never carry over.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a separate sink, even for a delegate already added. Adding the same
        /// delegate twice gives two helpers with two cookies, and it takes two removes to detach
        /// both.
        /// </summary>
        public void add_OnMacroAID(_IOhioSessionEvents_OnMacroAIDEventHandler _pDelegate)
        {
            // The lock on this instance is shared by every add and remove, so the lazy Init and
            // the list changes cannot interleave between threads.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The first add after construction, or after the last handler was removed,
                // connects again here.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOhioSessionEvents_SinkHelper tmpSinkHelper = new _IOhioSessionEvents_SinkHelper();
                int tmpCookie = 0;
                // Advise registers the sink with the COM source and returns the cookie that
                // Unadvise will need. If Advise throws, the helper is never added to the list and
                // the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                // The cookie is stored on the helper because removal finds the helper by delegate,
                // then needs this cookie to unregister the right sink.
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnMacroAIDDelegate = _pDelegate;
                // Only this delegate field is set on the helper, and its other event fields stay
                // null. That is why each remove method null-checks its own field before comparing.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches only the first helper in list order whose OnMacroAID delegate equals the given
        /// one. If no helper matches, nothing changes.
        /// </summary>
        public void remove_OnMacroAID(_IOhioSessionEvents_OnMacroAIDEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // No handler is attached before the first add or after the last remove.
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                // The count is taken before any removal, so it tells whether the helper about to
                // be removed is the last one.
                int tmpNumEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < tmpNumEventSinkHelpers); i = (i + 1))
                {

                    _IOhioSessionEvents_SinkHelper tmpSinkHelper = ((_IOhioSessionEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    // Helpers attached for other events have a null field here and are skipped.
                    if (((tmpSinkHelper.m_OnMacroAIDDelegate != null) && tmpSinkHelper.m_OnMacroAIDDelegate.Equals(_pDelegate)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        // The helper leaves the list first, then the COM source is told to stop
                        // calling the sink identified by the stored cookie.
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // With three helpers the count is 3, so the loop stops and two helpers
                        // stay connected. With one helper the count is 1, so the else branch
                        // disconnects fully.
                        if ((tmpNumEventSinkHelpers > 1))
                        {
                            break;
                        }
                        else
                        {
                            // Clearing both fields means the next add calls Init again, and later
                            // removes return early at the null check.
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;

                        }

                        break;
                    }

                }

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as add_OnMacroAID, but the new helper carries the OnMacroFinished delegate.
        /// </summary>
        public void add_OnMacroFinished(_IOhioSessionEvents_OnMacroFinishedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOhioSessionEvents_SinkHelper tmpSinkHelper = new _IOhioSessionEvents_SinkHelper();
                int tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnMacroFinishedDelegate = _pDelegate;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching as remove_OnMacroAID, but on the OnMacroFinished field. Removing the last
        /// helper of any event clears the shared connection state.
        /// </summary>
        public void remove_OnMacroFinished(_IOhioSessionEvents_OnMacroFinishedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int tmpNumEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < tmpNumEventSinkHelpers); i = (i + 1))
                {

                    _IOhioSessionEvents_SinkHelper tmpSinkHelper = ((_IOhioSessionEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_OnMacroFinishedDelegate != null) && tmpSinkHelper.m_OnMacroFinishedDelegate.Equals(_pDelegate)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // The count before removal decides whether other helpers, of any event,
                        // still need the connection point.
                        if ((tmpNumEventSinkHelpers > 1))
                        {
                            break;
                        }
                        else
                        {
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;

                        }

                        break;
                    }

                }

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Lazily connects like the other add methods, then advises a helper that carries only the
        /// OnOIAChanged delegate.
        /// </summary>
        public void add_OnOIAChanged(_IOhioSessionEvents_OnOIAChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOhioSessionEvents_SinkHelper tmpSinkHelper = new _IOhioSessionEvents_SinkHelper();
                int tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnOIAChangedDelegate = _pDelegate;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first helper with an equal OnOIAChanged delegate and unadvises it by its
        /// cookie.
        /// </summary>
        public void remove_OnOIAChanged(_IOhioSessionEvents_OnOIAChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int tmpNumEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < tmpNumEventSinkHelpers); i = (i + 1))
                {

                    _IOhioSessionEvents_SinkHelper tmpSinkHelper = ((_IOhioSessionEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_OnOIAChangedDelegate != null) && tmpSinkHelper.m_OnOIAChangedDelegate.Equals(_pDelegate)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpNumEventSinkHelpers > 1))
                        {
                            break;
                        }
                        else
                        {
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;

                        }

                        break;
                    }

                }

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advises a new sink whose OnScreenChanged delegate is set and keeps its cookie for
        /// removal.
        /// </summary>
        public void add_OnScreenChanged(_IOhioSessionEvents_OnScreenChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOhioSessionEvents_SinkHelper tmpSinkHelper = new _IOhioSessionEvents_SinkHelper();
                int tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnScreenChangedDelegate = _pDelegate;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one helper, the earliest one added with an equal OnScreenChanged
        /// delegate.
        /// </summary>
        public void remove_OnScreenChanged(_IOhioSessionEvents_OnScreenChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int tmpNumEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < tmpNumEventSinkHelpers); i = (i + 1))
                {

                    _IOhioSessionEvents_SinkHelper tmpSinkHelper = ((_IOhioSessionEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_OnScreenChangedDelegate != null) && tmpSinkHelper.m_OnScreenChangedDelegate.Equals(_pDelegate)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpNumEventSinkHelpers > 1))
                        {
                            break;
                        }
                        else
                        {
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;

                        }

                        break;
                    }

                }

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same add sequence: lazy Init, Advise, store the cookie, set the OnSessionChanged
        /// delegate, then add the helper to the list.
        /// </summary>
        public void add_OnSessionChanged(_IOhioSessionEvents_OnSessionChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IOhioSessionEvents_SinkHelper tmpSinkHelper = new _IOhioSessionEvents_SinkHelper();
                int tmpCookie = 0;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_OnSessionChangedDelegate = _pDelegate;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Uses the same last-helper rule as the other removes, so emptying the list through this
        /// event also drops the connection point.
        /// </summary>
        public void remove_OnSessionChanged(_IOhioSessionEvents_OnSessionChangedEventHandler _pDelegate)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers == null))
                {
                    return;
                }
                int tmpNumEventSinkHelpers = this.m_aEventSinkHelpers.Count;
                for (int i = 0; (i < tmpNumEventSinkHelpers); i = (i + 1))
                {

                    _IOhioSessionEvents_SinkHelper tmpSinkHelper = ((_IOhioSessionEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                    if (((tmpSinkHelper.m_OnSessionChangedDelegate != null) && tmpSinkHelper.m_OnSessionChangedDelegate.Equals(_pDelegate)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(i);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpNumEventSinkHelpers > 1))
                        {
                            break;
                        }
                        else
                        {
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;

                        }

                        break;
                    }

                }

            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object is not a connection point container.
        /// No connection point is looked up until the first add.
        /// </summary>
        public _IOhioSessionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.UCOMIConnectionPointContainer)(container));
        }

        /// <summary>
        /// Runs the finalization logic directly, then suppresses the finalizer so that logic does
        /// not run a second time when the object is collected.
        /// </summary>
        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }
}
