/*
 * Stand-in for the Windows kernel32 counter functions that
 * src/Agilent.TMFramework.Analysis/Timing.cs calls through DllImport("kernel32.dll"),
 * for Linux. The library's build compiles it with gcc into libkernel32.dll.so, which
 * the .NET runtime finds beside the application's binaries. It counts on the
 * system's monotonic clock, in nanosecond ticks.
 */
#include <time.h>

#define TICKS_PER_SECOND 1000000000LL

int QueryPerformanceFrequency(long long *count)
{
	*count = TICKS_PER_SECOND;
	return 1;
}

int QueryPerformanceCounter(long long *count)
{
	struct timespec now;
	if (clock_gettime(CLOCK_MONOTONIC, &now) != 0)
		return 0;
	*count = now.tv_sec * TICKS_PER_SECOND + now.tv_nsec;
	return 1;
}
