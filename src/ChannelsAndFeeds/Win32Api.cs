/*
 * Declares native Windows calls: GDI copy and stretch between device contexts, creating and
 * deleting a device context, shell file icons, SendMessage and DestroyIcon, plus flags for
 * SHGetFileInfo.
 */
using System.Runtime.InteropServices;

namespace ChannelsAndFeeds
{
	public class Win32Api
	{
		/// <summary>
		/// SHGFI_ICON is combined with the large or small flag to choose the icon size.
		/// </summary>
		public const uint SHGFI_ICON = 0x000000100;     // get icon
		public const uint SHGFI_LARGEICON = 0x000000000;    // get large icon
		public const uint SHGFI_SMALLICON = 0x000000001;    // get small icon

		[DllImport("gdi32.dll")] 
		public static extern bool BitBlt(System.IntPtr hdcDst, int xDst, int yDst, int cx, int cy, System.IntPtr hdcSrc, int xSrc, int ySrc, uint ulRop);

		[DllImport("gdi32.dll")]
		public static extern bool StretchBlt(System.IntPtr hdcDst, int xDst, int yDst, int cx, int cy, System.IntPtr hdcSrc, int xSrc, int ySrc, int cxSrc, int cySrc, uint ulRop);
		
		[DllImport("gdi32.dll")]
		public static extern System.IntPtr CreateDC(System.IntPtr lpszDriver, string lpszDevice, System.IntPtr lpszOutput, System.IntPtr lpInitData);

		[DllImport("gdi32.dll")] 
		public static extern System.IntPtr DeleteDC(System.IntPtr hdc);

		[DllImport("shell32.dll")]
		public static extern System.IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

		[DllImport("User32.dll")]
		public static extern int SendMessage(System.IntPtr hWnd, int wMsg, int wParam, int lParam);

		[DllImport("User32.dll")]
		public static extern bool DestroyIcon(System.IntPtr hIcon);

		/// <summary>
		/// Mirrors the native SHFILEINFO; the fixed string sizes of 260 and 80 keep the marshalled
		/// layout matching the native one. An icon handle returned in hIcon belongs to the caller,
		/// who releases it with DestroyIcon.
		/// </summary>
		public struct SHFILEINFO
		{
			public System.IntPtr	hIcon;
			public int				iIcon;
			public uint				dwAttributes;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] 
			public string           szDisplayName;
			
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] 
			public string           szTypeName;
		};
	}
}
