/*
 * Stand-in for coredll, the Windows CE system library of the Pocket PC, for the calls that the
 * memory game makes (WindowHelper, SoundManager). Mono loads it through the dllmap in App.config.
 * - PlaySound stands in for the device's speaker: it plays nothing and writes one line to standard
 *   error naming the sound it was handed; it returns nonzero for a WAV.
 * - CreateMutexW and GetLastError: a named mutex that other processes see, kept as an exclusive
 *   lock on a file named after the mutex in the temporary folder, held until the process ends.
 *   CreateMutexW also leaves its error in errno, where Mono reads the last error of a call
 *   imported with SetLastError.
 * - GetCapture and SetForegroundWindow stand in for the device's window manager.
 */
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/file.h>
#include <unistd.h>

#define SND_MEMORY 0x0004
#define SND_FILENAME 0x00020000
#define ERROR_ALREADY_EXISTS 183

static __thread int last_error = 0;

/* Size of a RIFF/WAVE file from its 12-byte header, or -1 when it is no WAV. */
static long wav_size(const unsigned char *header)
{
	if (memcmp(header, "RIFF", 4) != 0 || memcmp(header + 8, "WAVE", 4) != 0)
		return -1;
	return (long)(header[4] | header[5] << 8 | header[6] << 16 | (uint32_t)header[7] << 24) + 8;
}

int PlaySound(const void *sound, void *module, int flags)
{
	unsigned char header[12];
	long size = -1;
	(void)module;
	if (sound == NULL)
		return 0;
	if (flags & SND_MEMORY) {
		size = wav_size((const unsigned char *)sound);
		fprintf(stderr, "PlaySound: WAV in memory, %ld bytes\n", size);
	} else if (flags & SND_FILENAME) {
		FILE *file = fopen((const char *)sound, "rb");
		if (file != NULL) {
			if (fread(header, 1, sizeof header, file) == sizeof header)
				size = wav_size(header);
			fclose(file);
		}
		fprintf(stderr, "PlaySound: file %s\n", (const char *)sound);
	}
	return size >= 0;
}

void *CreateMutexW(void *attributes, int initial_owner, const char *name)
{
	char path[4096];
	const char *folder = getenv("TMPDIR");
	int fd;
	(void)attributes;
	(void)initial_owner;
	snprintf(path, sizeof path, "%s/%s.mutex", folder != NULL ? folder : "/tmp", name != NULL ? name : "");
	fd = open(path, O_RDWR | O_CREAT, 0666);
	if (fd < 0) {
		last_error = 1;
		return NULL;
	}
	last_error = flock(fd, LOCK_EX | LOCK_NB) == 0 ? 0 : ERROR_ALREADY_EXISTS;
	errno = last_error;
	/* The descriptor stays open, and the lock held, until the process ends. */
	return (void *)(intptr_t)(fd + 1);
}

int GetLastError(void)
{
	return last_error;
}

void *GetCapture(void)
{
	return (void *)1;
}

int SetForegroundWindow(void *window)
{
	(void)window;
	return 1;
}
