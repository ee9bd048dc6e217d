/*
 * Declares managed COM interop types so .NET code can drive a COM server of sessions, screens and
 * fields without a generated interop assembly. OhioSessionsClass is the only class marked
 * creatable; its AddSession and OpenSession return sessions, and a session's Screen property
 * returns the screen. The screen reports text, cursor and column count, and accepts keys and
 * strings at int positions. Every extern member is implemented by the runtime, which forwards the
 * call to the COM object, and the DispIds are what the server uses to pick a member, so they must
 * match the server's. Session events come back through the dispatch sink interface, and handlers
 * attach through the event interface at the end.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MiraTor
{
	/// <summary>
	/// Collection whose lookups return OhioField objects. ComImport with the Guid binds this type
	/// to the server's class id, and ClassInterfaceType.None means no class interface is generated,
	/// so clients reach its members through the listed interfaces.
	/// </summary>
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("67B4554D-E176-4302-BECB-E0AEA6B951EB")]
	public class OhioFieldsClass : IOhioFields, OhioFields, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern OhioField FindByPosition([In] int inPosition);

		/// <summary>
		/// Takes the same arguments as OhioScreenClass.FindString (text, start, length, direction,
		/// and an int ignore-case flag), but returns an OhioField instead of an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern OhioField FindByString([In][MarshalAs(UnmanagedType.BStr)] string inString, [In] int inStart, [In] int inLen, [In] OHIO_DIRECTION inDir, [In] int inIgnoreCase);

		/// <summary>
		/// DispId -4 is DISPID_NEWENUM: the server hands back an IEnumVARIANT, and the custom
		/// marshaler wraps it as an IEnumerator, which is what lets foreach run over this object.
		/// FRestricted hides the member from clients that browse the type library.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// The Screen property of a session returns this class typed as OhioScreen. Its DispIds must
	/// match those on IOhioScreen (Columns 3, Cursor 4, String 5, SendKeys 6, SendAid 7, FindString
	/// 8).
	/// </summary>
	[ComImport]
	[Guid("63129517-07DD-497D-B357-CEEA9A954909")]
	[ClassInterface(ClassInterfaceType.None)]
	[DefaultMember("OIA")]
	public class OhioScreenClass : IOhioScreen, OhioScreen
	{
		/// <summary>
		/// Only getters are declared, so Columns, Cursor and String cannot be set from managed
		/// code.
		/// </summary>
		[DispId(3)]
		public virtual extern int Columns
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		public virtual extern int Cursor
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(4)]
			get;
		}

		/// <summary>
		/// Each read is a new call to the server, so store the value in a local when it is used
		/// several times in a row.
		/// </summary>
		[DispId(5)]
		public virtual extern string String
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Neither SendKeys nor SendAid returns a status. PreserveSig is not set, so a failing
		/// HRESULT from the server is thrown as a COMException rather than returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(6)]
		public virtual extern void SendKeys([In][MarshalAs(UnmanagedType.BStr)] string inText, [In] int inPos);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		public virtual extern void SendAid([In] int inAidKey);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		public virtual extern int FindString([In][MarshalAs(UnmanagedType.BStr)] string inString, [In] int inStart, [In] int inLen, [In] OHIO_DIRECTION inDir, [In] int inIgnoreCase);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(9)]
		public virtual extern void PutString([In][MarshalAs(UnmanagedType.BStr)] string inText, [In] int inStart);

		/// <summary>
		/// DispId 30 breaks the numbering order, but only the DispId selects the server member, not
		/// where it is declared. The result is a VARIANT (MarshalAs Struct) that arrives as a boxed
		/// object whose type depends on the server, so check it before casting. OHIO_PLANE has no
		/// named values, so callers pass a plane by casting an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetData([In] int inStart, [In] int inEnd, [In] OHIO_PLANE inPlane);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHTML([In][MarshalAs(UnmanagedType.BStr)] string strFormData);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string MergeHTML([In][MarshalAs(UnmanagedType.BStr)] string strIn);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string RefreshHTML();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHTMLByDesigner([In] int iScreenID, [In] int iFlag);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetHTML2([In][MarshalAs(UnmanagedType.BStr)] string strFormData, [In][MarshalAs(UnmanagedType.BStr)] string strGlobVar);
	}

	/// <summary>
	/// ComSourceInterfaces lists outgoing interfaces by name, separated by null characters and
	/// ending with a double null. A second source interface would have to go before that
	/// terminator. Implementing _IOhioSessionEvents_Event is what lets the extern events below take
	/// handlers with +=.
	/// </summary>
	[ComImport]
	[Guid("4D723F5B-9922-4233-B602-D60741608611")]
	[ComSourceInterfaces("MiraTor._IOhioSessionEvents\0\0")]
	[ClassInterface(ClassInterfaceType.None)]
	public class OhioSessionClass : IOhioSession, OhioSession, _IOhioSessionEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		public virtual extern void Connect();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void Disconnect();

		/// <summary>
		/// Connection state comes back as an int, not a bool.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		public virtual extern int isConnected();

		[DispId(5)]
		public virtual extern string SessionName
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The result is typed as OhioScreen, which carries only the IOhioScreen members.
		/// PutString, GetData and the HTML methods are declared only on OhioScreenClass, so calling
		/// them needs a cast to that class.
		/// </summary>
		[DispId(6)]
		public virtual extern OhioScreen Screen
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Takes a macro file path, input data and an HTML template path, and returns a string.
		/// RunMacro takes only the path and returns nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string ExecuteMacro([In][MarshalAs(UnmanagedType.BStr)] string strMacroFile, [In][MarshalAs(UnmanagedType.BStr)] string strInputData, [In][MarshalAs(UnmanagedType.BStr)] string strHTMLTemplateFile);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(8)]
		public virtual extern void RunMacro([In][MarshalAs(UnmanagedType.BStr)] string strMacroFile);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(9)]
		public virtual extern void StopMacro();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(11)]
		public virtual extern void EnableTrace([In] int lDSTrace, [In] int lLLTrace);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(12)]
		public virtual extern void SaveConnectionLog([In][MarshalAs(UnmanagedType.BStr)] string strLogFile);

		/// <summary>
		/// Reads the value at an int index and returns it as a string. SpecialName marks the method
		/// as a property accessor in metadata.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_GlobVarValue([In] int inIndex);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(17)]
		public virtual extern void SetMacroDebugMode([In] int lDebug);

		/// <summary>
		/// Each event matches the sink member of the same name in _IOhioSessionEvents, and its
		/// delegate takes the same parameters in the same order.
		/// </summary>
		public virtual extern event _IOhioSessionEvents_OnSessionChangedEventHandler OnSessionChanged;

		public virtual extern event _IOhioSessionEvents_OnScreenChangedEventHandler OnScreenChanged;

		public virtual extern event _IOhioSessionEvents_OnOIAChangedEventHandler OnOIAChanged;

		public virtual extern event _IOhioSessionEvents_OnMacroFinishedEventHandler OnMacroFinished;

		public virtual extern event _IOhioSessionEvents_OnMacroAIDEventHandler OnMacroAID;
	}

	/// <summary>
	/// Only this class is marked FCanCreate. new OhioSessionsClass() creates the COM object from
	/// this Guid, which needs the server to be registered, and sessions then come from its methods.
	/// </summary>
	[ComImport]
	[Guid("C9A799AC-36A0-426E-A0E7-F785B89DFB16")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class OhioSessionsClass : IOhioSessions, OhioSessions, IEnumerable
	{
		/// <summary>
		/// AddSession and CloseSession are also declared on IOhioSessions with the same DispIds (0
		/// and 2). OpenSession, Refresh and the rest are reachable only through this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern OhioSession AddSession([In][MarshalAs(UnmanagedType.BStr)] string inConfigResource, [In] int inLocal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern OhioSession OpenSession([In][MarshalAs(UnmanagedType.BStr)] string inSession);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		public virtual extern void CloseSession([In][MarshalAs(UnmanagedType.BStr)] string inSession);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(30)]
		public virtual extern void Refresh();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(5)]
		public virtual extern void CompileScriptFile([In][MarshalAs(UnmanagedType.BStr)] string inSession, [In][MarshalAs(UnmanagedType.BStr)] string strScriptFile);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(7)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string UpdateLicense([In][MarshalAs(UnmanagedType.BStr)] string serial);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string UpdateSite([In][MarshalAs(UnmanagedType.BStr)] string site);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetNextID();

		/// <summary>
		/// Uses the same DISPID_NEWENUM pattern as OhioFieldsClass, so foreach over a sessions
		/// object yields each item as object, which needs a cast.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalCookie = "", MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern IEnumerator GetEnumerator();
	}

	/// <summary>
	/// The server calls this interface on the sink through IDispatch::Invoke and routes each call
	/// by DispId, so ids 0 to 4 must stay as declared for each event to reach its handler. DispId 0
	/// is DISPID_VALUE, which is why OnSessionChanged is the default member.
	/// </summary>
	[ComImport]
	[Guid("AE6D86AB-336E-4746-8293-582E8F9BE70C")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("OnSessionChanged")]
	public interface _IOhioSessionEvents
	{
		/// <summary>
		/// PreserveSig keeps each signature as declared, returning void, with no HRESULT rewriting.
		/// </summary>
		[DispId(0)]
		[MethodImpl(
			MethodImplOptions.InternalCall
			| MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		void OnSessionChanged([In] OHIO_STATE inState);

		[DispId(1)]
		[MethodImpl(
			MethodImplOptions.InternalCall
			| MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		void OnScreenChanged([In] OHIO_UPDATE inUpdate, [In] int inStart, [In] int inEnd);

		[MethodImpl(
			MethodImplOptions.InternalCall
			| MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(2)]
		void OnOIAChanged();

		[MethodImpl(
			MethodImplOptions.InternalCall
			| MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(3)]
		void OnMacroFinished([In] int lEnableLHP);

		[MethodImpl(
			MethodImplOptions.InternalCall
			| MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(4)]
		void OnMacroAID();
	}

	/// <summary>
	/// ComVisible(false) keeps these delegate types out of any type library exported from this
	/// assembly, since COM sees only the sink interface.
	/// </summary>
	[ComVisible(false)]
	public delegate void _IOhioSessionEvents_OnSessionChangedEventHandler([In] OHIO_STATE inState);

	[ComVisible(false)]
	public delegate void _IOhioSessionEvents_OnScreenChangedEventHandler([In] OHIO_UPDATE inUpdate, [In] int inStart, [In] int inEnd);

	[ComVisible(false)]
	public delegate void _IOhioSessionEvents_OnOIAChangedEventHandler();

	[ComVisible(false)]
	public delegate void _IOhioSessionEvents_OnMacroFinishedEventHandler([In] int lEnableLHP);

	[ComVisible(false)]
	public delegate void _IOhioSessionEvents_OnMacroAIDEventHandler();

	/// <summary>
	/// Interfaces of the coclasses above. Their interface ids are not known here, so they carry
	/// the DispIds of their members only.
	/// </summary>
	public interface IOhioSessions
	{
		/// <summary>
		/// Code holding an OhioSessions sees only these two members, and the DispIds match the
		/// class's.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		OhioSession AddSession([In][MarshalAs(UnmanagedType.BStr)] string inConfigResource, [In] int inLocal);

		[DispId(2)]
		void CloseSession([In][MarshalAs(UnmanagedType.BStr)] string inSession);
	}

	public interface OhioSessions : IOhioSessions
	{
	}

	/// <summary>
	/// Declares only Connect, Screen and SessionName. Disconnect, the macro calls and tracing need
	/// a cast to OhioSessionClass.
	/// </summary>
	public interface IOhioSession
	{
		[DispId(1)]
		void Connect();

		[DispId(6)]
		OhioScreen Screen
		{
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(5)]
		string SessionName
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}

	public interface OhioSession : IOhioSession
	{
	}

	/// <summary>
	/// PutString, GetData and the HTML calls are not part of this interface.
	/// </summary>
	public interface IOhioScreen
	{
		[DispId(6)]
		void SendKeys([In][MarshalAs(UnmanagedType.BStr)] string inText, [In] int inPos);

		[DispId(7)]
		void SendAid([In] int inAidKey);

		[DispId(8)]
		int FindString([In][MarshalAs(UnmanagedType.BStr)] string inString, [In] int inStart, [In] int inLen, [In] OHIO_DIRECTION inDir, [In] int inIgnoreCase);

		[DispId(3)]
		int Columns
		{
			[DispId(3)]
			get;
		}

		[DispId(4)]
		int Cursor
		{
			[DispId(4)]
			get;
		}

		[DispId(5)]
		string String
		{
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
	}

	public interface OhioScreen : IOhioScreen
	{
	}

	/// <summary>
	/// IOhioFields, OhioFields and OhioField declare no members, so an OhioField from the finders
	/// can be used only through late binding with dynamic, or by passing it on.
	/// </summary>
	public interface IOhioFields
	{
	}

	public interface OhioFields : IOhioFields
	{
	}

	public interface OhioField
	{
	}

	/// <summary>
	/// DIRECTION_FORWARD, at 0, is the only named value; any other direction must be passed as a
	/// cast int.
	/// </summary>
	public enum OHIO_DIRECTION
	{
		DIRECTION_FORWARD = 0
	}

	/// <summary>
	/// OHIO_PLANE, OHIO_STATE and OHIO_UPDATE have no named values. Handlers receive the server's
	/// int viewed as the enum, so a switch over them needs cast int constants.
	/// </summary>
	public enum OHIO_PLANE
	{
	}

	public enum OHIO_STATE
	{
	}

	public enum OHIO_UPDATE
	{
	}

	/// <summary>
	/// The event interface of the session. Adding a handler on a session makes the runtime create
	/// the provider named here, with the session object as its connection point container.
	/// </summary>
	[ComEventInterface(typeof(_IOhioSessionEvents), typeof(_IOhioSessionEvents_EventProvider))]
	[ComVisible(false)]
	public interface _IOhioSessionEvents_Event
	{
		/// <summary>
		/// These are the same five events, with the same names and delegate types, as the extern
		/// events on OhioSessionClass, which implements this interface.
		/// </summary>
		event _IOhioSessionEvents_OnSessionChangedEventHandler OnSessionChanged;

		event _IOhioSessionEvents_OnScreenChangedEventHandler OnScreenChanged;

		event _IOhioSessionEvents_OnOIAChangedEventHandler OnOIAChanged;

		event _IOhioSessionEvents_OnMacroFinishedEventHandler OnMacroFinished;

		event _IOhioSessionEvents_OnMacroAIDEventHandler OnMacroAID;
	}
}
