using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.IO;

namespace AviWorksheet
{
	//avi仕事
	public class AviWork
	{
		/// <summary>
		/// Compressor settings used when no dialog is shown during the write; filled by the
		/// dialog-only constructor or passed in by the caller.
		/// </summary>
		private AviInstruments.AVICOMPRESSOPTIONS selectVideoCompressorFromDialog;

		public string fileName = "";

		private Bitmap selectedFrame = null;

		private int aviFile = 0;

		private int countFrames = 0;

		private int frameSize = 0;

		private int frameRate = 0;

		private int width = 0;

		private int height = 0;

		private short countBitsPerPixel = 0;

		private IntPtr uncompressedAviStream = IntPtr.Zero;

		private IntPtr compressedAviStream = IntPtr.Zero;

		private bool isCompressedAviStream = false;

		private bool isVideoCompressorDialog = false;

		/// <summary>
		/// The _old fields describe the existing file being read; the others describe the temp file
		/// being written. Frames are copied from one to the other.
		/// </summary>
		private int aviFile_old = 0;

		private int countFrames_old = 0;

		private int getFrameObject_old = 0;

		private int frameSize_old = 0;

		private int frameRate_old = 0;

		private int width_old = 0;

		private int height_old = 0;

		private short countBitsPerPixel_old = 0;

		private IntPtr aviStream_old = IntPtr.Zero;

		/// <summary>
		/// Rewrites fileName with every existing frame followed by newFrame, all resized to
		/// new_width x new_height. A width or height of 0 keeps each frame's own size. The work
		/// goes to fileName + "_Temp.avi", which Close moves over the original.
		/// </summary>
		public AviWork (string fileName, ref Bitmap newFrame, int new_width, int new_height, int frameRate, bool isCompressed, bool isVideoCompressorDialog)
		{
			AviInstruments.AVIFileInit ();
			this.fileName = fileName;
			this.frameRate = frameRate;
			this.isCompressedAviStream = isCompressed;
			this.isVideoCompressorDialog = isVideoCompressorDialog;
			try {
				// Clears read-only so the open below and the later delete and move can succeed. A
				// missing file throws, which is ignored.
				File.SetAttributes (this.fileName, System.IO.FileAttributes.Normal);
			} catch {
			}
			// A nonzero err means there is no readable existing file, so the else branch writes a
			// file holding only the new frame.
			int err = AviInstruments.AVIFileOpen (ref this.aviFile_old, this.fileName, 2, 0);
			try {
				// Removes any temp file left over from an earlier run, because the open below has
				// to create it fresh.
				File.SetAttributes ((this.fileName + "_Temp.avi"), System.IO.FileAttributes.Normal);
				File.Delete ((this.fileName + "_Temp.avi"));
			} catch {
			}
			int err1 = AviInstruments.AVIFileOpen (ref this.aviFile, (this.fileName + "_Temp.avi"), 4097, 0);
			if ((err1 != 0)) {
				throw new Exception("Can't Create Temp Avi File!");
			}
			if ((err == 0)) {
				this.GetBitmap_Init ();
				// Frame 0 is read on its own because AddFrame_Init takes the stream's size and bit
				// depth from the first resized frame. Every later frame is then written against
				// that format.
				this.GetBitmap (0);
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame_Init ();
				this.AddFrame ();
				for (int i = 1; (i < this.countFrames_old); i++) {
					this.GetBitmap (i);
					this.ResizeSelectedFrame (new_width, new_height);
					this.AddFrame ();
				}
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose ();
				}
				// newFrame now belongs to this object: it is resized, which disposes it when the
				// size differs, or it is disposed by Close. The caller's reference is left
				// pointing at a disposed bitmap.
				this.selectedFrame = newFrame;
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame ();
			}
			else {
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose ();
				}
				this.selectedFrame = newFrame;
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame_Init ();
				this.AddFrame ();
			}
			this.Close ();
		}

		/// <summary>
		/// Same as the constructor above, but compression uses the given options instead of showing
		/// a dialog when isVideoCompressorDialog is false.
		/// </summary>
		public AviWork (string fileName, ref Bitmap newFrame, int new_width, int new_height, int frameRate, bool isCompressed, bool isVideoCompressorDialog, ref AviInstruments.AVICOMPRESSOPTIONS selectVideoCompressorFromDialog)
		{
			AviInstruments.AVIFileInit ();
			this.fileName = fileName;
			this.frameRate = frameRate;
			this.isCompressedAviStream = isCompressed;
			this.isVideoCompressorDialog = isVideoCompressorDialog;
			this.selectVideoCompressorFromDialog = selectVideoCompressorFromDialog;
			try {
				File.SetAttributes (this.fileName, System.IO.FileAttributes.Normal);
			} catch {
			}
			int err = AviInstruments.AVIFileOpen (ref this.aviFile_old, this.fileName, 2, 0);
			try {
				File.SetAttributes ((this.fileName + "_Temp.avi"), System.IO.FileAttributes.Normal);
				File.Delete ((this.fileName + "_Temp.avi"));
			} catch {
			}
			int err1 = AviInstruments.AVIFileOpen (ref this.aviFile, (this.fileName + "_Temp.avi"), 4097, 0);
			if ((err1 != 0)) {
				throw new Exception("Can't Create Temp Avi File!");
			}
			if ((err == 0)) {
				this.GetBitmap_Init ();
				this.GetBitmap (0);
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame_Init ();
				this.AddFrame ();
				for (int i = 1; (i < this.countFrames_old); i++) {
					this.GetBitmap (i);
					this.ResizeSelectedFrame (new_width, new_height);
					this.AddFrame ();
				}
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose ();
				}
				this.selectedFrame = newFrame;
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame ();
			}
			else {
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose ();
				}
				this.selectedFrame = newFrame;
				this.ResizeSelectedFrame (new_width, new_height);
				this.AddFrame_Init ();
				this.AddFrame ();
			}
			this.Close ();
		}

		/// <summary>
		/// Fills aviFileStat with the first video stream's width, height, rate, frame size, bit
		/// depth and frame count. Throws if the file or stream can't be opened.
		/// </summary>
		public AviWork (string fileName, ref string aviFileStat)
		{
			int aviFile = 0;
			IntPtr aviStream = IntPtr.Zero;
			int err = 0;

			AviInstruments.AVIFileInit ();
			err = AviInstruments.AVIFileOpen (ref aviFile, fileName, 2, 0);
			if ((err != 0)) {
				throw new Exception("error for AVIFileOpen");
			}
			err = AviInstruments.AVIFileGetStream (aviFile, out aviStream, AviInstruments.streamtypeVIDEO, 0);
			if ((err != 0)) {
				AviInstruments.AVIFileRelease (aviFile);
				throw new Exception(("Exception in AVIFileGetStream: " + err.ToString()));
			}
			// Start plus length gives the index one past the last frame. It equals the frame count
			// only when the stream starts at 0.
			int countFrames = (AviInstruments.AVIStreamStart (aviStream.ToInt32()) + AviInstruments.AVIStreamLength (aviStream.ToInt32()));
			AviInstruments.BITMAPINFOHEADER strf = default(AviInstruments.BITMAPINFOHEADER);
			int size = Marshal.SizeOf (strf);
			AviInstruments.AVIStreamReadFormat (aviStream, 0, ref strf, ref size);
			AviInstruments.AVISTREAMINFO streamInfo = this.GetStreamInfo (aviStream);
			aviFileStat = ("Width: " + (int)streamInfo.rcFrame.right);
			aviFileStat = (aviFileStat + ("\r\nHeight: " + (int)streamInfo.rcFrame.bottom));
			aviFileStat = (aviFileStat + ("\r\nFrame Rate: " + streamInfo.dwRate));
			aviFileStat = (aviFileStat + ("\r\nFrame Size: " + strf.biSizeImage));
			aviFileStat = (aviFileStat + ("\r\nBits Per Pixel: " + strf.biBitCount));
			aviFileStat = (aviFileStat + ("\r\nCount of Frames: " + countFrames));
			if ((aviStream != IntPtr.Zero)) {
				AviInstruments.AVIStreamRelease (aviStream);
				aviStream = IntPtr.Zero;
			}
			if ((0 != aviFile)) {
				AviInstruments.AVIFileRelease (aviFile);
				aviFile = 0;
			}
			AviInstruments.AVIFileExit ();
		}

		public AviWork (ref AviInstruments.AVICOMPRESSOPTIONS selectVideoCompressorFromDialog)
		{
			// Opens a temporary one-stream file only so the compressor dialog has a stream to
			// configure. The file is deleted afterwards and only the chosen options are returned.
			string tmp = Path.Combine(Path.GetTempPath(), "_temp_123454321ff43211.avi");
			int err = 0;
			int aviFile = 0;
			IntPtr aviStream = IntPtr.Zero;
			AviInstruments.AVIFileInit ();
			try {
				File.SetAttributes (tmp, System.IO.FileAttributes.Normal);
				File.Delete (tmp);
			} catch {
			}
			err = AviInstruments.AVIFileOpen (ref aviFile, tmp, 4097, 0);
			if ((err != 0)) {
				throw new Exception("Can't Create Temp Avi File for Video Compressor Selecting Dialog!");
			}
			AviInstruments.AVISTREAMINFO avis = default(AviInstruments.AVISTREAMINFO);
			avis.fccType = AviInstruments.mmioStringToFOURCC ("vids", 0);
			avis.fccHandler = AviInstruments.mmioStringToFOURCC ("CVID", 0);
			avis.dwFlags = 0;
			avis.dwCaps = 0;
			avis.wPriority = 0;
			avis.wLanguage = 0;
			avis.dwScale = 1;
			avis.dwRate = 1;
			avis.dwStart = 0;
			avis.dwLength = 0;
			avis.dwInitialFrames = 0;
			avis.dwSuggestedBufferSize = 0;
			avis.dwQuality = -1;
			avis.dwSampleSize = 0;
			avis.rcFrame.top = 0;
			avis.rcFrame.left = 0;
			avis.rcFrame.bottom = 0;
			avis.rcFrame.right = 0;
			avis.dwEditCount = 0;
			avis.dwFormatChangeCount = 0;
			avis.szName = new ushort[64];
			err = AviInstruments.AVIFileCreateStream (aviFile, out aviStream, ref avis);
			if ((err != 0)) {
				throw new Exception(("Exception in AVIFileCreateStream: " + err.ToString() + "for Video Commpressor Selecting Dialog"));
			}
			AviInstruments.AVICOMPRESSOPTIONS_CLASS opt = new AviInstruments.AVICOMPRESSOPTIONS_CLASS();
			opt.fccType = (uint)AviInstruments.streamtypeVIDEO;
			opt.lpParms = IntPtr.Zero;
			opt.lpFormat = IntPtr.Zero;
			// The chosen options are copied out into the struct below and then handed back through
			// the ref parameter. They are not freed here: their format and parameter buffers go
			// with them to the caller, who compresses with them later.
			AviInstruments.AVISaveOptions (IntPtr.Zero, 3, 1, ref aviStream, ref opt);
			this.selectVideoCompressorFromDialog = opt.ToStruct ();
			selectVideoCompressorFromDialog = this.selectVideoCompressorFromDialog;
			if ((aviStream != IntPtr.Zero)) {
				AviInstruments.AVIStreamRelease (aviStream);
				aviStream = IntPtr.Zero;
			}
			if ((0 != aviFile)) {
				AviInstruments.AVIFileRelease (aviFile);
				aviFile = 0;
			}
			AviInstruments.AVIFileExit ();
			try {
				File.SetAttributes (tmp, System.IO.FileAttributes.Normal);
				File.Delete (tmp);
			} catch {
			}
		}

		private AviInstruments.AVISTREAMINFO GetStreamInfo (IntPtr aviStream)
		{
			AviInstruments.AVISTREAMINFO streamInfo = default(AviInstruments.AVISTREAMINFO);
			int err = AviInstruments.AVIStreamInfo (aviStream.ToInt32(), ref streamInfo, Marshal.SizeOf(streamInfo));
			if ((err != 0)) {
				throw new Exception(("Exception in VideoStreamInfo: " + err.ToString()));
			}
			return streamInfo;
		}

		/// <summary>
		/// Does nothing when either size is 0. Otherwise it replaces selectedFrame with a 24bpp
		/// copy scaled to the target size, keeping the DPI, and disposes the old bitmap.
		/// </summary>
		private void ResizeSelectedFrame (int new_width, int new_height)
		{
			if (((new_width != 0) 
						&& (new_height != 0))) {
				Bitmap bm = new Bitmap(new_width, new_height, PixelFormat.Format24bppRgb);
				bm.SetResolution(this.selectedFrame.HorizontalResolution, this.selectedFrame.VerticalResolution);
				Graphics graphics = Graphics.FromImage(bm);
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(this.selectedFrame, new Rectangle(0, 0, new_width, new_height), new Rectangle(0, 0, this.selectedFrame.Width, this.selectedFrame.Height), GraphicsUnit.Pixel);
				graphics.Dispose();
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose();
				}
				this.selectedFrame = bm;
			}
		}

		/// <summary>
		/// Must run before the first AddFrame: it records the first frame's size and dimensions,
		/// and the 24-bit depth that AddFrame writes, then creates the stream with them. Later
		/// frames are not checked against these values.
		/// </summary>
		private void AddFrame_Init ()
		{
			BitmapData bitmapData = this.selectedFrame.LockBits(new Rectangle(0, 0, this.selectedFrame.Width, this.selectedFrame.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			// Stride is padded to 4 bytes. For example, a 24bpp frame 101 pixels wide has a stride
			// of 304, so a 50-row frame is 15200 bytes.
			this.frameSize = (bitmapData.Stride * bitmapData.Height);
			this.width = this.selectedFrame.Width;
			this.height = this.selectedFrame.Height;
			this.countBitsPerPixel = this.ConvertPixelFormatToBitCount(bitmapData.PixelFormat);
			this.selectedFrame.UnlockBits(bitmapData);
			this.CreateStream();
		}

		private void AddFrame ()
		{
			// Flips the bitmap vertically so its top-down rows become the bottom-up order of a
			// positive-height DIB. The flip stays on selectedFrame.
			this.selectedFrame.RotateFlip(RotateFlipType.RotateNoneFlipY);
			// Locked as 24bpp whatever the source format, as AddFrame_Init locked the first frame
			// for the header.
			BitmapData bitmapData = this.selectedFrame.LockBits(new Rectangle(0, 0, this.selectedFrame.Width, this.selectedFrame.Height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);				
			// countFrames is the write position, so frames land in call order starting at 0.
			int err = AviInstruments.AVIStreamWrite((isCompressedAviStream ? compressedAviStream : uncompressedAviStream), this.countFrames, 1, bitmapData.Scan0, (bitmapData.Stride * bitmapData.Height), 0, 0, 0);
			if ((err != 0)) {
				throw new Exception("AVIStreamWrite");
			}
			this.selectedFrame.UnlockBits(bitmapData);
			this.countFrames++;
		}

		private void CreateStream ()
		{
			AviInstruments.AVISTREAMINFO avis = default(AviInstruments.AVISTREAMINFO);
			avis.fccType = AviInstruments.mmioStringToFOURCC ("vids", 0);
			avis.fccHandler = AviInstruments.mmioStringToFOURCC ("CVID", 0);
			avis.dwFlags = 0;
			avis.dwCaps = 0;
			avis.wPriority = 0;
			avis.wLanguage = 0;
			avis.dwScale = 1;
			// dwScale 1 makes the rate frames per second. For example, a frameRate of 25 gives 25
			// fps.
			avis.dwRate = this.frameRate;
			avis.dwStart = 0;
			avis.dwLength = 0;
			avis.dwInitialFrames = 0;
			avis.dwSuggestedBufferSize = this.frameSize;
			avis.dwQuality = -1;
			avis.dwSampleSize = 0;
			avis.rcFrame.top = 0;
			avis.rcFrame.left = 0;
			avis.rcFrame.bottom = (uint) this.height;
			avis.rcFrame.right = (uint) this.width;
			avis.dwEditCount = 0;
			avis.dwFormatChangeCount = 0;
			avis.szName = new ushort[64];
			int err = AviInstruments.AVIFileCreateStream(this.aviFile, out uncompressedAviStream, ref avis);
			if ((err != 0)) {
				throw new Exception("Exception in AVIFileCreateStream: " + err.ToString());
			}
			if ((this.isCompressedAviStream == true)) {
				this.CreateCompressedStream();
			}
			else {
				this.SetFormat();
			}
		}

		/// <summary>
		/// Wraps the uncompressed stream in a compressor. Frames are then written and the format
		/// set through compressedAviStream.
		/// </summary>
		private void CreateCompressedStream ()
		{
			int err = 0;
			AviInstruments.AVICOMPRESSOPTIONS opts;
			AviInstruments.AVICOMPRESSOPTIONS_CLASS opt = null;
			// With no dialog, selectVideoCompressorFromDialog is used; if it was never set it
			// stays at its default value.
			if ((this.isVideoCompressorDialog == false)) {
				opts = this.selectVideoCompressorFromDialog;
			}
			else {
				opt = new AviInstruments.AVICOMPRESSOPTIONS_CLASS();
				opt.fccType = (uint)AviInstruments.streamtypeVIDEO;
				opt.lpParms = IntPtr.Zero;
				opt.lpFormat = IntPtr.Zero;
				AviInstruments.AVISaveOptions(IntPtr.Zero, 3, 1, ref uncompressedAviStream, ref opt);
				opts = opt.ToStruct();
			}
			err = AviInstruments.AVIMakeCompressedStream (out compressedAviStream, uncompressedAviStream, ref opts, 0);
			// The chosen format and parameters are freed only once the compressor has taken them.
			if ((opt != null)) {
				AviInstruments.AVISaveOptionsFree(1, ref opt);
			}
			if ((err != 0)) {
				throw new Exception("Exception in AVIMakeCompressedStream: " + err.ToString());
			}
			this.SetFormat();
		}

		private void SetFormat ()
		{
			AviInstruments.BITMAPINFOHEADER hdr = default(AviInstruments.BITMAPINFOHEADER);
			hdr.biSize = Marshal.SizeOf(hdr);
			hdr.biWidth = this.width;
			hdr.biHeight = this.height;
			hdr.biPlanes = 1;
			hdr.biBitCount = this.countBitsPerPixel;
			hdr.biSizeImage = this.frameSize;
			int err = AviInstruments.AVIStreamSetFormat((isCompressedAviStream ? compressedAviStream : uncompressedAviStream), 0, ref hdr, hdr.biSize);
			if ((err != 0)) {
				throw new Exception(("Error in VideoStreamSetFormat: " + err.ToString()));
			}
		}

		/// <summary>
		/// Reads the bit depth from the enum name. For example, "Format24bppRgb" gives "24", and
		/// "Format8bppIndexed" gives "8b", where the second character isn't a digit, so 8 is used.
		/// </summary>
		private short ConvertPixelFormatToBitCount (PixelFormat format)
		{
			string fStr = format.ToString();
			if ((fStr.Substring(0, 6) != "Format")) {
				throw new Exception(("Unknown pixel format: " + fStr));
			}
			fStr = fStr.Substring(6, 2);
			short bitCount = 0;
			if ((!char.IsNumber(fStr[1]))) {
				bitCount = short.Parse(fStr[0].ToString());
			}
			else {
				bitCount = short.Parse(fStr);
			}
			return bitCount;
		}

		/// <summary>
		/// Opens a decompressor that delivers frames from the old stream as uncompressed DIBs at
		/// its native size and bit depth.
		/// </summary>
		private void GetBitmap_Init ()
		{
			int err = AviInstruments.AVIFileGetStream(this.aviFile_old, out this.aviStream_old, AviInstruments.streamtypeVIDEO, 0);
			if ((err != 0)) {
				throw new Exception(("Exception in AVIFileGetStream: " + err.ToString()));
			}
			AviInstruments.BITMAPINFOHEADER strf = default(AviInstruments.BITMAPINFOHEADER);
			int size = Marshal.SizeOf(strf);
			AviInstruments.AVIStreamReadFormat(this.aviStream_old, 0, ref strf, ref size);
			AviInstruments.AVISTREAMINFO streamInfo = this.GetStreamInfo(this.aviStream_old);
			this.frameRate_old = streamInfo.dwRate;
			this.width_old = (int) streamInfo.rcFrame.right;
			this.height_old = (int) streamInfo.rcFrame.bottom;
			this.frameSize_old = strf.biSizeImage;
			this.countBitsPerPixel_old = strf.biBitCount;
			this.countFrames_old = (AviInstruments.AVIStreamStart(this.aviStream_old.ToInt32()) + AviInstruments.AVIStreamLength(this.aviStream_old.ToInt32()));
			AviInstruments.BITMAPINFOHEADER hdr = default(AviInstruments.BITMAPINFOHEADER);
			int size_head = Marshal.SizeOf(hdr);
			hdr.biBitCount = this.countBitsPerPixel_old;
			hdr.biClrImportant = 0;
			hdr.biClrUsed = 0;
			hdr.biCompression = 0;
			hdr.biHeight = (int) streamInfo.rcFrame.bottom;
			hdr.biWidth = (int) streamInfo.rcFrame.right;
			hdr.biPlanes = 1;
			hdr.biSize = size_head;
			hdr.biXPelsPerMeter = 0;
			hdr.biYPelsPerMeter = 0;
			this.getFrameObject_old = AviInstruments.AVIStreamGetFrameOpen(this.aviStream_old, ref hdr);
			if ((this.getFrameObject_old == 0)) {
				throw new Exception("Exception in VideoStreamGetFrameOpen!");
			}
		}

		private void GetBitmap (int position)
		{
			// position equal to countFrames_old passes this check, so callers must stop one below
			// it, as the copy loop does.
			if ((position > this.countFrames_old)) {
				throw new Exception(("Invalid frame position: " + position));
			}
			int start = AviInstruments.AVIStreamStart(this.aviStream_old.ToInt32());
			// The return value is a pointer to a packed DIB (header then pixels), or 0 on failure.
			// It is read as memory through dib.
			IntPtr dib = AviInstruments.AVIStreamGetFrame(this.getFrameObject_old, (start + position));
			AviInstruments.BITMAPINFOHEADER hdr = default(AviInstruments.BITMAPINFOHEADER);
			if ((dib == IntPtr.Zero)) {
				throw new Exception("Exception in VideoStreamGetFrame");
			}
			hdr = ((AviInstruments.BITMAPINFOHEADER)(Marshal.PtrToStructure(dib, hdr.GetType())));
			if ((hdr.biSizeImage < 1)) {
				throw new Exception("Exception in VideoStreamGetFrame");
			}
			byte[] rgb;
			long pos = (dib.ToInt64() + Marshal.SizeOf(hdr));
			if ((hdr.biBitCount < 16)) {
				// Below 16 bpp a palette follows the header, so PALETTE_SIZE extra bytes are
				// copied along with the pixels.
				rgb = new byte[(hdr.biSizeImage + AviInstruments.PALETTE_SIZE)];
			}
			else {
				rgb = new byte[hdr.biSizeImage];
			}
			for (int i = 0; (i < rgb.Length); i++) {
				rgb[i] = Marshal.ReadByte(new IntPtr(pos));
				pos++;
			}
			byte[] infoheader = new byte[Marshal.SizeOf(hdr)];
			IntPtr ip = Marshal.AllocHGlobal(infoheader.Length);
			Marshal.StructureToPtr(hdr, ip, false);
			pos = ip.ToInt64();
			for (int i = 0; (i < infoheader.Length); i++) {
				infoheader[i] = Marshal.ReadByte(new IntPtr(pos));
				pos++;
			}
			Marshal.FreeHGlobal(ip);
			AviInstruments.BITMAPFILEHEADER bfh = default(AviInstruments.BITMAPFILEHEADER);
			// 0x4D42 is "BM" in little-endian. A file header is written in front of the DIB so
			// Image.FromStream can decode it as a .bmp.
			bfh.bfType = 0x4D42;
			bfh.bfSize = (55 + hdr.biSizeImage);
			bfh.bfReserved1 = 0;
			bfh.bfReserved2 = 0;
			bfh.bfOffBits = (Marshal.SizeOf(hdr) + Marshal.SizeOf(bfh));
			if ((hdr.biBitCount < 16)) {
				bfh.bfOffBits = (bfh.bfOffBits + AviInstruments.PALETTE_SIZE);
			}
			// The Bitmap is read from the start of the stream, and needs the stream as long as it
			// lives, so the stream is left open for the garbage collector to take with it.
			BinaryWriter bw = new BinaryWriter(new MemoryStream());
			bw.Write(bfh.bfType);
			bw.Write(bfh.bfSize);
			bw.Write(bfh.bfReserved1);
			bw.Write(bfh.bfReserved2);
			bw.Write(bfh.bfOffBits);
			bw.Write(infoheader);
			bw.Write(rgb);
			if ((selectedFrame != null)) {
				selectedFrame.Dispose();
			}
			bw.BaseStream.Position = 0;
			selectedFrame = ((Bitmap)(System.Drawing.Image.FromStream(bw.BaseStream)));
			// libgdiplus reads a .bmp at 0 dpi, where ResizeSelectedFrame's SetResolution fails;
			// GDI+ on Windows reads these frames at 96 dpi.
			if ((selectedFrame.HorizontalResolution == 0)) {
				selectedFrame.SetResolution(96, 96);
			}
		}

		/// <summary>
		/// Releases every handle and the current frame, then replaces fileName with the temp file.
		/// Each release ignores its own errors; a failed replace is thrown, with the original
		/// still in place.
		/// </summary>
		public void Close ()
		{
			try {
				if ((this.isCompressedAviStream == true)) {
					AviInstruments.AVIStreamRelease(this.compressedAviStream);
					this.compressedAviStream = IntPtr.Zero;
				}
			}
			catch {
			}
			try {
				if ((this.uncompressedAviStream != IntPtr.Zero)) {
					AviInstruments.AVIStreamRelease(this.uncompressedAviStream);
					this.uncompressedAviStream = IntPtr.Zero;
				}
			}
			catch {
			}
			try {
				if ((this.aviStream_old != IntPtr.Zero)) {
					AviInstruments.AVIStreamRelease(this.aviStream_old);
					this.aviStream_old = IntPtr.Zero;
				}
			}
			catch {
			}
			try {
				if ((this.getFrameObject_old != 0)) {
					AviInstruments.AVIStreamGetFrameClose(this.getFrameObject_old);
					this.getFrameObject_old = 0;
				}
			}
			catch {
			}
			try {
				if ((this.aviFile != 0)) {
					AviInstruments.AVIFileRelease(this.aviFile);
					this.aviFile = 0;
				}
			}
			catch {
			}
			try {
				if ((this.aviFile_old != 0)) {
					AviInstruments.AVIFileRelease(this.aviFile_old);
					this.aviFile_old = 0;
				}
			}
			catch {
			}
			try {
				if ((this.selectedFrame != null)) {
					this.selectedFrame.Dispose();
				}
			}
			catch {
			}
			AviInstruments.AVIFileExit();
			if (File.Exists(this.fileName)) {
				File.Replace((this.fileName + "_Temp.avi"), this.fileName, null);
			}
			else {
				File.Move((this.fileName + "_Temp.avi"), this.fileName);
			}
		}
	}
}
