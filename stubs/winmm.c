/*
 * Stand-in for the Windows audio device API (winmm.dll, waveIn* and waveOut*) on hosts without
 * one. It has just the functions Module1.2.cs declares, with its parameter types and the 64-bit
 * layouts of WAVEHDR, WAVEFORMATEX and MMTIME from src/Interop.cs.
 *
 * Recording: a thread fills the queued buffers in order, at the opened rate, with the data of
 * the WAV file named by VS_STUB_MIC_WAV (16-bit mono 44100 Hz expected; its bytes are delivered
 * as they are), then silence; without the variable it delivers silence. A full buffer gets
 * dwBytesRecorded and WHDR_DONE.
 * Playback: the position advances with the clock at the opened rate, never past what was
 * written; when VS_STUB_SPEAKER_FILE names a file, the PCM of every written buffer is appended
 * to it.
 * Callbacks are not supported (CALLBACK_NULL only); device ids are ignored.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NOMEM 7
#define MMSYSERR_INVALPARAM 11
#define WAVERR_BADFORMAT 32
#define WAVERR_STILLPLAYING 33
#define WAVERR_UNPREPARED 34

#define WHDR_DONE 1
#define WHDR_PREPARED 2
#define WHDR_INQUEUE 0x10

#define TIME_MS 1
#define TIME_SAMPLES 2
#define TIME_BYTES 4

typedef struct wavehdr_tag {
	char *lpData;
	uint32_t dwBufferLength;
	uint32_t dwBytesRecorded;
	uintptr_t dwUser;
	uint32_t dwFlags;
	uint32_t dwLoops;
	struct wavehdr_tag *lpNext;
	uintptr_t reserved;          /* playback: end of this buffer in bytes written */
} WAVEHDR;

#pragma pack(push, 1)
typedef struct {
	uint16_t wFormatTag;
	uint16_t nChannels;
	uint32_t nSamplesPerSec;
	uint32_t nAvgBytesPerSec;
	uint16_t nBlockAlign;
	uint16_t wBitsPerSample;
	uint16_t cbSize;
} WAVEFORMATEX;

typedef struct {
	uint32_t wType;
	uint32_t u;
	uint32_t u_high;
} MMTIME;
#pragma pack(pop)

_Static_assert(sizeof(WAVEHDR) == 48, "WAVEHDR layout");
_Static_assert(sizeof(WAVEFORMATEX) == 18, "WAVEFORMATEX layout");
_Static_assert(sizeof(MMTIME) == 12, "MMTIME layout");

typedef struct device {
	int open;
	WAVEFORMATEX fmt;
	WAVEHDR *head, *tail;        /* buffers queued, oldest first */
	/* playback */
	uint64_t written;            /* bytes written since open or reset */
	double start;                /* clock time at which byte 0 would have played */
	/* recording */
	int started;
	double rec_start;            /* clock time of the last waveInStart */
	uint64_t delivered;          /* bytes delivered since that start */
	FILE *mic;
	uint32_t mic_left;           /* data bytes of the mic file still to deliver */
	int thread_running;
	pthread_t thread;
} device;

#define MAX_DEVICES 8
static device outs[MAX_DEVICES], ins[MAX_DEVICES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static double now(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

static device *find(device *table, void *handle)
{
	device *d = handle;
	if (d < table || d >= table + MAX_DEVICES || !d->open)
		return NULL;
	return d;
}

static int format_ok(const WAVEFORMATEX *f)
{
	return f && f->wFormatTag == 1 && (f->nChannels == 1 || f->nChannels == 2)
		&& (f->wBitsPerSample == 8 || f->wBitsPerSample == 16) && f->nSamplesPerSec > 0
		&& f->nBlockAlign == f->nChannels * f->wBitsPerSample / 8;
}

static uint32_t open_device(device *table, void **handle, const WAVEFORMATEX *fmt)
{
	int i;
	if (!handle)
		return MMSYSERR_INVALPARAM;
	if (!format_ok(fmt))
		return WAVERR_BADFORMAT;
	pthread_mutex_lock(&lock);
	for (i = 0; i < MAX_DEVICES && table[i].open; i++)
		;
	if (i == MAX_DEVICES) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_NOMEM;
	}
	memset(&table[i], 0, sizeof(device));
	table[i].open = 1;
	table[i].fmt = *fmt;
	table[i].fmt.nAvgBytesPerSec = fmt->nSamplesPerSec * fmt->nBlockAlign;
	*handle = &table[i];
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

static void enqueue(device *d, WAVEHDR *hdr)
{
	hdr->lpNext = NULL;
	hdr->dwFlags = (hdr->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
	if (d->tail)
		d->tail->lpNext = hdr;
	else
		d->head = hdr;
	d->tail = hdr;
}

/* Takes the oldest buffer off the queue and marks it done; the flag is stored last. */
static void finish_head(device *d)
{
	WAVEHDR *hdr = d->head;
	d->head = hdr->lpNext;
	if (!d->head)
		d->tail = NULL;
	__atomic_store_n(&hdr->dwFlags, (hdr->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE, __ATOMIC_RELEASE);
}

static uint32_t prepare(device *table, void *handle, WAVEHDR *hdr)
{
	uint32_t ret = MMSYSERR_INVALHANDLE;
	pthread_mutex_lock(&lock);
	if (find(table, handle)) {
		ret = hdr ? MMSYSERR_NOERROR : MMSYSERR_INVALPARAM;
		if (hdr)
			hdr->dwFlags = WHDR_PREPARED;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

/* ---- playback ---- */

/* Bytes played so far; buffers played to their end are marked done. */
static uint64_t played(device *d)
{
	uint64_t pos = 0;
	if (d->written) {
		double t = now() - d->start;
		pos = t > 0 ? (uint64_t)(t * d->fmt.nAvgBytesPerSec) : 0;
		pos -= pos % d->fmt.nBlockAlign;
		if (pos > d->written)
			pos = d->written;
	}
	while (d->head && d->head->reserved <= pos)
		finish_head(d);
	return pos;
}

uint32_t waveOutOpen(void **phwo, uint32_t device_id, const WAVEFORMATEX *fmt, uint32_t callback, uint32_t instance, uint32_t flags)
{
	return open_device(outs, phwo, fmt);
}

uint32_t waveOutPrepareHeader(void *hwo, WAVEHDR *hdr, uint32_t size)
{
	return prepare(outs, hwo, hdr);
}

uint32_t waveOutWrite(void *hwo, WAVEHDR *hdr, uint32_t size)
{
	device *d;
	const char *speaker = getenv("VS_STUB_SPEAKER_FILE");
	pthread_mutex_lock(&lock);
	if (!(d = find(outs, hwo))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	if (!(hdr->dwFlags & WHDR_PREPARED)) {
		pthread_mutex_unlock(&lock);
		return WAVERR_UNPREPARED;
	}
	/* A device that ran dry starts again from now with the new data. */
	if (played(d) == d->written)
		d->start = now() - (double)d->written / d->fmt.nAvgBytesPerSec;
	d->written += hdr->dwBufferLength;
	hdr->reserved = d->written;
	enqueue(d, hdr);
	if (speaker && *speaker) {
		FILE *f = fopen(speaker, "ab");
		if (f) {
			fwrite(hdr->lpData, 1, hdr->dwBufferLength, f);
			fclose(f);
		}
	}
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutGetPosition(void *hwo, MMTIME *mmt, uint32_t size)
{
	device *d;
	uint64_t pos;
	pthread_mutex_lock(&lock);
	if (!(d = find(outs, hwo))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	pos = played(d);
	if (mmt->wType == TIME_SAMPLES)
		mmt->u = (uint32_t)(pos / d->fmt.nBlockAlign);
	else if (mmt->wType == TIME_MS)
		mmt->u = (uint32_t)(pos * 1000 / d->fmt.nAvgBytesPerSec);
	else {
		mmt->wType = TIME_BYTES;
		mmt->u = (uint32_t)pos;
	}
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutReset(void *hwo)
{
	device *d;
	pthread_mutex_lock(&lock);
	if (!(d = find(outs, hwo))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	while (d->head)
		finish_head(d);
	d->written = 0;
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveOutClose(void *hwo)
{
	device *d;
	uint32_t ret = MMSYSERR_NOERROR;
	pthread_mutex_lock(&lock);
	if (!(d = find(outs, hwo)))
		ret = MMSYSERR_INVALHANDLE;
	else {
		played(d);
		if (d->head)
			ret = WAVERR_STILLPLAYING;
		else
			d->open = 0;
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

/* ---- recording ---- */

/* Opens the mic file and finds its data chunk; NULL (silence) when there is none. */
static FILE *open_mic(uint32_t *data_size)
{
	const char *path = getenv("VS_STUB_MIC_WAV");
	unsigned char chunk[8];
	FILE *f;
	if (!path || !*path || !(f = fopen(path, "rb")))
		return NULL;
	if (fread(chunk, 1, 8, f) != 8 || memcmp(chunk, "RIFF", 4) || fread(chunk, 1, 4, f) != 4 || memcmp(chunk, "WAVE", 4)) {
		fclose(f);
		return NULL;
	}
	while (fread(chunk, 1, 8, f) == 8) {
		uint32_t size = chunk[4] | chunk[5] << 8 | chunk[6] << 16 | (uint32_t)chunk[7] << 24;
		if (!memcmp(chunk, "data", 4)) {
			*data_size = size;
			return f;
		}
		if (fseek(f, size + (size & 1), SEEK_CUR))
			break;
	}
	fclose(f);
	return NULL;
}

/* Delivers what the clock says has been recorded since waveInStart into the queued buffers;
 * with no buffer queued the sound is lost, as on a real device. */
static void deliver(device *d)
{
	uint64_t due;
	if (!d->started)
		return;
	due = (uint64_t)((now() - d->rec_start) * d->fmt.nAvgBytesPerSec);
	due -= due % d->fmt.nBlockAlign;
	while (d->delivered < due) {
		uint32_t n = (uint32_t)(due - d->delivered), got = 0;
		WAVEHDR *hdr = d->head;
		if (hdr && n > hdr->dwBufferLength - hdr->dwBytesRecorded)
			n = hdr->dwBufferLength - hdr->dwBytesRecorded;
		if (hdr) {
			char *dst = hdr->lpData + hdr->dwBytesRecorded;
			if (d->mic && d->mic_left) {
				got = (uint32_t)fread(dst, 1, n < d->mic_left ? n : d->mic_left, d->mic);
				d->mic_left = got ? d->mic_left - got : 0;
			}
			memset(dst + got, 0, n - got);
			hdr->dwBytesRecorded += n;
			if (hdr->dwBytesRecorded == hdr->dwBufferLength)
				finish_head(d);
		} else if (d->mic && d->mic_left) {
			uint32_t skip = n < d->mic_left ? n : d->mic_left;
			fseek(d->mic, skip, SEEK_CUR);
			d->mic_left -= skip;
		}
		d->delivered += n;
	}
}

static void *record_thread(void *arg)
{
	device *d = arg;
	for (;;) {
		pthread_mutex_lock(&lock);
		if (!d->thread_running) {
			pthread_mutex_unlock(&lock);
			return NULL;
		}
		deliver(d);
		pthread_mutex_unlock(&lock);
		usleep(5000);
	}
}

uint32_t waveInOpen(void **phwi, uint32_t device_id, const WAVEFORMATEX *fmt, uint32_t callback, uint32_t instance, uint32_t flags)
{
	uint32_t ret = open_device(ins, phwi, fmt);
	if (ret == MMSYSERR_NOERROR) {
		device *d = *phwi;
		d->mic = open_mic(&d->mic_left);
	}
	return ret;
}

uint32_t waveInPrepareHeader(void *hwi, WAVEHDR *hdr, uint32_t size)
{
	return prepare(ins, hwi, hdr);
}

uint32_t waveInAddBuffer(void *hwi, WAVEHDR *hdr, uint32_t size)
{
	device *d;
	uint32_t ret = MMSYSERR_NOERROR;
	pthread_mutex_lock(&lock);
	if (!(d = find(ins, hwi)))
		ret = MMSYSERR_INVALHANDLE;
	else if (!(hdr->dwFlags & WHDR_PREPARED))
		ret = WAVERR_UNPREPARED;
	else {
		hdr->dwBytesRecorded = 0;
		enqueue(d, hdr);
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

uint32_t waveInStart(void *hwi)
{
	device *d;
	uint32_t ret = MMSYSERR_NOERROR;
	pthread_mutex_lock(&lock);
	if (!(d = find(ins, hwi)))
		ret = MMSYSERR_INVALHANDLE;
	else if (!d->started) {
		d->started = 1;
		d->rec_start = now();
		d->delivered = 0;
		if (!d->thread_running) {
			d->thread_running = 1;
			if (pthread_create(&d->thread, NULL, record_thread, d)) {
				d->thread_running = 0;
				d->started = 0;
				ret = MMSYSERR_NOMEM;
			}
		}
	}
	pthread_mutex_unlock(&lock);
	return ret;
}

/* Stops recording; the buffer being filled is marked done with what it holds. */
static void stop(device *d)
{
	deliver(d);
	d->started = 0;
	if (d->head && d->head->dwBytesRecorded)
		finish_head(d);
}

uint32_t waveInStop(void *hwi)
{
	device *d;
	pthread_mutex_lock(&lock);
	if (!(d = find(ins, hwi))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	stop(d);
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveInReset(void *hwi)
{
	device *d;
	pthread_mutex_lock(&lock);
	if (!(d = find(ins, hwi))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	stop(d);
	while (d->head)
		finish_head(d);
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}

uint32_t waveInClose(void *hwi)
{
	device *d;
	int join;
	pthread_mutex_lock(&lock);
	if (!(d = find(ins, hwi))) {
		pthread_mutex_unlock(&lock);
		return MMSYSERR_INVALHANDLE;
	}
	if (d->head) {
		pthread_mutex_unlock(&lock);
		return WAVERR_STILLPLAYING;
	}
	join = d->thread_running;
	d->thread_running = 0;
	pthread_mutex_unlock(&lock);
	if (join)
		pthread_join(d->thread, NULL);
	pthread_mutex_lock(&lock);
	if (d->mic)
		fclose(d->mic);
	d->open = 0;
	pthread_mutex_unlock(&lock);
	return MMSYSERR_NOERROR;
}
