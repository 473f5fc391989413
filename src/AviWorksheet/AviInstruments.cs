using System;
using System.Runtime.InteropServices;

namespace AviWorksheet
{
	/// <summary>
	/// The Video for Windows functions and structures that AviWork calls (avifil32.dll, and
	/// mmioStringToFOURCC from winmm.dll).
	/// </summary>
	public class AviInstruments
	{
		/// <summary>
		/// "vids", the FOURCC of a video stream.
		/// </summary>
		public const int streamtypeVIDEO = 0x73646976;

		/// <summary>
		/// The bytes of a 256-colour palette behind a BITMAPINFOHEADER.
		/// </summary>
		public const int PALETTE_SIZE = 4 * 256;

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public uint left;
			public uint top;
			public uint right;
			public uint bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BITMAPFILEHEADER
		{
			public short bfType;
			public int bfSize;
			public short bfReserved1;
			public short bfReserved2;
			public int bfOffBits;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct AVISTREAMINFO
		{
			public int fccType;
			public int fccHandler;
			public int dwFlags;
			public int dwCaps;
			public short wPriority;
			public short wLanguage;
			public int dwScale;
			public int dwRate;
			public int dwStart;
			public int dwLength;
			public int dwInitialFrames;
			public int dwSuggestedBufferSize;
			public int dwQuality;
			public int dwSampleSize;
			public RECT rcFrame;
			public int dwEditCount;
			public int dwFormatChangeCount;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
			public ushort[] szName;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct AVICOMPRESSOPTIONS
		{
			public uint fccType;
			public uint fccHandler;
			public uint dwKeyFrameEvery;
			public uint dwQuality;
			public uint dwBytesPerSecond;
			public uint dwFlags;
			public IntPtr lpFormat;
			public uint cbFormat;
			public IntPtr lpParms;
			public uint cbParms;
			public uint dwInterleaveEvery;
		}

		/// <summary>
		/// AVICOMPRESSOPTIONS as a class, for AVISaveOptions, which takes a pointer to a pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class AVICOMPRESSOPTIONS_CLASS
		{
			public uint fccType;
			public uint fccHandler;
			public uint dwKeyFrameEvery;
			public uint dwQuality;
			public uint dwBytesPerSecond;
			public uint dwFlags;
			public IntPtr lpFormat;
			public uint cbFormat;
			public IntPtr lpParms;
			public uint cbParms;
			public uint dwInterleaveEvery;

			public AVICOMPRESSOPTIONS ToStruct()
			{
				AVICOMPRESSOPTIONS returnVar = new AVICOMPRESSOPTIONS();
				returnVar.fccType = this.fccType;
				returnVar.fccHandler = this.fccHandler;
				returnVar.dwKeyFrameEvery = this.dwKeyFrameEvery;
				returnVar.dwQuality = this.dwQuality;
				returnVar.dwBytesPerSecond = this.dwBytesPerSecond;
				returnVar.dwFlags = this.dwFlags;
				returnVar.lpFormat = this.lpFormat;
				returnVar.cbFormat = this.cbFormat;
				returnVar.lpParms = this.lpParms;
				returnVar.cbParms = this.cbParms;
				returnVar.dwInterleaveEvery = this.dwInterleaveEvery;
				return returnVar;
			}
		}

		[DllImport("avifil32.dll")]
		public static extern void AVIFileInit();

		[DllImport("avifil32.dll")]
		public static extern void AVIFileExit();

		[DllImport("avifil32.dll")]
		public static extern int AVIFileOpen(ref int ppfile, string szFile, int uMode, int pclsidHandler);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileRelease(int pfile);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileGetStream(int pfile, out IntPtr ppavi, int fccType, int lParam);

		[DllImport("avifil32.dll")]
		public static extern int AVIFileCreateStream(int pfile, out IntPtr ppavi, ref AVISTREAMINFO ptr_streaminfo);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamStart(int pavi);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamLength(int pavi);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamInfo(int pAVIStream, ref AVISTREAMINFO psi, int lSize);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamReadFormat(IntPtr aviStream, int lPos, ref BITMAPINFOHEADER lpFormat, ref int cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamSetFormat(IntPtr aviStream, int lPos, ref BITMAPINFOHEADER lpFormat, int cbFormat);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamWrite(IntPtr aviStream, int lStart, int lSamples, IntPtr lpBuffer, int cbBuffer, int dwFlags, int dummy1, int dummy2);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamRelease(IntPtr aviStream);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamGetFrameOpen(IntPtr pAVIStream, ref BITMAPINFOHEADER bih);

		[DllImport("avifil32.dll")]
		public static extern IntPtr AVIStreamGetFrame(int pGetFrameObj, int lPos);

		[DllImport("avifil32.dll")]
		public static extern int AVIStreamGetFrameClose(int pGetFrameObj);

		[DllImport("avifil32.dll")]
		public static extern int AVIMakeCompressedStream(out IntPtr ppsCompressed, IntPtr aviStream, ref AVICOMPRESSOPTIONS ao, int dummy);

		[DllImport("avifil32.dll")]
		static extern bool AVISaveOptions(IntPtr hwnd, int uiFlags, int nStreams, ref IntPtr ppavi, ref IntPtr plpOptions);

		[DllImport("avifil32.dll")]
		static extern int AVISaveOptionsFree(int nStreams, ref IntPtr plpOptions);

		// Mono 6.8 passes a blittable class by ref as neither a pointer to a pointer to its fields
		// nor unharmed, so these two take the options through a copy in unmanaged memory.
		public static bool AVISaveOptions(IntPtr hwnd, int uiFlags, int nStreams, ref IntPtr ppavi, ref AVICOMPRESSOPTIONS_CLASS plpOptions)
		{
			IntPtr options = Marshal.AllocHGlobal(Marshal.SizeOf(plpOptions));
			Marshal.StructureToPtr(plpOptions, options, false);
			bool result = AVISaveOptions(hwnd, uiFlags, nStreams, ref ppavi, ref options);
			Marshal.PtrToStructure(options, plpOptions);
			Marshal.FreeHGlobal(options);
			return result;
		}

		public static int AVISaveOptionsFree(int nStreams, ref AVICOMPRESSOPTIONS_CLASS plpOptions)
		{
			IntPtr options = Marshal.AllocHGlobal(Marshal.SizeOf(plpOptions));
			Marshal.StructureToPtr(plpOptions, options, false);
			int result = AVISaveOptionsFree(nStreams, ref options);
			Marshal.PtrToStructure(options, plpOptions);
			Marshal.FreeHGlobal(options);
			return result;
		}

		[DllImport("winmm.dll")]
		public static extern int mmioStringToFOURCC(string sz, int uFlags);
	}
}
