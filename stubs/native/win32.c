/*
 * STAND-IN for the Windows DLL entry points the programs import (kernel32, advapi32, user32),
 * which these machines lack. Built into libwin32stub.so and mapped by each exe's .config.
 * There is no setup launcher here, so no event opens; a restart is reported, never done.
 */
#include <stdio.h>

void *OpenEvent(unsigned int access, int inherit, const char *name) { return 0; }
int SetEvent(void *event) { return event != 0; }
int CloseHandle(void *handle) { return handle != 0; }

int OpenProcessToken(void *process, unsigned int access, void **token) { *token = 0; return 0; }
int LookupPrivilegeValue(const char *system, const char *name, long long *luid) { return 0; }
int AdjustTokenPrivileges(void *token, int disableAll, void *state, unsigned int length, void *previous, unsigned int returned) { return 0; }

int ExitWindowsEx(unsigned int flags, unsigned int reason)
{
	fprintf(stderr, "ExitWindowsEx: restart requested (flags 0x%x, reason 0x%x); nothing is restarted\n", flags, reason);
	return 1;
}
