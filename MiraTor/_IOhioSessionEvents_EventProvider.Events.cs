/*
 * Implements the five events of the session event interface by passing each handler to the
 * provider's add or remove method for that event, so += and -= on the interface reach them.
 * Finalize takes the provider's monitor, detaches each advised sink from the connection point by
 * its cookie, and then drops both the point and the sink list, all inside one lock.
 */
namespace MiraTor
{
    internal sealed partial class _IOhioSessionEvents_EventProvider
    {
        /// <summary>
        /// The events of _IOhioSessionEvents_Event, each passing its handler to the matching add
        /// or remove method.
        /// </summary>
        event _IOhioSessionEvents_OnSessionChangedEventHandler _IOhioSessionEvents_Event.OnSessionChanged
        {
            add { this.add_OnSessionChanged(value); }
            remove { this.remove_OnSessionChanged(value); }
        }

        event _IOhioSessionEvents_OnScreenChangedEventHandler _IOhioSessionEvents_Event.OnScreenChanged
        {
            add { this.add_OnScreenChanged(value); }
            remove { this.remove_OnScreenChanged(value); }
        }

        event _IOhioSessionEvents_OnOIAChangedEventHandler _IOhioSessionEvents_Event.OnOIAChanged
        {
            add { this.add_OnOIAChanged(value); }
            remove { this.remove_OnOIAChanged(value); }
        }

        event _IOhioSessionEvents_OnMacroFinishedEventHandler _IOhioSessionEvents_Event.OnMacroFinished
        {
            add { this.add_OnMacroFinished(value); }
            remove { this.remove_OnMacroFinished(value); }
        }

        event _IOhioSessionEvents_OnMacroAIDEventHandler _IOhioSessionEvents_Event.OnMacroAID
        {
            add { this.add_OnMacroAID(value); }
            remove { this.remove_OnMacroAID(value); }
        }

        /// <summary>
        /// Called by Dispose: unadvises every sink still attached and leaves the provider as it
        /// was before the first add.
        /// </summary>
        private void Finalize()
        {
            // Holding the provider's monitor stops other code that locks on this same instance
            // from changing the point or the list while they are torn down.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint != null))
                {
                    foreach (_IOhioSessionEvents_SinkHelper tmpSinkHelper in this.m_aEventSinkHelpers)
                    {
                        // The cookie is the one Advise returned for this helper, and Unadvise
                        // needs it to detach that sink.
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                    }
                }
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
            finally
            {
                // Exit sits in finally so the lock is released even when Unadvise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
