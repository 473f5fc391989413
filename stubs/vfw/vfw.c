/* Stand-in for Video for Windows (avifil32.dll, and mmioStringToFOURCC of winmm.dll), part of
   Windows and not on this machine: only the functions src/AviWorksheet/AviWork.cs calls, with the
   types of its declarations (AviInstruments.cs). It writes uncompressed DIB AVI files (RIFF AVI
   with hdrl, strl/strh/strf, movi and idx1) and reads back the first video stream of an AVI.
   There is no compressor here: AVISaveOptions answers with none chosen and
   AVIMakeCompressedStream hands frames on unchanged. Files, streams and frame readers are small
   integer handles, since AviWork keeps them in int. Paths are read as Windows reads them
   ('\' is a separator), as Mono does with MONO_IOMAP. The build makes libavifil32.so and
   libwinmm.so of this file. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

#define AVIERR_BADFORMAT 0x80044066
#define AVIERR_BADHANDLE 0x8004406C
#define AVIERR_FILEWRITE 0x8004406E
#define AVIERR_FILEOPEN 0x8004406F
#define AVIERR_NOCOMPRESSOR 0x80044071
#define AVIERR_NODATA 0x80044073
#define OF_CREATE 0x1000
#define FOURCC(s) ((uint32_t)(s)[0] | (uint32_t)(s)[1] << 8 | (uint32_t)(s)[2] << 16 | (uint32_t)(s)[3] << 24)

typedef struct { int32_t left, top, right, bottom; } RECT32;
typedef struct {
	uint32_t fccType, fccHandler, dwFlags, dwCaps;
	uint16_t wPriority, wLanguage;
	uint32_t dwScale, dwRate, dwStart, dwLength, dwInitialFrames, dwSuggestedBufferSize, dwQuality, dwSampleSize;
	RECT32 rcFrame;
	uint32_t dwEditCount, dwFormatChangeCount;
	uint16_t szName[64];
} AVISTREAMINFOW;
typedef struct { /* the strh chunk */
	uint32_t fccType, fccHandler, dwFlags;
	uint16_t wPriority, wLanguage;
	uint32_t dwInitialFrames, dwScale, dwRate, dwStart, dwLength, dwSuggestedBufferSize, dwQuality, dwSampleSize;
	int16_t left, top, right, bottom;
} AVIStreamHeader;
typedef struct { /* the avih chunk */
	uint32_t dwMicroSecPerFrame, dwMaxBytesPerSec, dwPaddingGranularity, dwFlags, dwTotalFrames,
		dwInitialFrames, dwStreams, dwSuggestedBufferSize, dwWidth, dwHeight, dwReserved[4];
} MainAVIHeader;
typedef struct {
	int32_t biSize, biWidth, biHeight;
	int16_t biPlanes, biBitCount;
	int32_t biCompression, biSizeImage, biXPelsPerMeter, biYPelsPerMeter, biClrUsed, biClrImportant;
} BITMAPINFOHEADER;
typedef struct {
	uint32_t fccType, fccHandler, dwKeyFrameEvery, dwQuality, dwBytesPerSecond, dwFlags;
	void *lpFormat;
	uint32_t cbFormat;
	void *lpParms;
	uint32_t cbParms, dwInterleaveEvery;
} AVICOMPRESSOPTIONS;

typedef struct { long offset, size; } Frame;
typedef struct {
	int used;
	FILE *out;                   /* set while the file is being written; written out on release */
	AVISTREAMINFOW info;
	int video, streamsSeen;      /* the video stream's number (from 1), strh chunks walked */
	char id[3];                  /* its chunk id prefix, "00" for the first stream */
	unsigned char *format;       /* strf: BITMAPINFOHEADER, and palette if any */
	long formatSize;
	unsigned char *data;         /* read: the whole file; written: the frames one after another */
	long dataSize;
	Frame *frame;
	int frames;
	unsigned char *dib;          /* the frame AVIStreamGetFrame handed out last */
} AviFile;

static AviFile files[32];
static int streams[256]; /* stream and frame-reader handles -> file handle, 0 when free */

static AviFile *file_of(int h) { return h > 0 && h < 32 && files[h].used ? &files[h] : NULL; }
static AviFile *stream_of(intptr_t h) { return h > 0 && h < 256 && streams[h] ? &files[streams[h]] : NULL; }

static int new_stream(int file)
{
	for (int s = 1; s < 256; s++)
		if (!streams[s]) {
			streams[s] = file;
			return s;
		}
	return 0;
}

static void add_frame(AviFile *a, long offset, long size)
{
	if (a->frames % 256 == 0)
		a->frame = realloc(a->frame, (a->frames + 256) * sizeof(Frame));
	a->frame[a->frames].offset = offset;
	a->frame[a->frames++].size = size;
}

static uint32_t rd32(const unsigned char *p) { return FOURCC(p); }

/* Walks the chunks from p to end, into RIFF and LIST chunks: the first video stream's strh and
   strf give its info and format, and its "##db"/"##dc" chunks are its frames in order. */
static void walk(AviFile *a, unsigned char *p, unsigned char *end)
{
	while (end - p >= 8) {
		unsigned char *data = p + 8;
		long size = rd32(p + 4) < (uint32_t)(end - data) ? (long)rd32(p + 4) : end - data;
		if (!memcmp(p, "RIFF", 4) || !memcmp(p, "LIST", 4))
			walk(a, data + 4, data + size);
		else if (!memcmp(p, "strh", 4)) {
			a->streamsSeen++;
			if (!a->video && size >= (long)sizeof(AVIStreamHeader) && !memcmp(data, "vids", 4)) {
				AVIStreamHeader h;
				memcpy(&h, data, sizeof h);
				a->video = a->streamsSeen;
				snprintf(a->id, sizeof a->id, "%02d", (a->video - 1) % 100);
				a->info.fccType = h.fccType;
				a->info.fccHandler = h.fccHandler;
				a->info.dwFlags = h.dwFlags;
				a->info.wPriority = h.wPriority;
				a->info.wLanguage = h.wLanguage;
				a->info.dwScale = h.dwScale;
				a->info.dwRate = h.dwRate;
				a->info.dwStart = h.dwStart;
				a->info.dwInitialFrames = h.dwInitialFrames;
				a->info.dwSuggestedBufferSize = h.dwSuggestedBufferSize;
				a->info.dwQuality = h.dwQuality;
				a->info.dwSampleSize = h.dwSampleSize;
				a->info.rcFrame = (RECT32){ h.left, h.top, h.right, h.bottom };
			}
		}
		else if (!memcmp(p, "strf", 4) && a->video && a->video == a->streamsSeen && !a->format && size >= (long)sizeof(BITMAPINFOHEADER)) {
			a->format = malloc(size);
			memcpy(a->format, data, size);
			a->formatSize = size;
		}
		else if (a->video && !memcmp(p, a->id, 2) && (!memcmp(p + 2, "db", 2) || !memcmp(p + 2, "dc", 2)))
			add_frame(a, data - a->data, size);
		p = data + size + (size & 1);
	}
}

static void put(FILE *f, const char *id, uint32_t size, const void *data, uint32_t n)
{
	fwrite(id, 1, 4, f);
	fwrite(&size, 4, 1, f);
	fwrite(data, 1, n, f);
}

static int write_avi(AviFile *a)
{
	FILE *f = a->out;
	BITMAPINFOHEADER *bi = (BITMAPINFOHEADER *)a->format;
	const char *id = bi && bi->biCompression ? "00dc" : "00db";
	uint32_t strl = 4 + 8 + 56 + 8 + a->formatSize, hdrl = 4 + 8 + 56 + 8 + strl, movi = 4, offset = 4;
	MainAVIHeader avih = { 0 };
	AVIStreamHeader strh = { 0 };
	static const char pad[1];
	for (int i = 0; i < a->frames; i++)
		movi += 8 + a->frame[i].size + (a->frame[i].size & 1);
	avih.dwMicroSecPerFrame = a->info.dwRate ? (uint32_t)(1000000ULL * a->info.dwScale / a->info.dwRate) : 0;
	avih.dwFlags = 0x10; /* AVIF_HASINDEX */
	avih.dwTotalFrames = a->frames;
	avih.dwStreams = 1;
	avih.dwSuggestedBufferSize = a->info.dwSuggestedBufferSize;
	avih.dwWidth = a->info.rcFrame.right - a->info.rcFrame.left;
	avih.dwHeight = a->info.rcFrame.bottom - a->info.rcFrame.top;
	strh.fccType = a->info.fccType;
	strh.fccHandler = a->info.fccHandler;
	strh.dwFlags = a->info.dwFlags;
	strh.wPriority = a->info.wPriority;
	strh.wLanguage = a->info.wLanguage;
	strh.dwInitialFrames = a->info.dwInitialFrames;
	strh.dwScale = a->info.dwScale;
	strh.dwRate = a->info.dwRate;
	strh.dwStart = a->info.dwStart;
	strh.dwLength = a->frames;
	strh.dwSuggestedBufferSize = a->info.dwSuggestedBufferSize;
	strh.dwQuality = a->info.dwQuality;
	strh.dwSampleSize = a->info.dwSampleSize;
	strh.left = a->info.rcFrame.left;
	strh.top = a->info.rcFrame.top;
	strh.right = a->info.rcFrame.right;
	strh.bottom = a->info.rcFrame.bottom;
	put(f, "RIFF", 4 + 8 + hdrl + 8 + movi + 8 + 16 * a->frames, "AVI ", 4);
	put(f, "LIST", hdrl, "hdrl", 4);
	put(f, "avih", 56, &avih, 56);
	put(f, "LIST", strl, "strl", 4);
	put(f, "strh", 56, &strh, 56);
	put(f, "strf", a->formatSize, a->format, a->formatSize);
	put(f, "LIST", movi, "movi", 4);
	for (int i = 0; i < a->frames; i++) {
		put(f, id, a->frame[i].size, a->data + a->frame[i].offset, a->frame[i].size);
		fwrite(pad, 1, a->frame[i].size & 1, f);
	}
	put(f, "idx1", 16 * a->frames, NULL, 0);
	for (int i = 0; i < a->frames; i++) {
		uint32_t entry[4] = { FOURCC(id), 0x10 /* AVIIF_KEYFRAME */, offset, a->frame[i].size };
		fwrite(entry, 4, 4, f);
		offset += 8 + a->frame[i].size + (a->frame[i].size & 1);
	}
	return fclose(f) ? (int)AVIERR_FILEWRITE : 0;
}

void AVIFileInit(void) {}
void AVIFileExit(void) {}

int AVIFileOpen(int *file, const char *name, int mode, int handler)
{
	char path[4096];
	int h = 1;
	AviFile *a;
	FILE *f;
	long n;
	*file = 0;
	snprintf(path, sizeof path, "%s", name);
	for (char *c = path; *c; c++)
		if (*c == '\\')
			*c = '/';
	while (h < 32 && files[h].used)
		h++;
	if (h == 32)
		return (int)AVIERR_FILEOPEN;
	a = &files[h];
	memset(a, 0, sizeof *a);
	if (mode & OF_CREATE) {
		if (!(a->out = fopen(path, "wb")))
			return (int)AVIERR_FILEOPEN;
	}
	else {
		if (!(f = fopen(path, "rb")))
			return (int)AVIERR_FILEOPEN;
		fseek(f, 0, SEEK_END);
		n = ftell(f);
		rewind(f);
		a->data = malloc(n > 0 ? n : 1);
		if (n < 12 || fread(a->data, 1, n, f) != (size_t)n || memcmp(a->data, "RIFF", 4) || memcmp(a->data + 8, "AVI ", 4)) {
			fclose(f);
			free(a->data);
			return (int)AVIERR_BADFORMAT;
		}
		fclose(f);
		a->dataSize = n;
		walk(a, a->data, a->data + n);
		a->info.dwLength = a->frames;
		if (a->format && a->info.rcFrame.right == a->info.rcFrame.left)
			a->info.rcFrame = (RECT32){ 0, 0, ((BITMAPINFOHEADER *)a->format)->biWidth, abs(((BITMAPINFOHEADER *)a->format)->biHeight) };
	}
	a->used = 1;
	*file = h;
	return 0;
}

int AVIFileRelease(int file)
{
	AviFile *a = file_of(file);
	if (!a)
		return 0;
	if (a->out)
		write_avi(a);
	free(a->format);
	free(a->data);
	free(a->frame);
	free(a->dib);
	memset(a, 0, sizeof *a);
	return 0;
}

int AVIFileGetStream(int file, intptr_t *stream, int type, int n)
{
	AviFile *a = file_of(file);
	*stream = 0;
	if (!a || !a->video || n != 0 || (type && (uint32_t)type != a->info.fccType))
		return (int)AVIERR_NODATA;
	*stream = new_stream(file);
	return 0;
}

int AVIFileCreateStream(int file, intptr_t *stream, AVISTREAMINFOW *info)
{
	AviFile *a = file_of(file);
	*stream = 0;
	if (!a || !a->out || a->video)
		return (int)AVIERR_BADHANDLE;
	a->info = *info;
	a->info.dwLength = 0;
	a->video = 1;
	*stream = new_stream(file);
	return 0;
}

int AVIStreamStart(int stream)
{
	AviFile *a = stream_of(stream);
	return a ? (int)a->info.dwStart : -1;
}

int AVIStreamLength(int stream)
{
	AviFile *a = stream_of(stream);
	return a ? a->frames : -1;
}

int AVIStreamInfo(int stream, AVISTREAMINFOW *info, int size)
{
	AviFile *a = stream_of(stream);
	if (!a)
		return (int)AVIERR_BADHANDLE;
	a->info.dwLength = a->frames;
	memcpy(info, &a->info, size < (int)sizeof a->info ? size : (int)sizeof a->info);
	return 0;
}

int AVIStreamReadFormat(intptr_t stream, int pos, void *format, int *size)
{
	AviFile *a = stream_of(stream);
	if (!a)
		return (int)AVIERR_BADHANDLE;
	if (format)
		memcpy(format, a->format, *size < a->formatSize ? *size : a->formatSize);
	*size = a->formatSize;
	return 0;
}

int AVIStreamSetFormat(intptr_t stream, int pos, void *format, int size)
{
	AviFile *a = stream_of(stream);
	if (!a || !a->out)
		return (int)AVIERR_BADHANDLE;
	free(a->format);
	a->format = malloc(size);
	memcpy(a->format, format, size);
	a->formatSize = size;
	return 0;
}

int AVIStreamWrite(intptr_t stream, int start, int samples, void *buffer, int size, int flags, int samplesWritten, int bytesWritten)
{
	AviFile *a = stream_of(stream);
	if (!a || !a->out || size < 0)
		return (int)AVIERR_BADHANDLE;
	a->data = realloc(a->data, a->dataSize + size);
	memcpy(a->data + a->dataSize, buffer, size);
	add_frame(a, a->dataSize, size);
	a->dataSize += size;
	return 0;
}

int AVIStreamRelease(intptr_t stream)
{
	if (stream_of(stream))
		streams[stream] = 0;
	return 0;
}

/* Frames are handed out as they are stored, so only uncompressed (BI_RGB) streams can be read. */
int AVIStreamGetFrameOpen(intptr_t stream, void *wanted)
{
	AviFile *a = stream_of(stream);
	return a && a->format && ((BITMAPINFOHEADER *)a->format)->biCompression == 0 ? new_stream(streams[stream]) : 0;
}

/* A packed DIB: the stream's format, then the frame's pixels. It lasts until the next call. */
void *AVIStreamGetFrame(int reader, int pos)
{
	AviFile *a = stream_of(reader);
	Frame *fr;
	if (!a || pos < (int)a->info.dwStart || pos - (int)a->info.dwStart >= a->frames)
		return NULL;
	fr = &a->frame[pos - a->info.dwStart];
	free(a->dib);
	a->dib = malloc(a->formatSize + fr->size);
	memcpy(a->dib, a->format, a->formatSize);
	memcpy(a->dib + a->formatSize, a->data + fr->offset, fr->size);
	((BITMAPINFOHEADER *)a->dib)->biSizeImage = fr->size;
	return a->dib;
}

int AVIStreamGetFrameClose(int reader)
{
	return AVIStreamRelease(reader);
}

/* The dialog of Windows lets the user pick one of the installed compressors. There are none here,
   so the answer is no compressor (fccHandler 0): full frames. */
int AVISaveOptions(void *window, int flags, int n, intptr_t *streams, AVICOMPRESSOPTIONS **options)
{
	for (int i = 0; i < n; i++)
		options[i]->fccHandler = 0;
	return 1;
}

int AVISaveOptionsFree(int n, AVICOMPRESSOPTIONS **options)
{
	return 0;
}

int AVIMakeCompressedStream(intptr_t *compressed, intptr_t source, AVICOMPRESSOPTIONS *options, int handler)
{
	*compressed = 0;
	if (!stream_of(source))
		return (int)AVIERR_BADHANDLE;
	if (options->fccHandler && options->fccHandler != FOURCC("DIB "))
		return (int)AVIERR_NOCOMPRESSOR;
	*compressed = new_stream(streams[source]);
	return 0;
}

int mmioStringToFOURCC(const char *s, int flags)
{
	char c[4] = { ' ', ' ', ' ', ' ' };
	for (int i = 0; i < 4 && s[i]; i++)
		c[i] = flags & 0x10 /* MMIO_TOUPPER */ ? toupper((unsigned char)s[i]) : s[i];
	return (int)FOURCC((unsigned char *)c);
}
