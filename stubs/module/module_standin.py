#!/usr/bin/env python3
"""Module stand-in: plays one or more sensor modules on pseudo-terminals for the program and its tests.

Each port is a pty whose slave end is linked as /dev/ttyUSB<n> (Mono's SerialPort.GetPortNames lists it;
the link needs root). The stand-in keeps the slave open and answers, from its own state, the ASCII
protocol (V1 or V2, by the firmware/library release it reports) and Modbus RTU on the same line: a
complete frame with a valid CRC is Modbus, a line ending in CR is ASCII. Mono needs libptyioctl.so
(LD_PRELOAD) to open a pty; start.sh builds it and starts this program.

  module_standin.py --module PORT:PROTO:ADDR[:key=value,...] ... [--state FILE] [--log FILE] [--silent]

PORT ttyUSB0 or a path; PROTO ascii, modbus or both; ADDR the ASCII bus address or the Modbus slave id.
Keys: name, serial, fw, lib (lib 1.600 and up: V2, below: V1), hw (decimal word), ch (channels, 1-8), mbid.
--state FILE: after each write the state of every module is written there, one "port addr key value" a line
(port without /dev/).
--silent: no *FF for ASCII requests to addresses no module on the port owns.
"""
import argparse, math, os, pty, random, re, select, signal, sys, termios, time, tty

T0 = time.monotonic()


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return bytes([crc & 0xFF, crc >> 8])


def release(fw, lib):
    """(fw major, lib major, lib minor) as ReleaseInformation reads "a.b" strings."""
    f, l = fw.split('.'), lib.split('.')
    return int(f[0]), int(l[0]), int(l[1]) if len(l) > 1 else 0


class Module:
    def __init__(self, port, proto, addr, opts):
        self.port, self.proto, self.addr = port, proto, addr
        self.name = opts.get('name', 'FTM2')
        self.serial = opts.get('serial', '1234%02d' % addr)
        self.fw, self.lib = opts.get('fw', '3.10'), opts.get('lib', '1.600')
        self.hw = int(opts.get('hw', 42304))
        self.n = max(1, min(8, int(opts.get('ch', 4))))
        self.mbid = int(opts.get('mbid', addr if proto != 'ascii' else 1))
        self.v2 = release(self.fw, self.lib) >= (3, 1, 600)
        n = self.n
        self.active = (1 << n) - 1
        self.frozen = [None] * n              # time a channel was switched off (its values stay)
        self.offset = [0] * n                 # tenths of a degree
        self.tavg = [4] * n                   # temperature averaging
        self.alim = [[0, 3000] for _ in range(n)]   # analog output limits, tenths
        self.rlim = [[500, 2500] for _ in range(n)]  # relay limits, tenths
        self.rcfg = [1] * n                   # relay config bits: 0 high, 1 low, 2 invert
        self.rtarget = [0x01, 0x02]           # V1 relay 3 / relay 4 channel masks
        # V2 logical relays: logic byte (bit 7 inverted, bit 6 AND, bits 0-5 type), channel mask
        self.rlogic = [[0x01, 0x01], [0x02, 0x03 & ((1 << n) - 1)], [0x10, 0x00], [0x20, (1 << n) - 1]]
        self.manual = 0                       # relays switched by hand (type 16 Manual)
        self.itime = [100] * n
        self.autoit, self.switch, self.smooth, self.savg = 1, 10, 2, 4
        self.debug, self.measure_end = 0, 0.0
        self.aform = 0                        # 0 voltage, 1 current
        self.clock = 0.0                      # module clock minus host clock, seconds
        self.logmode, self.loginterval = 0, 10
        self.master, self.mserial, self.sserial, self.intercom = 0, 0, 0, 0
        # 16-point calibration table per channel: edge (1/100 pixel), temperature (tenths)
        self.lut = [[[2000 + 1800 * k, -500 + 200 * k] for k in range(16)] for _ in range(n)]
        self.lastread = {}

    # --- measured values, computed from the time -------------------------------------------
    def t(self, ch):
        return self.frozen[ch] if self.frozen[ch] is not None else time.monotonic() - T0

    def edge(self, ch, avg=True):
        t = self.t(ch)
        e = 9000 + 2500 * ch + 1000 * math.sin(t / 20.0 + ch)   # below 32768: read as shorts
        if not avg:
            e += 60 * math.sin(t * 7.3 + ch * 3)
        return int(e)

    def temp(self, ch, avg=True):
        pts = sorted(p for p in self.lut[ch] if p[0] > 0)
        e = self.edge(ch, avg)
        if len(pts) < 2 or not pts[0][0] <= e <= pts[-1][0]:
            return 9999
        for (e0, t0), (e1, t1) in zip(pts, pts[1:]):
            if e0 <= e <= e1:
                return int(round(t0 + (t1 - t0) * (e - e0) / max(1, e1 - e0))) + self.offset[ch]
        return 9999

    def signal(self, ch):
        """Signal strength in percent."""
        return max(0, min(100, int(90 - 10 * ch + 8 * math.sin(self.t(ch) / 5.0))))

    def new(self, kind, ch):
        """New-value flag: 1 once per 0.5 s measurement cycle of an active channel."""
        cycle = int(self.t(ch) / 0.5)
        new = self.frozen[ch] is None and self.lastread.get((kind, ch)) != cycle
        self.lastread[(kind, ch)] = cycle
        return 1 if new else 0

    def actual(self):
        on = [c + 1 for c in range(self.n) if self.active >> c & 1]
        return on[int((time.monotonic() - T0) / 1.0) % len(on)] if on else 0

    def set_active(self, mask):
        now = time.monotonic() - T0
        for c in range(self.n):
            if mask >> c & 1:
                self.frozen[c] = None
            elif self.frozen[c] is None:
                self.frozen[c] = now
        self.active = mask & ((1 << self.n) - 1)

    def relays(self):
        """Relay output bits: a manual relay as switched, the others from their channels' limits."""
        def alarm(c):
            t, cfg, (lo, hi) = self.temp(c), self.rcfg[c], self.rlim[c]
            a = bool(cfg & 1 and t > hi or cfg & 2 and t < lo)
            return a != bool(cfg & 4)
        bits = 0
        for r, (ll, cc) in enumerate(self.rlogic):
            if ll & 0x3F == 0x10:
                on = self.manual >> r & 1
            else:
                hits = [alarm(c) for c in range(self.n) if cc >> c & 1]
                on = bool(hits) and (all(hits) if ll & 0x40 else any(hits))
                on = on != bool(ll & 0x80)
            bits |= int(on) << r
        return bits

    def debugflags(self):
        if self.debug & 0x02 and time.monotonic() >= self.measure_end:
            self.debug &= ~0x06
        return self.debug

    def set_debug(self, v):
        self.debug = v & 0xFF
        if v & 0x02:
            self.debug |= 0x04
            self.measure_end = time.monotonic() + 0.6

    def spectrum(self, ch, deriv, start, count):
        centre = self.edge(ch) / 100.0
        gain = min(1.0, self.itime[ch] / 100.0)
        out = []
        for x in range(start, start + count):
            z = (x - centre) / 6.0
            if deriv:
                v = 200 + 3400 * gain * math.exp(-z * z / 2)
            else:
                v = 300 + 3200 * gain / (1 + math.exp(z))
            out.append(max(0, min(4095, int(v + random.uniform(-15, 15)))))
        return out

    def clock_now(self):
        return time.localtime(time.time() + self.clock)

    def set_clock(self, yy, mo, dd, hh, mi, ss):
        target = time.mktime((2000 + yy, mo, dd, hh, mi, ss, 0, 0, -1))
        self.clock = target - time.time()

    def debugvars(self):
        """The 16 debug values of the actual channel, in the order of the firmware (library 1.514 on: 'new')."""
        c = max(0, self.actual() - 1)
        e, it = self.edge(c), self.itime[c]
        v = {'CalibPointEdge': self.lut[c][8][0], 'MeasuredEdge': e, 'Temperature': self.temp(c), 'ChannelError': 0,
             'SetIntTime': it, 'UsedIntTime': it, 'NewIntTime': it, 'NegSlopeCount': 1, 'PosSlopeCount': 1,
             'SpecMaxPos': e // 100 + 12, 'SpecMax': 3600, 'SpecHubPos': e // 100, 'SpecHub': 3300,
             'SignalStrength': self.signal(c), 'SpecMinPos': e // 100 - 12, 'SpecMin': 300, 'unused': 0}
        new = ['CalibPointEdge', 'MeasuredEdge', 'Temperature', 'ChannelError', 'SetIntTime', 'UsedIntTime', 'NewIntTime',
               'NegSlopeCount', 'SpecMaxPos', 'SpecMax', 'SpecHubPos', 'SpecHub', 'SignalStrength', 'PosSlopeCount',
               'SpecMinPos', 'SpecMin']
        old = ['CalibPointEdge', 'MeasuredEdge', 'ChannelError', 'SetIntTime', 'UsedIntTime', 'unused', 'SpecMinPos',
               'SpecMaxPos', 'NewIntTime', 'Temperature', 'unused', 'PosSlopeCount', 'unused', 'NegSlopeCount', 'SpecMin',
               'SpecMax']
        return [v[k] for k in (new if release(self.fw, self.lib) >= (3, 1, 514) else old)]

    def dump(self):
        keys = ['name', 'serial', 'mbid', 'active', 'offset', 'tavg', 'alim', 'rlim', 'rcfg', 'rtarget', 'rlogic',
                'manual', 'itime', 'autoit', 'switch', 'smooth', 'savg', 'debug', 'aform', 'logmode', 'loginterval',
                'master', 'mserial', 'sserial', 'intercom', 'lut']
        flat = lambda v: ','.join(flat(x) for x in v) if isinstance(v, list) else str(v)
        name = '%s %d ' % (os.path.basename(self.port), self.addr)
        lines = [name + '%s %s' % (k, flat(getattr(self, k))) for k in keys]
        lines.append(name + 'relays %d' % self.relays())
        lines.append(name + 'clock ' + time.strftime('%Y-%m-%d %H:%M:%S', self.clock_now()))
        return lines


# --- ASCII ------------------------------------------------------------------------------------
ASCII_LINE = re.compile(r'^(?:A([0-9A-Fa-f]+) )?([?:])([0-9A-Fa-f]{2})(?: (.*))?$')


def hexs(v):
    """Hex the way the program writes shorts ({0:X2} of a short: FFE7 for -25)."""
    return '%02X' % (v & 0xFFFF if v < 0 else v)


def shex(s):
    v = int(s, 16)
    return v - 0x10000 if v >= 0x8000 else v


def b64(v):
    a = 'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/'
    return a[v >> 6 & 63] + a[v & 63]


def chans(m, ch):
    """Channel argument: 1..N one channel, 0 all (sync)."""
    if ch == 0:
        return list(range(m.n))
    if 1 <= ch <= m.n:
        return [ch - 1]
    raise ValueError('channel %d' % ch)


def ascii_read(m, code, p):
    n, ints = m.n, [int(x) for x in p if re.match(r'^-?\d+$', x)]
    ch = ints[0] if ints else 0
    lst = lambda f: ' '.join(str(f(c)) for c in range(n))
    one = lambda f: f(ch - 1) if ch else lst(f)
    if code == '40': return m.name
    if code == '41': return m.serial
    if code == '42': return m.fw
    if code == '43': return m.lib
    if code == '46': return str(m.hw)
    if code == '0F': return str(n)
    if code == '10': return '%02X' % m.active
    if code == '12': return str(m.actual())
    if code == '01' and m.v2:                         # ?01 ch avg: ch 0 list, else "flag value"
        avg = len(ints) < 2 or ints[1] == 1
        if ch == 0: return lst(lambda c: m.temp(c, avg))
        c = chans(m, ch)[0]
        return '%d %d' % (m.new('avg' if avg else 'act', c), m.temp(c, avg))
    if code == '01': return lst(lambda c: m.temp(c, True))
    if code == '03' and not m.v2: return lst(lambda c: m.temp(c, False))
    if code in ('02', '04') and not m.v2:
        c, avg = chans(m, ch)[0], code == '02'
        return '%d %d' % (m.new('avg' if avg else 'act', c), m.temp(c, avg))
    if code == '73' and not m.v2:
        if not p: return str(m.edge(max(0, m.actual() - 1)))
        c = chans(m, ch)[0]
        return '%d %d' % (m.new('edge', c), m.edge(c))
    if code == '76':
        if ch == 0: return lst(m.edge)
        c = chans(m, ch)[0]
        return '%d %d' % (m.new('edge', c), m.edge(c))
    if code == '77' and m.v2: return str(m.signal(chans(m, ch)[0])) if ch else lst(m.signal)
    if code == '23': return str(m.itime[chans(m, ch)[0]]) if ch else lst(lambda c: m.itime[c])
    if code == '26': return str(m.autoit)
    if code == '27': return str(m.switch)
    if code == '50': return str(m.smooth)
    if code == '52': return str(m.savg)
    if code == '53': return '%d %d' % (ch, m.tavg[chans(m, ch)[0]])
    if code == '70': return '%02X' % m.debugflags()
    if code == '71':
        c = max(0, m.actual() - 1)
        if m.v2: return ''.join(b64(v) for v in m.spectrum(c, ints[0], ints[1], 68))
        return ''.join('%03X' % v for v in m.spectrum(c, ints[0], ints[1], 56))
    if code == '72': return ' '.join(str(v) for v in m.debugvars())
    if code == '74': return ' '.join('%04X %04X' % (e, t & 0xFFFF) for e, t in m.lut[chans(m, ch)[0]] if e > 0)
    if code == '75': return '%d %s' % (ch, hexs(m.offset[chans(m, ch)[0]]) if ch else ' '.join(hexs(v) for v in m.offset))
    if code in ('81', '82'):
        lim = (m.alim if code == '81' else m.rlim)[chans(m, ch)[0]]
        return '%d %s %s' % (ch, hexs(int(lim[0] / 10)), hexs(int(lim[1] / 10)))
    if code == '83': return str(m.aform)
    if code == '84': return '%d %02X' % (ch, m.rcfg[chans(m, ch)[0]])
    if code == '85' and m.v2:
        if not p: return ' '.join('%02X %02X' % tuple(l) for l in m.rlogic)
        return '%d %02X %02X' % (ch, m.rlogic[ch - 1][0], m.rlogic[ch - 1][1])
    if code == '85': return '%02X %02X' % tuple(m.rtarget)
    if code == '87': return '%02X' % m.relays()
    if code == '90':
        t = m.clock_now()
        return '%02d %02d %02d %02d %02d %02d %02d' % (t.tm_year - 2000, t.tm_mon, (t.tm_wday + 1) % 7,
                                                      t.tm_mday, t.tm_hour, t.tm_min, t.tm_sec)
    if code == '97': return '%d %02X' % (m.logmode, m.loginterval)
    if code == '98': return str(int(30 + 2 * math.sin((time.monotonic() - T0) / 30)))
    if code == 'D0': return str(m.mbid)
    if code == 'D1': return str(m.intercom)
    return None


def ascii_write(m, code, p):
    n = m.n
    if code == '41' and p: m.serial = ' '.join(p)
    elif code == '10': m.set_active(int(p[0], 16))
    elif code == '23':
        for c in chans(m, int(p[0])): m.itime[c] = int(p[1])
    elif code == '26': m.autoit = int(p[0])
    elif code == '27': m.switch = int(p[0])
    elif code == '50': m.smooth = int(p[0])
    elif code == '52': m.savg = int(p[0])
    elif code == '53':
        for c in chans(m, int(p[0])): m.tavg[c] = int(p[1])
    elif code == '70': m.set_debug(int(p[0], 16))
    elif code == '74':
        pts = sorted([int(p[i], 16), shex(p[i + 1])] for i in range(1, len(p) - 1, 2))[:16]
        for c in chans(m, int(p[0])): m.lut[c] = [list(x) for x in pts] + [[0, 0]] * (16 - len(pts))
    elif code == '75':
        for c in chans(m, int(p[0])): m.offset[c] = shex(p[1])
    elif code in ('81', '82'):
        for c in chans(m, int(p[0])):
            (m.alim if code == '81' else m.rlim)[c] = [shex(p[1]) * 10, shex(p[2]) * 10]
    elif code == '83': m.aform = int(p[0])
    elif code == '84':
        for c in chans(m, int(p[0])): m.rcfg[c] = int(p[1], 16) & 7
    elif code == '85' and m.v2: m.rlogic[int(p[0]) - 1] = [int(p[1], 16), int(p[2], 16)]
    elif code == '85' and int(p[0]) in (3, 4): m.rtarget[int(p[0]) - 3] = int(p[1], 16)
    elif code == '87':
        bit = 1 << (int(p[0]) - 1)
        m.manual = m.manual | bit if int(p[1]) else m.manual & ~bit
    elif code == '90':
        v = [int(x) for x in p]
        m.set_clock(v[0], v[1], v[3], v[4], v[5], v[6])
    elif code == '97': m.logmode, m.loginterval = int(p[0]), int(p[1], 16) if len(p) > 1 else m.loginterval
    elif code == 'D0': m.mbid = int(p[0])
    elif code == 'D1': m.intercom = int(p[0])
    else: return False
    return True


def ascii_request(port, line):
    mt = ASCII_LINE.match(line)
    if not mt:
        return None
    addr = int(mt.group(1), 16) if mt.group(1) else None
    mods = [m for m in port.modules if m.proto != 'modbus']
    if addr is None:   # no prefix: address 0, or the only module on the line
        mod = next((m for m in mods if m.addr == 0), mods[0] if len(mods) == 1 else None)
    else:
        mod = next((m for m in mods if m.addr == addr), None)
    if mod is None:
        return None if port.silent or not mods or addr is None else b'*FF\r'
    kind, code, p = mt.group(2), mt.group(3).upper(), (mt.group(4) or '').split()
    try:
        if kind == '?':
            data = ascii_read(mod, code, p)
            return b'*FF\r' if data is None else ('#%s %s\r*00\r' % (code, data)).encode()
        ok = ascii_write(mod, code, p)
        if ok:
            port.changed = True
        return b'*00\r' if ok else b'*FF\r'
    except (ValueError, IndexError) as e:
        log('%s: %r refused (%s)' % (port.name, line, e))
        return b'*FF\r'


# --- Modbus RTU -------------------------------------------------------------------------------
def coil(m, a, value=None):
    """Output coil a: read (value None) or write. Returns the bit or None if there is none."""
    n = m.n
    def bit(get, put, i):
        if value is None: return get() >> i & 1
        put(get() | 1 << i if value else get() & ~(1 << i)); return 1
    def cfg(c, i):
        return bit(lambda: m.rcfg[c], lambda v: m.rcfg.__setitem__(c, v), i)
    if a < 8: return bit(lambda: m.active, m.set_active, a)
    if 8 <= a < 32 and (a % 8) < n: return cfg(a % 8, a // 8 - 1)
    dbg, auto = (96, 104) if m.v2 else (48, 56)
    if dbg <= a < dbg + 8: return bit(m.debugflags, m.set_debug, a - dbg)
    if a == auto:
        if value is not None: m.autoit = int(value)
        return m.autoit
    if m.v2 and a == 105:
        if value is not None: m.aform = int(value)
        return m.aform
    if m.v2 and 32 <= a < 96:   # 16 coils per logical relay: logic byte, channel byte
        r, i = (a - 32) // 16, (a - 32) % 16
        return bit(lambda: m.rlogic[r][0] | m.rlogic[r][1] << 8,
                   lambda v: m.rlogic.__setitem__(r, [v & 0xFF, v >> 8 & 0xFF]), i)
    if not m.v2 and 32 <= a < 48 and (a % 8) < n:
        r = a // 8 - 4
        return bit(lambda: m.rtarget[r], lambda v: m.rtarget.__setitem__(r, v), a % 8)
    return None


def dinput(m, a):
    if a < 8: return m.new('avg', a) if a < m.n else 0
    if 8 <= a < 16: return m.relays() >> (a - 8) & 1
    if a == 24 and not m.v2: return m.aform
    return None


def ireg(m, a):
    n, c = m.n, a % 8
    if a < 32 and c < n:
        return [m.edge(c), m.temp(c, False), m.temp(c), 0 if m.temp(c) != 9999 else 1][a // 8]
    if m.v2 and 32 <= a < 40 and c < n: return m.signal(c)
    if not m.v2 and 32 <= a < 96:   # V1: 8 registers per channel, new-value flag and averaged temperature
        c, k = (a - 32) // 8, (a - 32) % 8
        return 0 if c >= n or k > 1 else m.new('avg', c) if k == 0 else m.temp(c)
    extra = [n, m.actual(), int(30 + 2 * math.sin(time.monotonic() / 30)), 1024]
    base = 40 if m.v2 else 96
    if base <= a < base + 4: return extra[a - base]
    return None


def hreg(m, a, value=None):
    n, c = m.n, a % 8
    s16 = lambda v: v - 0x10000 if v >= 0x8000 else v
    tables = [m.offset, m.tavg, None, None, None, None, m.itime]
    if a < 56 and c < n:
        k = a // 8
        if k in (2, 3, 4, 5):
            lim, i = (m.alim if k < 4 else m.rlim)[c], k % 2
            if value is not None: lim[i] = s16(value)
            return lim[i]
        if value is not None: tables[k][c] = s16(value) if k == 0 else value
        return tables[k][c]
    if 56 <= a < 56 + 32 * n:
        c, k = (a - 56) // 32, (a - 56) % 32
        p, i = m.lut[c][k % 16], k // 16
        if value is not None: p[i] = s16(value) if i else value
        return p[i]
    if a in (312, 313, 314):
        name = ['savg', 'smooth', 'switch'][a - 312]
        if value is not None: setattr(m, name, value)
        return getattr(m, name)
    if 315 <= a <= 322:
        t = m.clock_now()
        v = [t.tm_year - 2000, t.tm_mon, (t.tm_wday + 1) % 7, t.tm_mday, t.tm_hour, t.tm_min, t.tm_sec, 1]
        if value is not None:
            v[a - 315] = value
            m.set_clock(v[0], v[1], v[3], v[4], v[5], v[6])
        return v[a - 315]
    if a in (323, 324):
        name = ['logmode', 'loginterval'][a - 323]
        if value is not None: setattr(m, name, value)
        return getattr(m, name)
    return None


def frame_length(buf):
    if len(buf) < 2: return None
    fc = buf[1]
    if fc in (1, 2, 3, 4, 5, 6): return 8
    if fc in (0x0F, 0x10): return 9 + buf[6] if len(buf) >= 7 else None
    if fc == 0x2B: return 7
    return 0


def modbus_request(port, f):
    sl, fc = f[0], f[1]
    a, q = f[2] << 8 | f[3], f[4] << 8 | f[5]
    if sl == 0:   # broadcast: FC06 to the broadcast registers, never answered
        if fc == 6:
            for m in port.modules:
                if m.proto == 'ascii': continue
                if a == 1: m.master = q
                elif a == 2: m.mserial = q
                elif a == 3: m.mbid = q
                elif a == 4: m.sserial = q
                elif a == 5: m.intercom = q
            port.changed = True
        return None
    m = next((m for m in port.modules if m.proto != 'ascii' and m.mbid == sl), None)
    if m is None:
        return None
    ex = lambda code: bytes([sl, fc | 0x80, code])
    if fc == 0x2B:
        objs = {0: 'Belsator', 1: m.serial, 2: m.fw, 3: '', 4: m.name, 5: m.name, 128: m.lib, 129: str(m.hw)}
        oid = f[4]
        if f[2] != 0x0E or oid not in objs: return ex(2)
        data = objs[oid].encode()
        return bytes([sl, 0x2B, 0x0E, f[3], 0x83, 0, 0, 1, oid, len(data)]) + data
    if fc in (1, 2):
        bits = [(coil(m, a + i) if fc == 1 else dinput(m, a + i)) for i in range(q)]
        if not q or None in bits: return ex(2)
        data = bytearray((q + 7) // 8)
        for i, b in enumerate(bits): data[i // 8] |= b << (i % 8)
        return bytes([sl, fc, len(data)]) + bytes(data)
    if fc in (3, 4):
        regs = [(hreg(m, a + i) if fc == 3 else ireg(m, a + i)) for i in range(q)]
        if not q or None in regs: return ex(2)
        return bytes([sl, fc, 2 * q]) + b''.join((r & 0xFFFF).to_bytes(2, 'big') for r in regs)
    if fc == 5:
        if coil(m, a) is None: return ex(2)
        coil(m, a, q == 0xFF00)
    elif fc == 6:
        if hreg(m, a) is None: return ex(2)
        hreg(m, a, q)
    elif fc == 0x0F:
        if any(coil(m, a + i) is None for i in range(q)): return ex(2)
        for i in range(q):
            coil(m, a + i, f[7 + i // 8] >> (i % 8) & 1 if 7 + i // 8 < len(f) - 2 else 0)
    elif fc == 0x10:
        if a == 315 and q == 8:
            v = [f[7 + 2 * i] << 8 | f[8 + 2 * i] for i in range(8)]
            m.set_clock(v[0], v[1], v[3], v[4], v[5], v[6])
        else:
            if any(hreg(m, a + i) is None for i in range(q)): return ex(2)
            for i in range(q): hreg(m, a + i, f[7 + 2 * i] << 8 | f[8 + 2 * i])
    else:
        return ex(1)
    port.changed = True
    return f[:6]   # FC05/06: the request itself, FC0F/10: address and quantity


# --- ports ------------------------------------------------------------------------------------
class Port:
    def __init__(self, name, silent):
        self.name, self.silent, self.modules, self.buf, self.last, self.changed = name, silent, [], b'', 0.0, False
        self.link = name if name.startswith('/') else '/dev/' + name
        self.master, self.slave = pty.openpty()
        tty.setraw(self.slave)
        os.set_blocking(self.master, False)
        if os.path.lexists(self.link):
            os.unlink(self.link)
        os.symlink(os.ttyname(self.slave), self.link)

    def feed(self):
        try:
            self.buf += os.read(self.master, 4096)
        except (BlockingIOError, OSError):
            return
        self.last = time.monotonic()
        while self.buf:
            n = frame_length(self.buf)
            if n and len(self.buf) >= n and crc16(self.buf[:n - 2]) == self.buf[n - 2:n]:
                frame, self.buf = self.buf[:n], self.buf[n:]
                log('%s <- %s' % (self.name, frame.hex(' ')))
                reply = modbus_request(self, frame)
                if reply is not None:
                    reply += crc16(reply)
                    self.send(reply, reply.hex(' '))
                continue
            cr = self.buf.find(b'\r')
            frame_to_come = n != 0 and (n is None or len(self.buf) < n)
            if cr < 0 or frame_to_come and not all(32 <= b < 127 for b in self.buf[:cr]):
                break   # incomplete line or frame
            line, self.buf = self.buf[:cr].decode('ascii', 'replace').strip('\n'), self.buf[cr + 1:]
            log('%s <- %s' % (self.name, line))
            reply = ascii_request(self, line)
            if reply is not None:
                self.send(reply, reply.decode().replace('\r', '\\r'))

    def send(self, data, text):
        log('%s -> %s' % (self.name, text))
        os.write(self.master, data)

    def idle(self):
        if self.buf and time.monotonic() - self.last > 0.5:
            log('%s dropped %s' % (self.name, self.buf.hex(' ')))
            self.buf = b''

    def close(self):
        if os.path.islink(self.link):
            os.unlink(self.link)


LOG = sys.stderr


def log(text):
    LOG.write('%s %s\n' % (time.strftime('%H:%M:%S'), text))
    LOG.flush()


def main():
    global LOG
    ap = argparse.ArgumentParser(description='Module stand-in on pseudo-terminals.')
    ap.add_argument('--module', action='append', required=True, help='PORT:PROTO:ADDR[:key=value,...]')
    ap.add_argument('--state', help='file that receives the modules\' state after every write')
    ap.add_argument('--log', help='request log (default stderr)')
    ap.add_argument('--silent', action='store_true', help='no *FF for foreign ASCII addresses')
    args = ap.parse_args()
    if args.log:
        LOG = open(args.log, 'a')
    ports = {}
    for spec in args.module:
        part = spec.split(':', 3)
        opts = dict(kv.split('=', 1) for kv in part[3].split(',')) if len(part) > 3 and part[3] else {}
        port = ports.get(part[0]) or ports.setdefault(part[0], Port(part[0], args.silent))
        port.modules.append(Module(part[0], part[1], int(part[2]), opts))
        m = port.modules[-1]
        log('%s -> %s: %s module %s at %d, %s %s/%s, %d channels' % (port.link, os.ttyname(port.slave), m.proto,
            m.name, m.addr, 'V2' if m.v2 else 'V1', m.fw, m.lib, m.n))

    def stop(*_):
        for p in ports.values(): p.close()
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)
    def dump():
        if args.state:
            with open(args.state + '.new', 'w') as f:
                f.write('\n'.join(l for p in ports.values() for m in p.modules for l in m.dump()) + '\n')
            os.replace(args.state + '.new', args.state)
    dump()
    byfd = {p.master: p for p in ports.values()}
    while True:
        ready, _, _ = select.select(list(byfd), [], [], 0.1)
        for fd in ready:
            byfd[fd].feed()
        for p in ports.values():
            p.idle()
            if p.changed:
                p.changed = False
                dump()


if __name__ == '__main__':
    main()
