/*
 * Stand-in for Windows' setupapi.dll: SetupCopyOEMInf, the only call the driver installer custom
 * action (InstTools) makes. It copies the source INF into the driver store folder named by
 * the environment variable SETUPAPI_DRIVER_STORE (default ./DriverStore), keeping its file name,
 * and returns TRUE; FALSE when the source cannot be read or the copy fails.
 * Mapped by InstTools.dll.config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

__attribute__((visibility("default")))
int SetupCopyOEMInf(const char *src, const char *mediaLoc, int mediaType, int copyStyle,
                    char *dest, int destSize, int *requiredSize, char *destComponent)
{
    const char *store = getenv("SETUPAPI_DRIVER_STORE");
    const char *base;
    char path[4096], buf[8192];
    FILE *in, *out;
    size_t n;
    int ok = 1;
    (void)mediaLoc; (void)mediaType; (void)copyStyle; (void)destComponent;
    if (!store || !*store) store = "DriverStore";
    if (!src || !(in = fopen(src, "rb"))) return 0;
    mkdir(store, 0755);
    base = strrchr(src, '/');
    base = base ? base + 1 : src;
    snprintf(path, sizeof path, "%s/%s", store, base);
    if (!(out = fopen(path, "wb"))) { fclose(in); return 0; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, out) != n) { ok = 0; break; }
    fclose(in);
    if (fclose(out) != 0) ok = 0;
    if (requiredSize) *requiredSize = (int)strlen(path) + 1;
    if (ok && dest && destSize > (int)strlen(path)) strcpy(dest, path);
    return ok;
}
