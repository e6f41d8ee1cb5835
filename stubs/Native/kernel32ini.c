/* Stand-in for kernel32.dll's INI-file functions GetPrivateProfileString and
   WritePrivateProfileString (Windows), as a Linux library for Mono (dllmap kernel32.dll).
   Reads and rewrites the INI file itself: sections and keys match case-insensitively,
   values are trimmed, a NULL section lists sections, a NULL key lists keys; writing a NULL
   value deletes the key, a NULL key deletes the section. Backslashes in the path become '/'. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void path_of(const char *f, char *out, size_t n) {
    size_t i = 0;
    if (isalpha((unsigned char)f[0]) && f[1] == ':') f += 2;   /* drop a drive letter */
    for (; *f && i + 1 < n; f++) out[i++] = *f == '\\' ? '/' : *f;
    out[i] = 0;
}

static char *trim(char *s) {
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* reads the whole file as lines; returns count, lines in *out (caller frees) */
static int load(const char *file, char ***out) {
    char p[4096], buf[8192]; int n = 0, cap = 64; char **l = malloc(cap * sizeof *l);
    FILE *fp; path_of(file, p, sizeof p);
    if ((fp = fopen(p, "r")) != NULL) {
        while (fgets(buf, sizeof buf, fp)) {
            buf[strcspn(buf, "\r\n")] = 0;
            if (n == cap) l = realloc(l, (cap *= 2) * sizeof *l);
            l[n++] = strdup(buf);
        }
        fclose(fp);
    }
    *out = l; return n;
}

static void freel(char **l, int n) { while (n--) free(l[n]); free(l); }

/* section name of line s if it is a header, else NULL (s is modified) */
static char *header(char *s) {
    char *t = trim(s), *e;
    if (*t != '[' || !(e = strchr(t, ']'))) return NULL;
    *e = 0; return trim(t + 1);
}

static int copy_out(char *dst, int size, const char *src, int *used) {
    int len = (int)strlen(src), room = size - *used - 1;
    if (room <= 0) return 0;
    if (len > room) len = room;
    memcpy(dst + *used, src, len); *used += len; dst[*used] = 0;
    return len;
}

int GetPrivateProfileString(const char *app, const char *key, const char *def,
                            char *ret, int size, const char *file) {
    char **l; int n = load(file, &l), i, used = 0, in = 0, found = 0;
    if (size <= 0 || !ret) { freel(l, n); return 0; }
    ret[0] = 0;
    for (i = 0; i < n && !found; i++) {
        char tmp[8192], *h, *eq, *k, *v; size_t vl;
        strncpy(tmp, l[i], sizeof tmp - 1); tmp[sizeof tmp - 1] = 0;
        if ((h = header(tmp)) != NULL) {
            in = app && !strcasecmp(h, app);
            if (!app && used < size - 1) { copy_out(ret, size - 1, h, &used); used++; ret[used] = 0; }
            continue;
        }
        if (!in || !(eq = strchr(l[i], '='))) continue;
        strncpy(tmp, l[i], sizeof tmp - 1); tmp[sizeof tmp - 1] = 0;
        tmp[eq - l[i]] = 0; k = trim(tmp); v = trim(tmp + (eq - l[i]) + 1);
        if (*k == ';' || *k == '#') continue;
        if (!key) { if (used < size - 1) { copy_out(ret, size - 1, k, &used); used++; ret[used] = 0; } continue; }
        if (strcasecmp(k, key)) continue;
        vl = strlen(v);
        if (vl >= 2 && (v[0] == '"' || v[0] == '\'') && v[vl - 1] == v[0]) { v[vl - 1] = 0; v++; }
        copy_out(ret, size, v, &used); found = 1;
    }
    freel(l, n);
    if (!app || !key) { if (used > 0) used--; return used; }   /* lists end with a double NUL */
    if (!found) { char d[8192]; strncpy(d, def ? def : "", sizeof d - 1); d[sizeof d - 1] = 0;
        used = 0; copy_out(ret, size, trim(d), &used); }
    return used;
}

int WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file) {
    char **l, p[4096]; int n, i, in = 0, sec = -1, done = 0; FILE *fp;
    if (!app) return 0;
    n = load(file, &l);
    path_of(file, p, sizeof p);
    if (!(fp = fopen(p, "w"))) { freel(l, n); return 0; }
    for (i = 0; i < n; i++) {
        char tmp[8192], *h, *eq;
        strncpy(tmp, l[i], sizeof tmp - 1); tmp[sizeof tmp - 1] = 0;
        if ((h = header(tmp)) != NULL) {
            if (in && !done && key && val) { fprintf(fp, "%s=%s\n", key, val); done = 1; }
            in = !strcasecmp(h, app);
            if (in) sec = i;
            if (in && !key) continue;                      /* deleting the section */
        } else if (in) {
            if (!key) continue;
            if ((eq = strchr(l[i], '=')) != NULL) {
                tmp[eq - l[i]] = 0;
                if (!strcasecmp(trim(tmp), key)) {
                    if (val && !done) fprintf(fp, "%s=%s\n", key, val);
                    done = 1; continue;
                }
            }
        }
        fprintf(fp, "%s\n", l[i]);
    }
    if (!done && key && val) {                             /* section last or missing */
        if (sec < 0) fprintf(fp, "[%s]\n", app);
        fprintf(fp, "%s=%s\n", key, val);
    }
    fclose(fp); freel(l, n);
    return 1;
}
