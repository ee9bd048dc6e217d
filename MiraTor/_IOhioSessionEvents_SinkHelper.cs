/*
 * Forwards each event the session raises through _IOhioSessionEvents to the matching delegate
 * field, if that field is set; a call whose delegate is null returns without effect. Each method
 * passes its arguments on unchanged, so whoever sets the fields decides which events reach a
 * handler.
 */
namespace MiraTor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The sink that the event provider advises on the session's connection point, one per added
    /// handler. The component calls it through _IOhioSessionEvents, and it calls the one delegate
    /// that the provider set on it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _IOhioSessionEvents_SinkHelper : _IOhioSessionEvents
    {
        public int m_dwCookie;

        /// <summary>
        /// Each delegate field is read again on every call, so setting or clearing it takes effect
        /// from the next event.
        /// </summary>
        public _IOhioSessionEvents_OnSessionChangedEventHandler m_OnSessionChangedDelegate;

        public _IOhioSessionEvents_OnScreenChangedEventHandler m_OnScreenChangedDelegate;

        public _IOhioSessionEvents_OnOIAChangedEventHandler m_OnOIAChangedDelegate;

        public _IOhioSessionEvents_OnMacroFinishedEventHandler m_OnMacroFinishedDelegate;

        public _IOhioSessionEvents_OnMacroAIDEventHandler m_OnMacroAIDDelegate;

        public void OnSessionChanged(OHIO_STATE inState)
        {
            // Without this check, an event that has no handler would throw NullReferenceException
            // back into the caller.
            if ((this.m_OnSessionChangedDelegate != null))
            {
                this.m_OnSessionChangedDelegate(inState);
            }
        }

        /// <summary>
        /// inStart and inEnd are passed on as received; this sink neither checks nor reorders them.
        /// </summary>
        public void OnScreenChanged(OHIO_UPDATE inUpdate, int inStart, int inEnd)
        {
            if ((this.m_OnScreenChangedDelegate != null))
            {
                this.m_OnScreenChangedDelegate(inUpdate, inStart, inEnd);
            }
        }

        public void OnOIAChanged()
        {
            if ((this.m_OnOIAChangedDelegate != null))
            {
                this.m_OnOIAChangedDelegate();
            }
        }

        public void OnMacroFinished(int lEnableLHP)
        {
            if ((this.m_OnMacroFinishedDelegate != null))
            {
                this.m_OnMacroFinishedDelegate(lEnableLHP);
            }
        }

        public void OnMacroAID()
        {
            if ((this.m_OnMacroAIDDelegate != null))
            {
                this.m_OnMacroAIDDelegate();
            }
        }
    }
}
