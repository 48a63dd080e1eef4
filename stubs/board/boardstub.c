/*
 * Stand-in for the USB communication boards' native SDK DLLs (SPI_SDK.dll of STEVAL-PCC009V2,
 * LEGACYdrv\SPI_SDK.dll of STEVAL-PCC009V1) and for the daisy chain of L6472 driver chips behind
 * them; also for the other boards' SDKs (SPI_30PinSDK.dll onto the same SPI engine, I2C_SDK.dll
 * and I2C_30pinSDK.dll as a memory-like I2C slave, SCI_SDK.dll, SCI_30pinSDK.dll and
 * SCI_30pinSDKTwo.dll as a UART that loops back what is sent). The boards and chips are devices this machine lacks; this file lets LordaTia run against
 * a plain model of them (see shared/BOARD.md). Mapped by LordaTia.dll.config.
 *
 * Settings (environment, read at each SPI_Connect, as a board is plugged in anew):
 *   BOARDSTUB_CHIPS   number of chips on the daisy chain (default 1; 0 = empty chain)
 *   BOARDSTUB_ABSENT  when set to 1 the board is absent (SPI_Connect fails: DEVICE_NOT_FOUND)
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>

#if defined(__i386__)
#define SDKCALL __attribute__((stdcall))
#else
#define SDKCALL
#endif
#define SDK __attribute__((visibility("default"))) unsigned int SDKCALL
typedef unsigned char u8;
typedef unsigned int u32;

enum { E_NONE = 0, E_NOT_FOUND = 1, E_BUFFER_SIZE = 9, E_READING_SIZE = 10 };
enum { IDLE, POS, RUN, UNTIL, STCK };
#define MAXCHIPS 8
#define NPINS 21
#define ST_MODE 0x16
#define ST_STATUS 0x19

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static int inited, nchips, absent;

/* ---- L6472 register map (L6472.BuildRegs): length, mask, reset value, writable while moving, read-only ---- */
typedef struct { u8 len; u32 mask, reset; u8 wr, ro; } regdef;
static const regdef map[32] = {
    [0x01] = {3, 0x3FFFFF, 0, 0, 0},   [0x02] = {2, 0x1FF, 0, 0, 0},     [0x03] = {3, 0x3FFFFF, 0, 1, 0},
    [0x04] = {3, 0xFFFFF, 0, 0, 1},    [0x05] = {2, 0xFFF, 0x08A, 0, 0}, [0x06] = {2, 0xFFF, 0x08A, 0, 0},
    [0x07] = {2, 0x3FF, 0x041, 1, 0},  [0x08] = {2, 0x1FFF, 0, 0, 0},    [0x09] = {1, 0x7F, 0x29, 1, 0},
    [0x0A] = {1, 0x7F, 0x29, 1, 0},    [0x0B] = {1, 0x7F, 0x29, 1, 0},   [0x0C] = {1, 0x7F, 0x29, 1, 0},
    [0x0E] = {1, 0xFF, 0x19, 0, 0},    [0x0F] = {1, 0x7F, 0x29, 0, 0},   [0x10] = {1, 0x7F, 0x29, 0, 0},
    [0x12] = {1, 0x1F, 0, 0, 1},       [0x13] = {1, 0x0F, 0x08, 1, 0},   [0x15] = {2, 0x3FF, 0x027, 1, 0},
    [0x16] = {1, 0xFF, 0x0F, 0, 0},    [0x17] = {1, 0xFF, 0xFF, 0, 0},   [0x18] = {2, 0xFFFF, 0x2E88, 0, 0},
    [0x19] = {2, 0xFFFF, 0, 0, 1},     [0x1A] = {3, 0xFFFFFF, 0x1B6D78, 0, 0}, [0x1B] = {1, 0x7, 0, 0, 0},
};

typedef struct {
    u32 reg[32];
    u8 op, need, got; u32 arg;          /* command being collected */
    u8 out[4], out_n, out_i;            /* response being shifted out */
    int kind, ticks, dir, act; u32 target;
    int hiz, busy, sw_f, sw_evn, notperf, wrong, mot, stck;
} chip;

static chip chips[MAXCHIPS];
static int in_reset;
static u8 spi_set[6], pin_mode[NPINS][3], pin_level[NPINS] , pwm[NPINS][5];
static u8 *rxbuf; static u32 rxlen;

static void chip_reset(chip *c)
{
    memset(c, 0, sizeof *c);
    for (int a = 0; a < 32; a++) c->reg[a] = map[a].reset;
    c->hiz = 1;
}

/* a chain of another length is another set of chips: they start from their reset state */
static void read_settings(void)
{
    const char *s = getenv("BOARDSTUB_CHIPS"), *a = getenv("BOARDSTUB_ABSENT");
    int n = s ? atoi(s) : 1;
    if (n < 0) n = 0;
    absent = a && atoi(a) == 1;
    if (inited && n == nchips) return;
    nchips = n;
    for (int i = 0; i < MAXCHIPS; i++) chip_reset(&chips[i]);
}

static void init_once(void)
{
    if (inited) return;
    read_settings();
    memset(pin_level, 1, sizeof pin_level);
    inited = 1;
}

/* chips beyond the 8 the model holds answer like idle chips and keep no state */
static chip *chip_at(int i) { static chip spare; return i < MAXCHIPS ? &chips[i] : (chip_reset(&spare), &spare); }

static u32 status(const chip *c)
{
    return c->hiz | !c->busy << 1 | c->sw_f << 2 | c->sw_evn << 3 | c->dir << 4 | c->mot << 5 |
           c->notperf << 7 | c->wrong << 8 | 1 << 9 | 1 << 10 | 1 << 11 | 1 << 12 | 1 << 13 | 1 << 14 |
           (u32)c->stck << 15;
}

static int flag_active(const chip *c)
{
    u32 en = c->reg[0x17];
    return (c->sw_evn && (en & 0x40)) || ((c->notperf || c->wrong) && (en & 0x80));
}

static void respond(chip *c, u32 v, int len)
{
    c->out_n = len; c->out_i = 0;
    for (int i = 0; i < len; i++) c->out[i] = v >> (8 * (len - 1 - i));
}

static void stop(chip *c, int hiz)
{
    c->kind = IDLE; c->busy = 0; c->mot = 0; c->stck = 0; c->reg[0x04] = 0;
    if (hiz) c->hiz = 1;
}

static void start(chip *c, int kind, int dir, u32 target)
{
    c->kind = kind; c->dir = dir; c->target = target & 0x3FFFFF; c->ticks = 0;
    c->hiz = 0; c->stck = 0; c->busy = kind != RUN; c->mot = 1;
}

/* the shortest way from ABS_POS to a target on the 22-bit circle */
static int shortest_dir(const chip *c, u32 target)
{
    return ((target - c->reg[0x01]) & 0x3FFFFF) < 0x200000;
}

static void apply_act(chip *c, int act)
{
    if (act) c->reg[0x03] = c->reg[0x01];
    else c->reg[0x01] = 0;
}

/* one host transfer moves every chip a step further along its motion */
static void advance(chip *c)
{
    switch (c->kind) {
    case POS:
        c->ticks++;
        c->mot = c->ticks == 1 ? 3 : 2;
        if (c->ticks >= 3) { c->reg[0x01] = c->target; stop(c, 0); }
        break;
    case RUN: {
        u32 steps = (c->reg[0x04] >> 10) + 1;
        c->reg[0x01] = (c->reg[0x01] + (c->dir ? steps : -steps)) & 0x3FFFFF;
        c->mot = 3;
        break;
    }
    case UNTIL:
        c->ticks++;
        c->reg[0x01] = (c->reg[0x01] + (c->dir ? 1 : -1)) & 0x3FFFFF;
        c->mot = 3;
        if (c->ticks >= 3) { c->sw_f = 1; c->sw_evn = 1; apply_act(c, c->act); stop(c, 0); }
        break;
    }
}

static int argbytes(chip *c, u8 b)
{
    if (b >= 0x01 && b <= 0x1F) {
        if (map[b].len) return map[b].len;
        c->wrong = 1;
        return 0;
    }
    switch (b) {
    case 0x40: case 0x41: case 0x50: case 0x51: case 0x60: case 0x68: case 0x69:
    case 0x82: case 0x83: case 0x8A: case 0x8B:
        return 3;
    }
    return 0;
}

static void set_param(chip *c, u8 a, u32 v)
{
    if (map[a].ro || (c->kind != IDLE && !map[a].wr)) { c->notperf = 1; return; }
    c->reg[a] = (v & map[a].mask) | (a == ST_MODE ? 0x08 : 0);
}

static void exec(chip *c, u8 op, u32 arg)
{
    u8 a = op & 0x1F;
    if (op >= 0x01 && op <= 0x1F) { set_param(c, op, arg); return; }
    if (op >= 0x20 && op <= 0x3F) {
        if (!map[a].len) { c->wrong = 1; return; }
        respond(c, a == ST_STATUS ? status(c) : c->reg[a], map[a].len);
        return;
    }
    switch (op & 0xF0) {
    case 0x40: start(c, POS, op & 1, c->reg[0x01] + ((op & 1) ? arg : -arg)); return;
    case 0x50:
        if (op & 0x08) { c->kind = STCK; c->stck = 1; c->hiz = 0; c->dir = op & 1; c->mot = 0; return; }
        start(c, RUN, op & 1, 0);
        { u32 maxspd = (c->reg[0x07] & 0x3FF) << 10; c->reg[0x04] = (arg & 0xFFFFF) < maxspd ? (arg & 0xFFFFF) : maxspd; }
        c->mot = 3;
        return;
    case 0x60:
        if (op == 0x60) start(c, POS, shortest_dir(c, arg & 0x3FFFFF), arg);
        else if ((op & 0xFE) == 0x68) start(c, POS, op & 1, arg);
        return;
    case 0x70:
        if (op == 0x70) start(c, POS, shortest_dir(c, 0), 0);
        else if (op == 0x78) start(c, POS, shortest_dir(c, c->reg[0x03]), c->reg[0x03]);
        return;
    case 0x80:
        if ((op & 0xF6) == 0x82) { start(c, UNTIL, op & 1, 0); c->act = (op >> 3) & 1; c->sw_f = 0; }
        return;
    case 0x90:
        if ((op & 0xF6) == 0x92) { c->dir = op & 1; apply_act(c, (op >> 3) & 1); c->sw_f = 0; }
        return;
    case 0xA0: case 0xB0:
        if ((op & 0xE7) == 0xA0) stop(c, op < 0xB0);
        return;
    case 0xC0: if (op == 0xC0) chip_reset(c); return;
    case 0xD0:
        if (op == 0xD0) {
            respond(c, status(c), 2);
            c->sw_evn = 0; c->notperf = 0; c->wrong = 0;
        } else if (op == 0xD8) {
            if (c->kind != IDLE) c->notperf = 1;
            else c->reg[0x01] = 0;
        }
        return;
    }
    /* anything else (EnumChain's F8 among them) is ignored */
}

static u8 chip_out(chip *c) { return c->out_i < c->out_n ? c->out[c->out_i++] : 0x00; }

static void chip_in(chip *c, u8 b)
{
    if (in_reset) return;
    if (c->need) {
        c->arg = c->arg << 8 | b;
        if (++c->got == c->need) { c->need = 0; exec(c, c->op, c->arg); }
        return;
    }
    c->op = b; c->arg = 0; c->got = 0; c->need = argbytes(c, b);
    if (!c->need) exec(c, b, 0);
}

/* one CS period per frame of F bytes; chip 0's SDI is MOSI, chip C-1's SDO is MISO */
static void transfer(const u8 *tx, u8 *rx, u32 len)
{
    int C = nchips, F = spi_set[3] ? spi_set[3] : (C ? C : 1);
    u8 sr[64];
    for (int i = 0; i < C; i++) advance(chip_at(i));
    for (u32 f0 = 0; f0 < len; f0 += F) {
        u32 n = len - f0 < (u32)F ? len - f0 : (u32)F;
        for (int i = 0; i < C; i++) sr[i] = in_reset ? 0 : chip_out(chip_at(i));
        for (u32 j = 0; j < n; j++) {
            rx[f0 + j] = C ? sr[C - 1] : tx[f0 + j];
            if (C > 1) memmove(&sr[1], &sr[0], C - 1);
            if (C) sr[0] = tx[f0 + j];
        }
        for (int i = 0; i < C; i++) chip_in(chip_at(i), sr[i]);
    }
}

static int pin_read(int pin)
{
    int any = 0;
    if (pin == 1 || pin == 2) {
        for (int i = 0; i < nchips && i < MAXCHIPS && !in_reset; i++)
            any |= pin == 1 ? chips[i].busy : flag_active(&chips[i]);
        return !any;
    }
    return pin > 0 && pin < NPINS ? pin_level[pin] : 0;
}

static void pin_write(int pin, u8 v)
{
    if (pin <= 0 || pin >= NPINS) return;
    if (pin == 4) {
        if (pin_level[4] && !v) in_reset = 1;
        if (!pin_level[4] && v) { in_reset = 0; for (int i = 0; i < MAXCHIPS; i++) chip_reset(&chips[i]); }
    }
    pin_level[pin] = v ? 1 : 0;
}

#define LOCKED(...) do { pthread_mutex_lock(&mtx); init_once(); __VA_ARGS__; pthread_mutex_unlock(&mtx); } while (0)

SDK SPI_Connect(void) { u32 r = 0; LOCKED(read_settings(); r = absent ? E_NOT_FOUND : E_NONE); return r; }
SDK SPI_Disconnect(void) { return E_NONE; }
SDK SPI_Reset(void)
{
    LOCKED(memset(pin_mode, 0, sizeof pin_mode); for (int p = 0; p < NPINS; p++) if (p != 4) pin_level[p] = 1;
           spi_set[3] = 0; rxlen = 0);
    return E_NONE;
}
/* version 1.0, firmware 1.0: the stand-in's own numbers */
SDK SPI_GetVersion(u8 *pmaj, u8 *pmin, u8 *fmaj, u8 *fmin) { *pmaj = 1; *pmin = 0; *fmaj = 1; *fmin = 0; return E_NONE; }
SDK SPI_InitSPICommunication(void) { LOCKED(rxlen = 0); return E_NONE; }
SDK SPI_ReadSPIStatus(u8 *cmd, u8 *data, u32 len, u32 res)
{
    (void)len; (void)res;
    if (cmd) cmd[0] = 0;
    if (data) data[0] = 0;
    return E_NONE;
}
SDK SPI_WriteSPISettings(u8 *set, u32 len, u32 res) { (void)len; (void)res; LOCKED(memcpy(spi_set, set, 6)); return E_NONE; }
SDK SPI_WriteGPIOSetting(u8 *set, u32 len, u32 res)
{
    (void)len; (void)res;
    LOCKED(if (set[0] > 0 && set[0] < NPINS) memcpy(pin_mode[set[0]], set + 1, 3));
    return E_NONE;
}
SDK SPI_WriteSPIPWMSetting(u8 pin, u8 *cmd, u32 len, u32 res)
{
    (void)len; (void)res;
    LOCKED(if (pin > 0 && pin < NPINS) memcpy(pwm[pin], cmd, 5));
    return E_NONE;
}
SDK SPI_WriteSPIGPIO(u8 pin, u8 *data, u32 len, u32 res) { (void)len; (void)res; LOCKED(pin_write(pin, data[0])); return E_NONE; }
SDK SPI_ReadSPIGPIO(u8 pin, u8 *data, u32 len, u32 res) { (void)len; (void)res; LOCKED(data[0] = pin_read(pin)); return E_NONE; }
SDK SPI_ReadInterrupt(u8 pin, u8 *data, u32 len, u32 res) { (void)pin; (void)len; (void)res; data[0] = 0; return E_NONE; }

/* the address bytes (the last cmd[0] of cmd[1..4]) go out before the data */
static u32 host_transfer(const u8 *cmd, const u8 *data, u8 *out, u32 len)
{
    u32 na = cmd && cmd[0] <= 4 ? cmd[0] : 0, total = na + len;
    if (total > 65536) return E_BUFFER_SIZE;
    u8 *tx = malloc(total ? total : 1), *rx = malloc(total ? total : 1);
    if (na) memcpy(tx, cmd + 5 - na, na);
    if (data) memcpy(tx + na, data, len); else memset(tx + na, 0, len);
    transfer(tx, rx, total);
    if (out) memcpy(out, rx + na, len);
    free(rxbuf); rxbuf = rx; rxlen = total;
    free(tx);
    return E_NONE;
}

SDK SPI_WriteRegisterAddress(u8 *cmd, u8 *data, u32 len, u32 res) { u32 r; (void)res; LOCKED(r = host_transfer(cmd, data, NULL, len)); return r; }
SDK SPI_ReadRegisterAddress(u8 *cmd, u8 *data, u32 len, u32 res) { u32 r; (void)res; LOCKED(r = host_transfer(cmd, NULL, data, len)); return r; }
SDK SPI_ReadLoopBackData(u8 *data, u32 len, u32 res)
{
    u32 r;
    (void)res;
    LOCKED(u32 n = len < rxlen ? len : rxlen; if (n) memcpy(data, rxbuf, n); memset(data + n, 0, len - n);
           r = len <= rxlen ? E_NONE : E_READING_SIZE);
    return r;
}
SDK SPI_AnalogSettings(u8 *cmd, u32 len, u32 res) { (void)cmd; (void)len; (void)res; return E_NONE; }
SDK SPI_AnalogReadData(u8 ch, u8 *data, u32 len, u32 res) { (void)ch; (void)res; memset(data, 0, len < 20 ? len : 20); return E_NONE; }

/* ---- 30-pin SPI dongle: the same SPI engine and chain ---- */
SDK SPI2_Connect(void) { return SPI_Connect(); }
SDK SPI2_Disconnect(void) { return SPI_Disconnect(); }
SDK SPI2_Reset(void) { return SPI_Reset(); }
SDK SPI2_GetVersion(u8 a, u8 b, u8 c, u8 d) { (void)a; (void)b; (void)c; (void)d; return E_NONE; }
SDK SPI2_InitSPICommunication(void) { return SPI_InitSPICommunication(); }
SDK SPI2_ReadSPIStatus(u8 *c, u8 *d, u32 l, u32 r) { return SPI_ReadSPIStatus(c, d, l, r); }
SDK SPI2_WriteSPISettings(u8 *s, u32 l, u32 r) { return SPI_WriteSPISettings(s, l, r); }
SDK SPI2_WriteGPIOSetting(u8 *s, u32 l, u32 r) { return SPI_WriteGPIOSetting(s, l, r); }
SDK SPI2_WriteSPIPWMSetting(u8 p, u8 *c, u32 l, u32 r) { return SPI_WriteSPIPWMSetting(p, c, l, r); }
SDK SPI2_WriteSPIGPIO(u8 p, u8 *d, u32 l, u32 r) { return SPI_WriteSPIGPIO(p, d, l, r); }
SDK SPI2_ReadSPIGPIO(u8 p, u8 *d, u32 l, u32 r) { return SPI_ReadSPIGPIO(p, d, l, r); }
SDK SPI2_ReadInterrupt(u8 p, u8 *d, u32 l, u32 r) { return SPI_ReadInterrupt(p, d, l, r); }
SDK SPI2_WriteRegisterAddress(u8 *c, u8 *d, u32 l, u32 r) { return SPI_WriteRegisterAddress(c, d, l, r); }
SDK SPI2_ReadLoopBackData(u8 *d, u32 l, u32 r) { return SPI_ReadLoopBackData(d, l, r); }
SDK SPI2_ReadRegisterAddress(u8 *c, u8 *d, u32 l, u32 r) { return SPI_ReadRegisterAddress(c, d, l, r); }
SDK SPI2_AnalogSettings(u8 *c, u32 l, u32 r) { return SPI_AnalogSettings(c, l, r); }
SDK SPI2_AnalogReadData(u8 ch, u8 *d, u32 l, u32 r) { return SPI_AnalogReadData(ch, d, l, r); }

/* ---- I2C and UART boards: GPIO levels, modes and PWM settings kept per pin ---- */
typedef struct { u8 mode[NPINS][3], level[NPINS], pwm[NPINS][5], settings[8]; } auxboard;

static void aux_init(auxboard *b) { if (!b->level[0]) { memset(b->level, 1, sizeof b->level); } }
static u32 aux_gpio_setting(auxboard *b, const u8 *set)
{
    LOCKED(aux_init(b); if (set[0] > 0 && set[0] < NPINS) memcpy(b->mode[set[0]], set + 1, 3));
    return E_NONE;
}
static u32 aux_pwm(auxboard *b, u8 pin, const u8 *cmd, int n)
{
    LOCKED(if (pin > 0 && pin < NPINS) memcpy(b->pwm[pin], cmd, n));
    return E_NONE;
}
static u32 aux_write_gpio(auxboard *b, u8 pin, const u8 *d)
{
    LOCKED(aux_init(b); if (pin > 0 && pin < NPINS) b->level[pin] = d[0] ? 1 : 0);
    return E_NONE;
}
static u32 aux_read_gpio(auxboard *b, u8 pin, u8 *d)
{
    LOCKED(aux_init(b); d[0] = pin > 0 && pin < NPINS ? b->level[pin] : 0);
    return E_NONE;
}

/* the address of a transfer: the last cmd[0] bytes of cmd[1..4], most significant first */
static u32 cmd_addr(const u8 *cmd, u32 *n)
{
    u32 a = 0, k = cmd && cmd[0] <= 4 ? cmd[0] : 0;
    for (u32 i = 5 - k; i < 5; i++) a = a << 8 | cmd[i];
    if (n) *n = k;
    return a;
}

/* I2C: a memory-like slave; writes are stored at the address, reads return them */
static u8 i2c_mem[65536];
static auxboard i2c_board;
static u32 i2c_write(const u8 *cmd, const u8 *d, u32 n)
{
    LOCKED(u32 a = cmd_addr(cmd, NULL); for (u32 i = 0; i < n; i++) i2c_mem[(a + i) & 0xFFFF] = d[i]);
    return E_NONE;
}
static u32 i2c_read(const u8 *cmd, u8 *d, u32 n)
{
    LOCKED(u32 a = cmd_addr(cmd, NULL); for (u32 i = 0; i < n; i++) d[i] = i2c_mem[(a + i) & 0xFFFF]);
    return E_NONE;
}

#define I2C_BOARD(P, PWMLEN) \
    SDK P##_Connect(void) { u32 r = 0; LOCKED(read_settings(); r = absent ? E_NOT_FOUND : E_NONE); return r; } \
    SDK P##_Disconnect(void) { return E_NONE; } \
    SDK P##_Reset(void) { return E_NONE; } \
    SDK P##_ConnectivityTest(u8 *v, u32 l, u32 r) { (void)r; memset(v, 0, l); return E_NONE; } \
    SDK P##_InitI2CCommunication(void) { return E_NONE; } \
    SDK P##_ReadI2CStatus(u8 *c, u8 *d, u32 l, u32 r) { (void)c; (void)l; (void)r; d[0] = 0; return E_NONE; } \
    SDK P##_WriteI2CSettings(u8 *s, u32 l, u32 r) { (void)l; (void)r; LOCKED(memcpy(i2c_board.settings, s, 5)); return E_NONE; } \
    SDK P##_WriteGPIOSetting(u8 *s, u32 l, u32 r) { (void)l; (void)r; return aux_gpio_setting(&i2c_board, s); } \
    SDK P##_WriteI2CPWMSetting(u8 p, u8 *c, u32 l, u32 r) { (void)l; (void)r; return aux_pwm(&i2c_board, p, c, PWMLEN); } \
    SDK P##_WriteI2CGPIO(u8 p, u8 *d, u32 l, u32 r) { (void)l; (void)r; return aux_write_gpio(&i2c_board, p, d); } \
    SDK P##_ReadI2CGPIO(u8 p, u8 *d, u32 l, u32 r) { (void)l; (void)r; return aux_read_gpio(&i2c_board, p, d); } \
    SDK P##_WriteRegisterAddress(u8 *c, u8 *d, u32 n, u32 r) { (void)r; return i2c_write(c, d, n); } \
    SDK P##_ReadRegisterAddress(u8 *c, u8 *d, u32 n, u32 r) { (void)r; return i2c_read(c, d, n); } \
    SDK P##_ReadInterrupt(u8 p, u8 *d, u32 l, u32 r) { (void)p; (void)l; (void)r; d[0] = 0; return E_NONE; }

I2C_BOARD(I2C, 5)
I2C_BOARD(I2C2, 4)

/* UART: a loopback; what is written (address bytes, then data) is read back in order */
#define RING 4096
static u8 ring[RING];
static u32 ring_head, ring_count;
static auxboard uart_board;
static u32 uart_write(const u8 *cmd, const u8 *d, u32 n)
{
    u32 na;
    LOCKED(cmd_addr(cmd, &na);
           for (u32 i = 0; i < na + n; i++) {
               ring[(ring_head + ring_count) % RING] = i < na ? cmd[5 - na + i] : d[i - na];
               if (ring_count < RING) ring_count++; else ring_head = (ring_head + 1) % RING;
           });
    return E_NONE;
}
static u32 uart_read(u8 *d, u32 n)
{
    u32 r = E_NONE;
    LOCKED(for (u32 i = 0; i < n; i++) {
               if (ring_count) { d[i] = ring[ring_head]; ring_head = (ring_head + 1) % RING; ring_count--; }
               else { d[i] = 0; r = E_READING_SIZE; }
           });
    return r;
}

#define UART_BOARD(P, PWMLEN) \
    SDK P##_Connect(void) { u32 r = 0; LOCKED(read_settings(); r = absent ? E_NOT_FOUND : E_NONE); return r; } \
    SDK P##_Disconnect(void) { return E_NONE; } \
    SDK P##_Reset(void) { return E_NONE; } \
    SDK P##_ConnectivityTest(u8 *v, u32 l, u32 r) { (void)r; memset(v, 0, l); return E_NONE; } \
    SDK P##_InitSCICommunication(void) { LOCKED(ring_head = ring_count = 0); return E_NONE; } \
    SDK P##_ReadSCIStatus(u8 *c, u8 *d, u32 l, u32 r) { (void)c; (void)l; (void)r; d[0] = 0; return E_NONE; } \
    SDK P##_WriteSCISettings(u8 *s, u32 l, u32 r) { (void)l; (void)r; LOCKED(memcpy(uart_board.settings, s, 7)); return E_NONE; } \
    SDK P##_WriteGPIOSetting(u8 *s, u32 l, u32 r) { (void)l; (void)r; return aux_gpio_setting(&uart_board, s); } \
    SDK P##_WriteSCIPWMSetting(u8 p, u8 *c, u32 l, u32 r) { (void)l; (void)r; return aux_pwm(&uart_board, p, c, PWMLEN); } \
    SDK P##_WriteSCIGPIO(u8 p, u8 *d, u32 l, u32 r) { (void)l; (void)r; return aux_write_gpio(&uart_board, p, d); } \
    SDK P##_ReadSCIGPIO(u8 p, u8 *d, u32 l, u32 r) { (void)l; (void)r; return aux_read_gpio(&uart_board, p, d); } \
    SDK P##_WriteRegisterAddress(u8 *c, u8 *d, u32 n, u32 r) { (void)r; return uart_write(c, d, n); } \
    SDK P##_ReadRegisterAddress(u8 *c, u8 *d, u32 n, u32 r) { (void)c; (void)r; return uart_read(d, n); } \
    SDK P##_ReadInterrupt(u8 p, u8 *d, u32 l, u32 r) { (void)p; (void)l; (void)r; d[0] = 0; return E_NONE; }

UART_BOARD(SCI, 5)
UART_BOARD(SCI2, 4)
UART_BOARD(SCI30P2, 4)
