/*
 * Stand-in for Shcore.dll (Windows' DPI-awareness library), which Program.Main calls through
 * [DllImport("Shcore.dll")] before any window is created. Built by Alromex.Server.EmbedIO's project into the output as
 * libShcore.so; its App.config maps Shcore.dll to it for Mono. X11 has no per-process DPI mode to
 * set, so the call changes nothing and reports S_OK.
 */

#define S_OK 0

/* PROCESS_DPI_AWARENESS: 0 unaware, 1 system aware, 2 per-monitor aware. */
int SetProcessDpiAwareness(int value)
{
    (void)value;
    return S_OK;
}
