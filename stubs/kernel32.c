/*
 * Stand-in for the three Windows console calls that Startup.cs makes through kernel32
 * (AttachConsole, AllocConsole, FreeConsole). Mono has no such entry points; on Linux the
 * process already writes to the terminal it was started from, so each call reports success.
 * Nimble.exe.config maps kernel32 to the shared library built from this file.
 */

int AttachConsole(unsigned int processId)
{
    (void)processId;
    return 1;
}

int AllocConsole(void)
{
    return 1;
}

int FreeConsole(void)
{
    return 1;
}
