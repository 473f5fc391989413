/*
 * Declares COM interop types for hosting the MSHTML browser: host UI flag bits, double-click
 * constants, HRESULT codes and the IDocHostShowUI, IDocHostUIHandler and IAdviseSink interfaces,
 * plus event delegates for the browser and editor. The interfaces carry the fixed interface IDs
 * and are declared IUnknown-based, so the order of their methods must match the native vtable.
 * Methods marked PreserveSig return the HRESULT as an int instead of turning failures into
 * exceptions, which is why the HRESULT constants are defined alongside.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace quavitra
{
	/// <summary>
	/// Values for the double-click behavior that a host reports back when MSHTML asks for host
	/// information.
	/// </summary>
	internal struct DOCHOSTUIDBLCLICK	
	{
		public const int DEFAULT=0; 
		public const int SHOWPROPERTIES=1;
		public const int SHOWCODE=2;
	}
	/// <summary>
	/// Each member is a single bit, so flags are combined with bitwise OR and passed as an int.
	/// </summary>
	public enum DOCHOSTUIFLAG
	{
		DIALOG=0x00000001,
		DISABLE_HELP_MENU=0x00000002,
		NO3DBORDER=0x00000004,
		SCROLL_NO=0x00000008,
		DISABLE_SCRIPT_INACTIVE=0x00000010,
		OPENNEWWIN=0x00000020,
		DISABLE_OFFSCREEN=0x00000040,
		FLAT_SCROLLBAR=0x00000080,
		DIV_BLOCKDEFAULT=0x00000100,
		ACTIVATE_CLIENTHIT_ONLY=0x00000200,
		OVERRIDEBEHAVIORFACTORY = 0x400,
		CODEPAGELINKEDFONTS=0x00000800,
		URL_ENCODING_DISABLE_UTF8=0x00001000,
		URL_ENCODING_ENABLE_UTF8=0x00002000,
		ENABLE_FORMS_AUTOCOMPLETE=0x00004000,
		ENABLE_INPLACE_NAVIGATION=0x00010000,
		IME_ENABLE_RECONVERSION=0x00020000,
		THEME=0x00040000,
		NOTHEME=0x00080000,
		NOPICS=0x00100000,
		NO3DOUTERBORDER=0x00200000,
		DELEGATESIDOFDISPATCH=0x00400000
	}
	/// <summary>
	/// The failure codes exceed int.MaxValue as unsigned hex, so unchecked casts store them as
	/// negative ints. S_FALSE is a nonzero success code that MSHTML reads as "not handled, use the
	/// default".
	/// </summary>
	internal struct HRESULT
	{
		public const int S_OK=0x00000000;
		public const int S_FALSE=0x00000001;
		public const int E_NOTIMPL=unchecked((int)0x80004001);
		public const int E_INVALIDARG=unchecked((int)0x80070057);
		public const int E_NOINTERFACE=unchecked((int)0x80004002);
		public const int E_FAIL=unchecked((int)0x80004005);
		public const int E_UNEXPECTED=unchecked((int)0x8000FFFF);
	}
	/// <summary>
	/// Byte-backed; members are numbered from 0 in declaration order.
	/// </summary>
	public enum EncodingType:byte
	{
		UTF7, UTF8, Unicode, ASCII, WindowsCurrent
	}	
	public enum CommandStatus:byte
	{
		Unsupported,Disabled,Enabled,EnabledAndToggledOn,Unknown
	}
	/// <summary>
	/// IUnknown-based with this interface ID; reordering, adding or removing methods shifts the
	/// vtable and makes MSHTML call the wrong method.
	/// </summary>
	[
	 Guid("C4D244B0-D43E-11CF-893B-00AA00BDCE1A"),
	 InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
	 ComImport,ComVisible(true)
	]
	public interface IDocHostShowUI
	{	
		/// <summary>
		/// Returning S_OK means the host showed the message itself; S_FALSE lets MSHTML show its
		/// own dialog.
		/// </summary>
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int ShowMessage(
			  [In]IntPtr hwnd,
			  [In][MarshalAs(UnmanagedType.LPWStr)]string lpStrText,
			  [In][MarshalAs(UnmanagedType.LPWStr)]string lpstrCaption, 
			  [In]uint dwType, 
			  [In][MarshalAs(UnmanagedType.LPWStr)]string lpStrHelpFile, 
			  [In]uint dwHelpContext, 
			  [Out]IntPtr lpresult);
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int ShowHelp(
			[In]IntPtr hwnd, 
			[In][MarshalAs(UnmanagedType.LPWStr)]string lpHelpFile, 
			[In]uint uCommand, 
			[In]uint dwData, 
			[In]mshtml.tagPOINT ptMouse, 
			[Out][MarshalAs(UnmanagedType.IDispatch)]object pDispatchObjectHit);
		
	}
	/// <summary>
	/// Method order mirrors the native interface; every method returns an HRESULT that MSHTML
	/// reads, where S_OK usually means the host handled the call and S_FALSE falls back to the
	/// default behavior.
	/// </summary>
	[ComImport,Guid("BD3F23C0-D43E-11CF-893B-00AA00BDCE1A"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown),ComVisible(true)
 	]
	public interface IDocHostUIHandler
	{
		/// <summary>
		/// Returning S_OK suppresses MSHTML's own context menu; S_FALSE lets it appear.
		/// </summary>
		[PreserveSig]		
		[return: MarshalAs(UnmanagedType.I4)]
		
		int ShowContextMenu(				
			uint dwID, 
			ref mshtml.tagPOINT ppt, 
			[MarshalAs(UnmanagedType.IUnknown)]object pcmdtReserved,
			[MarshalAs(UnmanagedType.IDispatch)]object pdispReserved);
		/// <summary>
		/// The host fills the passed structure, such as flags from DOCHOSTUIFLAG and a
		/// DOCHOSTUIDBLCLICK value, and the [In,Out] marshaling copies those values back to MSHTML.
		/// </summary>
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int GetHostInfo(
			[In,Out] DOCHOSTUIINFO info);
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int ShowUI(
			[In,MarshalAs(UnmanagedType.I4)]int dwID,
			[In,MarshalAs(UnmanagedType.Interface)]IOleInPlaceActiveObject activeObject,
			[In,MarshalAs(UnmanagedType.Interface)]object commandTarget,
			[In,MarshalAs(UnmanagedType.Interface)]IOleInPlaceFrame frame,
			[In,MarshalAs(UnmanagedType.Interface)]object doc);
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int HideUI();
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int UpdateUI();		
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int EnableModeless(
			[In, MarshalAs(UnmanagedType.Bool)] bool fEnable);
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int OnDocWindowActivate([In,MarshalAs(UnmanagedType.Bool)]bool fActivate);
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int OnFrameWindowActivate([In,MarshalAs(UnmanagedType.Bool)]bool fActivate);

		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int ResizeBorder(
			[In] RECT prcBorder, 
			[In,MarshalAs(UnmanagedType.Interface)]IntPtr pUIWindow,
			[In,MarshalAs(UnmanagedType.Bool)]bool fFrameWindow);		
		[PreserveSig]
		[return: MarshalAs(UnmanagedType.I4)]
		int TranslateAccelerator(
			[In] MSG msg, 
			[In] ref Guid group, 
			[In,MarshalAs(UnmanagedType.I4)] int nCmdID);		
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int GetOptionKeyPath([Out]out IntPtr  pbstrKey, [In,MarshalAs(UnmanagedType.U4)] uint dw);
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int GetDropTarget([In,MarshalAs(UnmanagedType.Interface)]object pDropTarget, [MarshalAs(UnmanagedType.Interface)]out object ppDropTarget);
		/// <summary>
		/// The object returned here is what page script reaches as window.external.
		/// </summary>
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int GetExternal([MarshalAs(UnmanagedType.Interface)]out object ppDispatch);
		/// <summary>
		/// Returning S_FALSE leaves the URL unchanged; S_OK with a new string redirects the
		/// navigation.
		/// </summary>
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int TranslateUrl([In,MarshalAs(UnmanagedType.U4)]  int dwTranslate, [In,MarshalAs(UnmanagedType.LPWStr)] string strURLIn, [MarshalAs(UnmanagedType.LPWStr)]out string pstrURLOut);
		[PreserveSig]
		[return:MarshalAs(UnmanagedType.I4)]
		int FilterDataObject([In,MarshalAs(UnmanagedType.Interface)] object pDO, [MarshalAs(UnmanagedType.Interface)]out object ppDORet );
	
	}
	#region delegates
	/// <summary>
	/// Event signatures for navigation, HTML element events, key presses, pre-navigation and editor
	/// shortcuts.
	/// </summary>
	public delegate void HtmlNavigateEventHandler(object s, HtmlNavigateEventArgs e);
	public delegate void HtmlEventHandler(object s, HtmlEventArgs e);
	public delegate void HtmlKeyPressHandler(object sender, HtmlKeyPressEventArgs e);
	public delegate void BeforeNavigateEventHandler(object s, BeforeNavigateEventArgs e);
	public delegate void BeforeShortcutEventHandler(HtmlEditor h, BeforeShortcutEventArgs e);
	#endregion
	public enum ELEMENT_CORNER 
	{
		ELEMENT_CORNER_NONE  = 0,
		ELEMENT_CORNER_TOP  = 1,
		ELEMENT_CORNER_LEFT  = 2,
		ELEMENT_CORNER_BOTTOM  = 3,
		ELEMENT_CORNER_RIGHT  = 4,
		ELEMENT_CORNER_TOPLEFT  = 5,
		ELEMENT_CORNER_TOPRIGHT  = 6,
		ELEMENT_CORNER_BOTTOMLEFT  = 7,
		ELEMENT_CORNER_BOTTOMRIGHT  = 8,
		/// <summary>
		/// The max member keeps the enum's values across the full 32-bit range, matching the native
		/// enum's size.
		/// </summary>
		ELEMENT_CORNER_Max = unchecked((int)0x7FFFFFFF),
	};
	/// <summary>
	/// Standard advise sink interface ID; its methods also follow native vtable order.
	/// </summary>
	[Guid("0000010f-0000-0000-C000-000000000046")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IAdviseSink
	{
		void OnDataChange([In]object pFormatetc,[In]object pStgmed);
		void OnViewChange([In][MarshalAs(UnmanagedType.U4)]int dwAspect,[In][MarshalAs(UnmanagedType.I4)]int lindex);
		void OnRename([In][MarshalAs(UnmanagedType.Interface)]System.Runtime.InteropServices.UCOMIMoniker pmk);
		void OnSave();
		void OnClose();
	}
}
