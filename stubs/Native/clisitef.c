/* Stand-in for the CliSiTef TEF client library CliSiTef32I.dll / CliSitef32I.dll (Windows),
   as a Linux library for Mono (dllmap of both spellings). No acquirer and no pinpad here:
   it runs the interactive flows the program's wrapper drives through
   IniciaFuncaoSiTefInterativo / ContinuaFuncaoSiTefInterativo (sale 0/2/3, PIX 122,
   administrative cancel 110, pinpad CPF capture 789), asking the program for what a pinpad
   would ask, approving a sale whose amount is positive and declining otherwise, and handing
   back receipts built from the amount, the document number and the date/time it was given.
   Approved transactions are kept in the journal file clisitef-standin.txt (working folder),
   so a cancel or FinalizaTransacao can find them later. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>

#define CONTINUA 10000
#define JOURNAL "clisitef-standin.txt"

static char ip[64], loja[16], term[16];
static int configurado, func, passo = -1, espera, modal, parcelas, pinpad;
static long centavos;
static char cupom[32], data[16], hora[16], nsu_alvo[16], resposta[256];
static long valor_alvo;

typedef struct { char nsu[12]; long cents; char cupom[24], data[12], hora[12]; char st, tipo; } trn;

static void put(char *buf, int tam, const char *s) { if (buf && tam > 0) { strncpy(buf, s ? s : "", tam - 1); buf[tam - 1] = 0; } }
static void copia(char *dst, size_t n, const void *src) { put(dst, (int)n, src ? (const char *)src : ""); }

/* "12,50" / "12.50" / "1.234,56" -> cents; digits only -> whole reais */
static long cents_of(const char *v) {
    long r = 0, c = 0; int dec = -1, neg = 0; const char *p, *sep = NULL;
    for (p = v; *p; p++) if (*p == ',' || *p == '.') sep = p;
    for (p = v; *p; p++) {
        if (*p == '-') neg = 1;
        else if (isdigit((unsigned char)*p)) { if (dec >= 0) { if (dec < 2) { c = c * 10 + (*p - '0'); dec++; } } else r = r * 10 + (*p - '0'); }
        else if (p == sep) dec = 0;
    }
    if (dec == 1) c *= 10;
    return (neg ? -1 : 1) * (r * 100 + c);
}

static int carrega(trn *t, int max) {
    FILE *f = fopen(JOURNAL, "r"); int n = 0; char l[256];
    if (!f) return 0;
    while (n < max && fgets(l, sizeof l, f))
        if (sscanf(l, "%11[^;];%ld;%23[^;];%11[^;];%11[^;];%c;%c", t[n].nsu, &t[n].cents, t[n].cupom, t[n].data, t[n].hora, &t[n].st, &t[n].tipo) == 7) n++;
    fclose(f); return n;
}
static void grava(trn *t, int n) {
    FILE *f = fopen(JOURNAL, "w"); int i;
    if (!f) return;
    for (i = 0; i < n; i++) fprintf(f, "%s;%ld;%s;%s;%s;%c;%c\n", t[i].nsu, t[i].cents, t[i].cupom, t[i].data, t[i].hora, t[i].st, t[i].tipo);
    fclose(f);
}
static trn J[2000];

/* NSU from the date and time given; authorisation code from document, amount and time */
static void nsu(char *o) { snprintf(o, 12, "%.2s%.2s%.6s", data + 6, data + 4, hora); }
static void autoriz(char *o) { unsigned long h = 5381; const char *p; char s[96];
    snprintf(s, sizeof s, "%s%ld%s%s", cupom, centavos, data, hora);
    for (p = s; *p; p++) h = h * 33 + (unsigned char)*p;
    snprintf(o, 8, "%06lu", h % 1000000); }

static const char *nome_modal(void) { return modal == 122 ? "PIX" : modal == 3 ? "CREDITO" : modal == 200 ? "CANCELAMENTO" : "DEBITO"; }

static void comprovante(char *o, size_t n, const char *via) {
    char ns[12], au[8], parc[24] = "";
    nsu(ns); autoriz(au);
    if (modal == 3) snprintf(parc, sizeof parc, "PARCELAS %d\n", parcelas);
    snprintf(o, n, "%s\nTEF - %s\nLOJA %s TERMINAL %s\nDOC %s  %.2s/%.2s/%.4s %.2s:%.2s:%.2s\nVALOR R$ %ld,%02ld\n%sNSU %s  AUT %s\n%s\n",
        via, nome_modal(), loja, term, cupom, data + 6, data + 4, data, hora, hora + 2, hora + 4,
        labs(centavos) / 100, labs(centavos) % 100, parc, ns, au,
        modal == 200 ? "CANCELAMENTO APROVADO" : "TRANSACAO APROVADA");
}

int ConfiguraIntSiTefInterativoEx(const char *pIp, const char *pLoja, const char *pTerm, short cfg, const char *restr) {
    (void)cfg; (void)restr;
    if (!pIp || !*pIp || !pLoja || !*pLoja || !pTerm || !*pTerm) { configurado = 0; return -10; }
    copia(ip, sizeof ip, pIp); copia(loja, sizeof loja, pLoja); copia(term, sizeof term, pTerm);
    configurado = 1; return 0;
}
int ConfiguraIntSiTefInterativo(const char *a, const char *b, const char *c, short d) { return ConfiguraIntSiTefInterativoEx(a, b, c, d, ""); }

int IniciaFuncaoSiTefInterativo(int f, const char *valor, const char *pCupom, const char *pData, const char *pHora, const char *oper, const char *restr) {
    (void)oper; (void)restr;
    if (!configurado) return -1;
    if (f != 0 && f != 2 && f != 3 && f != 122 && f != 110 && f != 789) return -3;
    if (!pCupom || !*pCupom || !pData || strlen(pData) < 8 || !pHora || strlen(pHora) < 6) return -10;
    func = f; espera = 0; modal = f; parcelas = 1;
    passo = f == 789 ? 100 : f == 110 ? 200 : f == 122 ? 300 : 0;
    centavos = cents_of(valor ? valor : "");
    copia(cupom, sizeof cupom, pCupom); copia(data, sizeof data, pData); copia(hora, sizeof hora, pHora);
    return CONTINUA;
}

/* journal entry for the approved operation, state 'P' until FinalizaTransacao */
static void registra(char tipo) {
    int n = carrega(J, 1999); trn *t = &J[n];
    memset(t, 0, sizeof *t); nsu(t->nsu); t->cents = centavos;
    copia(t->cupom, sizeof t->cupom, cupom); copia(t->data, sizeof t->data, data); copia(t->hora, sizeof t->hora, hora);
    t->st = 'P'; t->tipo = tipo; grava(J, n + 1);
}

#define ASK(c, t, mn, mx, s) do { espera = 1; *pCmd = c; *pTipo = t; *pMin = mn; *pMax = mx; put(buf, tam, s); return CONTINUA; } while (0)
#define SAY(p, c, t, s) do { passo = p; *pCmd = c; *pTipo = t; put(buf, tam, s); return CONTINUA; } while (0)
#define GOTO(p) do { passo = p; goto de_novo; } while (0)

/* steps: sale 0-39, results 60-69, CPF 100-, administrative 200-, PIX 300- */
int ContinuaFuncaoSiTefInterativo(int *pCmd, int *pTipo, short *pMin, short *pMax, char *buf, int tam, int continua) {
    char txt[1024];
    if (passo < 0) return -9;
    if (espera) {              /* the answer to the question is in buf; empty or Continua != 0 cancels */
        espera = 0; copia(resposta, sizeof resposta, buf);
        if (continua != 0 || !resposta[0]) { passo = -1; return -2; }
    }
de_novo:
    *pMin = *pMax = 0;
    switch (passo) {
    case 0:  if (func != 0) GOTO(func == 3 ? 10 : 30);
             SAY(1, 4, -1, "Selecione a forma de pagamento");
    case 1:  passo = 2; ASK(21, -1, 1, 1, "1:Cartao de Debito;2:Cartao de Credito;");
    case 2:  if (!strcmp(resposta, "1")) modal = 2; else if (!strcmp(resposta, "2")) modal = 3; else GOTO(1);
             GOTO(modal == 3 ? 10 : 30);
    case 10: passo = 11; ASK(30, 505, 1, 2, "Forneca o numero de parcelas");
    case 11: parcelas = atoi(resposta); if (parcelas < 1 || parcelas > 12) GOTO(10);
             GOTO(30);
    case 30: SAY(31, 23, -1, "Insira ou passe o cartao");
    case 31: SAY(60, 1, -1, centavos > 0 ? "Transacao aprovada" : "Transacao negada: valor invalido");
    /* PIX: shows the QR code string, polls, then decides */
    case 300: snprintf(txt, sizeof txt, "PIX|LOJA=%s|DOC=%s|VALOR=%ld|%s%s", loja, cupom, centavos, data, hora);
              SAY(301, 50, 584, txt);
    case 301: case 302: case 303: SAY(passo + 1, 52, -1, "EM PROCESSAMENTO...");
    case 304: SAY(60, 51, -1, centavos > 0 ? "PIX RECEBIDO" : "PIX NAO AUTORIZADO");
    /* CPF typed on the pinpad */
    case 100: passo = 101; ASK(30, -1, 11, 11, "Digite o CPF");
    case 101: { const char *p; for (p = resposta; isdigit((unsigned char)*p); p++) ;
              if (*p || strlen(resposta) != 11) GOTO(100); }
              SAY(102, 0, 2971, resposta);
    case 102: passo = -1; return 0;
    /* administrative menu: cancel of an approved operation found in the journal */
    case 200: passo = 201; ASK(21, -1, 1, 1, "1:Cancelamento de Transacao;");
    case 201: if (strcmp(resposta, "1")) GOTO(200);
              passo = 202; ASK(34, -1, 1, 12, "Forneca o valor da transacao a ser cancelada");
    case 202: valor_alvo = cents_of(resposta); passo = 203; ASK(30, -1, 1, 10, "Forneca o NSU da transacao a ser cancelada");
    case 203: { int n = carrega(J, 2000), i;
                copia(nsu_alvo, sizeof nsu_alvo, resposta);
                for (i = n - 1; i >= 0; i--) if (!strcmp(J[i].nsu, nsu_alvo) && J[i].cents == valor_alvo && J[i].tipo != 'C' && (J[i].st == 'P' || J[i].st == 'F')) break;
                if (i < 0) SAY(209, 1, -1, "Transacao nao encontrada");
                snprintf(txt, sizeof txt, "Cancelar NSU %s de %.2s/%.2s valor %ld,%02ld?", nsu_alvo, J[i].data + 6, J[i].data + 4, valor_alvo / 100, valor_alvo % 100);
                passo = 204; ASK(20, -1, 1, 1, txt); }
    case 204: if (strcmp(resposta, "0")) { passo = -1; return -2; }      /* "0" confirms */
              { int n = carrega(J, 2000), i;
                for (i = n - 1; i >= 0; i--) if (!strcmp(J[i].nsu, nsu_alvo) && J[i].tipo != 'C') { J[i].st = 'X'; break; }
                grava(J, n); }
              modal = 200; centavos = valor_alvo; SAY(60, 1, -1, "Cancelamento aprovado");
    case 209: passo = -1; return -40;
    /* results of an approved operation (cmd 0), then the end */
    case 60: if (centavos <= 0) { passo = -1; return -40; }
             registra(modal == 200 ? 'C' : modal == 122 ? 'Q' : 'V');
             snprintf(txt, sizeof txt, "%d", modal); SAY(61, 0, 101, txt);
    case 61: SAY(62, 0, 102, nome_modal());
    case 62: SAY(63, 0, 131, "00000");
    case 63: SAY(64, 0, 132, "00000");
    case 64: nsu(txt); SAY(65, 0, 133, txt);
    case 65: nsu(txt); SAY(66, 0, 134, txt);
    case 66: autoriz(txt); SAY(67, 0, 135, txt);
    case 67: comprovante(txt, sizeof txt, "VIA CLIENTE"); SAY(68, 0, 121, txt);
    case 68: comprovante(txt, sizeof txt, "VIA ESTABELECIMENTO"); SAY(69, 0, 122, txt);
    case 69: passo = -1; return 0;
    }
    passo = -1; return -12;
}

/* confirms (1) or undoes (0) the operation of this document/date/time */
int FinalizaTransacaoSiTefInterativo(int confirma, const char *pCupom, const char *pData, const char *pHora) {
    int n = carrega(J, 2000), i, achou = 0;
    for (i = 0; i < n; i++)
        if (!strcmp(J[i].cupom, pCupom ? pCupom : "") && !strcmp(J[i].data, pData ? pData : "") && !strcmp(J[i].hora, pHora ? pHora : "") && J[i].st != 'D' && J[i].st != 'X') {
            J[i].st = confirma ? 'F' : 'D'; achou = 1;
        }
    if (achou) grava(J, n);
    passo = -1;
    return achou ? 0 : -13;
}
int FinalizaFuncaoSiTefInterativo(int confirma, const char *c, const char *d, const char *h, const char *r) { (void)r; return FinalizaTransacaoSiTefInterativo(confirma, c, d, h); }

/* the stand-in has no pinpad device: opening/closing works, reading from it does not */
int AbrePinPad(void) { if (!configurado) return -1; pinpad = 1; return 0; }
int FechaPinPad(void) { pinpad = 0; return 0; }
int LeSimNaoPinPad(const char *msg) { (void)msg; return pinpad ? -43 : -1; }
int LeCartaoDireto(const char *msg, char *t1, char *t2) { (void)msg; if (t1) *t1 = 0; if (t2) *t2 = 0; return pinpad ? -43 : -1; }
int EnviaRecebeSiTefDireto(short rede, short f, short off, const char *tx, short ntx, char *rx, short nrx, short *cod, short espera,
                           const char *c, const char *d, const char *h, const char *o, short tipo) {
    (void)rede; (void)f; (void)off; (void)tx; (void)ntx; (void)cod; (void)espera; (void)c; (void)d; (void)h; (void)o; (void)tipo;
    if (rx && nrx > 0) *rx = 0;
    return -8;
}
/* bar code of a bill: 44 digits, or a typed line of 47 (bank) / 48 (utility) digits */
int ValidaCampoCodigoEmBarras(const char *dados, char *tipo) {
    size_t n = dados ? strlen(dados) : 0, i;
    for (i = 0; i < n; i++) if (!isdigit((unsigned char)dados[i])) return -41;
    if (tipo) *tipo = n == 48 || (n == 44 && dados[0] == '8') ? '1' : '0';
    return n == 44 || n == 47 || n == 48 ? 0 : -41;
}
