/* Stand-in for DllInscE32.dll's ConsisteInscricaoEstadual (Windows), as a Linux library
   for Mono (dllmap DllInscE32.dll). Checks a state registration number (inscrição estadual,
   digits only) against the published check-digit rules of its state.
   Returns 0 when valid, 1 when the number or its check digits are wrong, 2 for an unknown UF. */
#include <string.h>
#include <strings.h>
#include <ctype.h>

static int D(const char *s, int i) { return s[i] - '0'; }

/* weighted sum of the first n digits of s with weights w */
static int soma(const char *s, int n, const int *w) { int t = 0, i; for (i = 0; i < n; i++) t += D(s, i) * w[i]; return t; }

/* weights counting down from 'top' to 2 over n digits, restarting at 9 when below 2 if cyc */
static int somad(const char *s, int n, int top) { int t = 0, i, p = top; for (i = 0; i < n; i++) { t += D(s, i) * p; if (--p < 2) p = 9; } return t; }

static int m11a(int t) { int r = t % 11; return r < 2 ? 0 : 11 - r; }      /* rest 0/1 -> 0 */
static int m11b(int t) { int d = 11 - t % 11; return d >= 10 ? 0 : d; }   /* 10/11 -> 0 */
static int m11c(int t) { int d = 11 - t % 11; return d >= 10 ? d - 10 : d; } /* 10->0, 11->1 */

static int has(const char *s, int len, const char *pre) { return (int)strlen(s) == len && !strncmp(s, pre, strlen(pre)); }

static int ba(const char *s) {
    int n = (int)strlen(s), k = n - 2, mod10, d2, d1;   /* 8 or 9 digits: k base digits */
    mod10 = strchr("0123458", s[n == 8 ? 0 : 1]) != NULL;
    d2 = somad(s, k, k + 1);
    d2 = mod10 ? (10 - d2 % 10) % 10 : m11a(d2);
    d1 = somad(s, k, k + 2) + d2 * 2;
    d1 = mod10 ? (10 - d1 % 10) % 10 : m11a(d1);
    return D(s, k) == d1 && D(s, k + 1) == d2;
}

static int mg(const char *s) {
    char t[13]; int i, sum = 0, d1, d2; static const int w2[12] = {3,2,11,10,9,8,7,6,5,4,3,2};
    memcpy(t, s, 3); t[3] = '0'; memcpy(t + 4, s + 3, 8);          /* 12 digits with a 0 inserted */
    for (i = 0; i < 12; i++) { int p = D(t, i) * (i % 2 ? 2 : 1); sum += p / 10 + p % 10; }
    d1 = (10 - sum % 10) % 10;
    if (D(s, 11) != d1) return 0;
    d2 = m11a(soma(s, 12, w2));
    return D(s, 12) == d2;
}

static int ap(const char *s) {
    long n = 0; int i, p, d, dv;
    for (i = 0; i < 8; i++) n = n * 10 + D(s, i);
    if (n >= 3000001 && n <= 3017000) { p = 5; d = 0; }
    else if (n >= 3017001 && n <= 3019022) { p = 9; d = 1; }
    else { p = 0; d = 0; }
    dv = 11 - (p + somad(s, 8, 9)) % 11;
    if (dv == 10) dv = 0; else if (dv == 11) dv = d;
    return D(s, 8) == dv;
}

static int go(const char *s) {
    long n = 0; int i, r, dv;
    for (i = 0; i < 8; i++) n = n * 10 + D(s, i);
    if (n == 11094402) return D(s, 8) == 0 || D(s, 8) == 1;
    r = somad(s, 8, 9) % 11;
    dv = r == 0 ? 0 : r == 1 ? (n >= 10103105 && n <= 10119997 ? 1 : 0) : 11 - r;
    return D(s, 8) == dv;
}

static int pe(const char *s) {
    if (strlen(s) == 9)
        return D(s, 7) == m11a(somad(s, 7, 8)) && D(s, 8) == m11a(somad(s, 8, 9));
    if (strlen(s) == 14) { static const int w[13] = {5,4,3,2,1,9,8,7,6,5,4,3,2};
        int dv = 11 - soma(s, 13, w) % 11; if (dv > 9) dv -= 10; return D(s, 13) == dv; }
    return 0;
}

static int sp(const char *s) {
    static const int w1[8] = {1,3,4,5,6,7,8,10}, w2[11] = {3,2,10,9,8,7,6,5,4,3,2};
    return strlen(s) == 12 && D(s, 8) == soma(s, 8, w1) % 11 % 10 && D(s, 11) == soma(s, 11, w2) % 11 % 10;
}

static int check(const char *s, const char *uf) {
    int n = (int)strlen(s);
    static const int wac[12] = {5,4,3,2,9,8,7,6,5,4,3,2};
    if (!strcasecmp(uf, "AC") || !strcasecmp(uf, "DF")) {
        if (n != 13 || strncmp(s, !strcasecmp(uf, "AC") ? "01" : "07", 2)) return 0;
        return D(s, 11) == m11b(soma(s, 11, wac + 1)) && D(s, 12) == m11b(soma(s, 12, wac));
    }
    if (!strcasecmp(uf, "AL")) return has(s, 9, "24") && D(s, 8) == somad(s, 8, 9) * 10 % 11 % 10;
    if (!strcasecmp(uf, "AP")) return has(s, 9, "03") && ap(s);
    if (!strcasecmp(uf, "AM")) { int t; if (n != 9) return 0; t = somad(s, 8, 9);
        return D(s, 8) == (t < 11 ? 11 - t : m11a(t)); }
    if (!strcasecmp(uf, "BA")) return (n == 8 || n == 9) && ba(s);
    if (!strcasecmp(uf, "CE") || !strcasecmp(uf, "PB") || !strcasecmp(uf, "PI") || !strcasecmp(uf, "SE"))
        return n == 9 && (strcasecmp(uf, "PI") || !strncmp(s, "19", 2)) && D(s, 8) == m11b(somad(s, 8, 9));
    if (!strcasecmp(uf, "ES") || !strcasecmp(uf, "SC")) return n == 9 && D(s, 8) == m11a(somad(s, 8, 9));
    if (!strcasecmp(uf, "MA")) return has(s, 9, "12") && D(s, 8) == m11a(somad(s, 8, 9));
    if (!strcasecmp(uf, "PA")) return has(s, 9, "15") && D(s, 8) == m11a(somad(s, 8, 9));
    if (!strcasecmp(uf, "GO")) return n == 9 && (!strncmp(s, "10", 2) || !strncmp(s, "11", 2) || !strncmp(s, "15", 2) || s[0] == '2') && go(s);
    if (!strcasecmp(uf, "MS")) { int r, t; if (n != 9 || (strncmp(s, "28", 2) && strncmp(s, "50", 2))) return 0;
        r = somad(s, 8, 9) % 11; t = r == 0 ? 0 : 11 - r; return D(s, 8) == (t > 9 ? 0 : t); }
    if (!strcasecmp(uf, "MT")) { char t[12]; static const int w[10] = {3,2,9,8,7,6,5,4,3,2};
        if (n > 11 || n < 9) return 0;
        memset(t, '0', 11 - n); strcpy(t + 11 - n, s);
        return D(t, 10) == m11a(soma(t, 10, w)); }
    if (!strcasecmp(uf, "MG")) return n == 13 && mg(s);
    if (!strcasecmp(uf, "PR")) { static const int w[9] = {4,3,2,7,6,5,4,3,2};
        return n == 10 && D(s, 8) == m11a(soma(s, 8, w + 1)) && D(s, 9) == m11a(soma(s, 9, w)); }
    if (!strcasecmp(uf, "PE")) return pe(s);
    if (!strcasecmp(uf, "RJ")) { static const int w[7] = {2,7,6,5,4,3,2}; return n == 8 && D(s, 7) == m11a(soma(s, 7, w)); }
    if (!strcasecmp(uf, "RN")) return ((n == 9 && !strncmp(s, "20", 2)) || (n == 10 && !strncmp(s, "20", 2)))
        && D(s, n - 1) == somad(s, n - 1, n) * 10 % 11 % 10;
    if (!strcasecmp(uf, "RS")) { static const int w[9] = {2,9,8,7,6,5,4,3,2}; return n == 10 && D(s, 9) == m11b(soma(s, 9, w)); }
    if (!strcasecmp(uf, "RO")) {
        if (n == 14) { static const int w[13] = {6,5,4,3,2,9,8,7,6,5,4,3,2}; return D(s, 13) == m11c(soma(s, 13, w)); }
        if (n == 9) { static const int w[5] = {6,5,4,3,2}; return D(s, 8) == m11c(soma(s + 3, 5, w)); }
        return 0;
    }
    if (!strcasecmp(uf, "RR")) { int t = 0, i; if (!has(s, 9, "24")) return 0; for (i = 0; i < 8; i++) t += D(s, i) * (i + 1); return D(s, 8) == t % 9; }
    if (!strcasecmp(uf, "SP")) return sp(s);
    if (!strcasecmp(uf, "TO")) {
        char t[9];
        if (n == 9) return D(s, 8) == m11a(somad(s, 8, 9));
        if (n != 11) return 0;
        if (strncmp(s + 2, "01", 2) && strncmp(s + 2, "02", 2) && strncmp(s + 2, "03", 2) && strncmp(s + 2, "99", 2)) return 0;
        memcpy(t, s, 2); memcpy(t + 2, s + 4, 6); t[8] = 0;           /* skip the category digits */
        return D(s, 10) == m11a(somad(t, 8, 9));
    }
    return -1;
}

int ConsisteInscricaoEstadual(const char *insc, const char *uf) {
    const char *p; int r;
    if (!insc || !uf || !*insc) return 1;
    for (p = insc; *p; p++) if (!isdigit((unsigned char)*p)) return 1;
    r = check(insc, uf);
    return r < 0 ? 2 : r ? 0 : 1;
}
