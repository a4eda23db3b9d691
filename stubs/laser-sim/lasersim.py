#!/usr/bin/env python3
# Stand-in for the laser device: a simulated laser served on a pseudo-terminal, so the program can
# be run and tested without hardware. It answers what the program's own code sends and parses; it
# is not the device's firmware.
#
#   python3 lasersim.py PROFILE --link /dev/ttyUSB90     serve until SIGTERM/SIGINT
#   python3 lasersim.py --ctl /tmp/lasersim/ttyUSB90.ctl set tec1f 3      control a running one
#
# PROFILE is a name in profiles/ or a path. Received commands go one per line to
# $LASERSIM_DIR/<link name>.log; the control socket is $LASERSIM_DIR/<link name>.ctl
# (LASERSIM_DIR defaults to /tmp/lasersim). Control requests: "set KEY VALUE" (KEY may be "N:KEY"
# for sub-laser N of a multiline), "get KEY". Keys are the state keys below (e.g. tec1f = TEC1
# fault code, lfault = laser fault, ilk = interlock closed, kss = key switch on, amb = ambient, baud,
# phase = off|wait_tec|wait_key|warmup|completed|on|fault|aborted, asid = an autostart id reported
# in place of the phase's, mute = a command whose next reply is lost). The .ctl/.log
# files stay out of /dev because Mono lists every /dev/ttyUSB* file as a serial port.
import os, re, select, signal, socket, sys, termios, time, tty

KNOWN = set("""? @cob0 @cob1 @cobas @cobas? @cobasdr @cobasdr? @cobasks? @cobasky @cobasky? @cobasp
@cobast? @rsp? @wfdli SysRes abort bm capv cf chf chp ci cldct clf clp coh cp cr cwpv d5vdis da dks ds3
dtec dtec1 dtec2 dtec3 dtec4 dtec5 dtecld dwlvec e5vdis ea ebm ecc ecldct ecp ecr edm eet eks em eoom
es3 eswm et4thc etec etec1 etec2 etec3 etec4 etec5 etecld f? g10vctr? g10vena? g2chdrv? gadch? gafc?
gala1? gala2? gala? gald? galis? gam? games? gap? gas? gawuc? gbtempth? gcclim1? gcclim2? gcldct? gcmcf?
gcn? gcpav? gcphv? gcpwv? gdac? gdies? gdmes? gdsn? get getc? getd? getpwm? gfbd? gfd? gfv? gfvlas? gif?
gihigh? gilow? gkses? gkss? gla? glc? gles? glf? glm? glmp? glp? glpch? glpcl? glpid? glpl? glrpid? gls?
glsn? glt glth? glw? gmc? gmes? gmlc? gmlf? gmlp? gmlth? gntc3cf? gntccf? gof? goh? gom? gos? gpddv?
gpidtec1? gpidtec2? gpidtec3? gpidtec4? gpidtec5? gpidtec? gpidtecld? gpr? grod? gs3? gsn? gswm? gswmo?
gswmod? gswmp? gt1md? gt2md? gt3md? gt4dth? gt4md? gt4th? gt5md? gtdt? gtec1es? gtec1rs? gtec1t? gtec2es?
gtec2rs? gtec2t? gtec3es? gtec3rs? gtec3t? gtec3tm? gtec4es? gtec4rs? gtec4t? gtec5es? gtec5rs? gtec5t?
gteces? gtecldes? gtecldrs? gtecldt? gtecrs? gtect? gtldmd? gtloff? gtlon? gtmd? gtto? gwl? gwlvec? gwud?
hrs? i? ilk? io? l0 l1 l? ld lde le leds? lten o1 o2 o3 o4 o5 old p p? pa? ps? ra? rajson? ranames? rasp?
raspjson? raspnames? rbpt? rbtmp? restart rils? ripl1? ripl2? rlc? rldv? rlf? rlp? rnev? rpdv? rrp? rrv?
rt4th? rtec rtec1 rtec1drv? rtec1t? rtec2 rtec2drv? rtec2t? rtec3 rtec3drv? rtec3t? rtec4 rtec4drv?
rtec4t? rtec5 rtec5drv? rtec5t? rtecdrv? rtecld rteclddrv? rtecldt? rtect? s10vctr s10vena s2chdrv sadch
safc sala sala1 sala2 salis sam sames sap sawuc sb sbtempth scmcf scn scpav scphv scpwv sdmes sdsn set
setc setd setpwm sif sihigh silow siplc sla slc slf slm slmp slp slpch slpcl slpid slpl slrpid slsn slt
slth sltto slw smc smes smlc smlf smlp smlth sn? sntc3cf sntccf spddv spidtec spidtec1 spidtec2 spidtec3
spidtec4 spidtec5 spidtecld spra sprd sswmo sswmod sswmp st1md st2md st3md st4md st4th st5md stdt stec
stec1 stec1t stec2 stec2t stec3 stec3t stec3tm stec4 stec4t stec5 stec5t stecld stecldt stect stldmd
stloff stlon stmd stto swl swlvec swud t2en test ver? xoom xten""".split())

# Read-all layouts as the program's parsers expect them: (TECs, ra? fields, rasp? fields, flag bits).
# "X*" repeats per TEC: T temp, D drive, E enabled, F fault, R running, SP setpoint, PID three gains.
G5 = 'T* D* cur pw ldv rmsv rmsp pdv led as om status'
G5B_SP = 'SP* flags PID* lc lp awuc wud tdt lf ihigh ilow tlon tloff cbl pc'
G6X_SP = 'SP* flags PID* lc lp tdt wud awuc'
LAYOUTS = {
    'gen5': (4, G5, 'SP* flags PID* lc lp awuc wud tdt', 'E* as kses 5vdis'),
    'gen5b': (5, G5 + ' rr', G5B_SP, 'E* as kses 5vdis'),
    'trigtor': (5, 'T* D* E* cur pw ldv pdv led as om status rr', G5B_SP, 'E* as kses 5vdis'),
    'compact05': (5, 'T* D* led F* R* as om kss lfault bt ldv cur rmsv rmsp pw pdv',
                  'SP* PID* en flags lc lp awuc wud tdt', '5vdis kses as forced'),
    'gen6': (1, 'bpt bt T* D* cur pw as om F* lfault R* mod', 'SP* flags PID* lc lp tdt', 'E* as kses'),
    'gen0681': (3, 'bt T* D* pdv cur pw led as om F* lfault R*', G6X_SP, 'E* as kses 5vdis'),
    'gen0691': (4, 'bt T* D* pdv cur pw led as om F* lfault R* mod', G6X_SP, 'E* as kses 5vdis'),
    'torxs': (3, 'bt T* D* pdv cur pw led as om F* lfault R* mod', G6X_SP, 'E* as kses 5vdis'),
    'multiline': (4, 'T* D* led F* R* as kss lfault bt', 'SP* en flags PID* tdt wud', '5vdis kses as forced'),
    'mldsub': (0, 'cur pw on om lfault mod', 'flags lc lp', '0 as kses'),
    'dplsub': (0, 'pdv cur pw on om lfault mod', 'flags lc lp wud awuc', '0 0 0 0 as kses 5vdis'),
    'torxe': (5, None, None, None),
}
# TorXe answers ranames?/raspnames? and then the values in that order; "x.N" takes N tokens.
TORXE_RA = ['tec%d_%s' % (i, f) for f in ('temperature_reading', 'drive', 'running') for i in range(1, 6)] + \
    ['voltage_reading', 'current_reading', 'state', 'board_temperature_reading', 'frequency_reading',
     'pulse_delay_reading', 'interlock_open', 'armed']
TORXE_RASP = ['tec%d_%s' % (i, f) for f in ('temperature_setpoint', 'enabled', 'pid.3') for i in range(1, 6)] + \
    ['autostart_enabled', 'remote_enabled', 'keyswitch_enabled', 'pulse_trigger_source', 'pulse_frequency_setpoint',
     'pulse_frequency_setpoint_max', 'pulse_low_current_setpoint', 'pulse_high_current_setpoint',
     'pulse_high_current_setpoint_max', 'pulse_length_setpoint', 'pdflank_mode']
TORXE_KEYS = {'autostart_enabled': 'as', 'remote_enabled': '5vdis', 'keyswitch_enabled': 'kses',
              'pulse_trigger_source': 'lt', 'pulse_frequency_setpoint': 'if', 'pulse_frequency_setpoint_max': 'ifmax',
              'pulse_low_current_setpoint': 'lpcl', 'pulse_high_current_setpoint': 'lpch',
              'pulse_high_current_setpoint_max': 'lpchmax', 'pulse_length_setpoint': 'lpl',
              'pdflank_mode': 'laser.1:pdflank:mode', 'pulse_delay_reading': 'pdelay'}
TORXE_STATE = {'off': 'off', 'wait_tec': 'autostart_wait_tec', 'wait_key': 'autostart_wait_key_on',
               'warmup': 'autostart_warmup', 'completed': 'autostart_completed', 'on': 'on', 'fault': 'fault',
               'aborted': 'autostart_aborted'}
# Autostart state ids reported in ra?; Gen6 MLD shows the laser shining only for ids 2..4.
AS_IDS = {'off': 0, 'wait_tec': 1, 'wait_key': 2, 'warmup': 3, 'completed': 4, 'on': 4, 'fault': 5, 'aborted': 6}
AS_IDS_GEN6 = dict(AS_IDS, wait_key=1, warmup=2)
MODES = {'ecc': 0, 'ci': 0, 'ecp': 1, 'cp': 1, 'em': 2, 'ecr': 2, 'ebm': 3, 'eet': 4}
ALIAS = {'gsn?': 'sn?', 'glsn?': 'sn?', 'hrs?': 'goh?', 'ver?': 'gfv?', 'l1': 'lde', 'l0': 'ld', 'i?': 'rlc?',
         'l?': 'gles?', 'f?': 'gof?', 'ilk?': 'rils?', 'glt': 'glt?'}
SHINING = ('warmup', 'completed', 'on')
DEFAULTS = {'as': '0', 'kses': '0', '5vdis': '0', 'forced': '0', 'kss': '1', 'ilk': '1', 'lfault': '0', 'om': '0',
            'phase': 'off', 'lc': '0', 'lp': '0', 'awuc': '0', 'wud': '2', 'tdt': '0.5', 'lf': '1000', 'mod': '0',
            'bt': '30.00', 'bpt': '28.00', 'amb': '25.0', 'lpid': '0.5 0.05', 'oh': '123.45', 'cn': 'default',
            'cldct': '1', 'ith': '0', 'slope': '1', 'adch': '0 1 2 3 4 5 6 7', 't4th': '20000', 'la': '1',
            'lt': 'internal', 'if': '1000', 'ifmax': '100000', 'lpcl': '0', 'lpch': '1', 'lpchmax': '5',
            'lpl': '10', 'laser.1:pdflank:mode': 'reprate', 'pdelay': '0.5', 'iplc': '-9',
            'gfd?': '2020-01-01', 'gfbd?': '2020-01-01', 'gfvlas?': '1.0', 'baud': '115200'}
SYNTAX = 'Syntax error: illegal command'
SPEEDS = {termios.B19200: '19200', termios.B115200: '115200'}


def num(v, default=0.0):
    try:
        return float(v)
    except (TypeError, ValueError):
        return default


class Dev:
    """One simulated laser (or one sub-laser of a multiline controller) and its state."""

    def __init__(self, prof):
        self.layout = prof.get('layout', 'gen5')
        self.n = LAYOUTS[self.layout][0]
        self.s = dict(DEFAULTS)
        for i in range(1, self.n + 1):
            self.s.update({'tec%dt' % i: '25.00', 'tec%des' % i: '1', 'tec%drs' % i: '1', 'tec%df' % i: '0',
                           'pidtec%d' % i: '1.0 0.1 0.0', 't%dmd' % i: '100'})
        self.s.update(prof)
        for i in range(1, self.n + 1):
            self.s.setdefault('tec%dtemp' % i, self.s['tec%dt' % i] if self.running(i) else self.s['amb'])
        self.last = self.t0 = time.time()

    def f(self, k):
        return num(self.s.get(k))

    def on(self, k):
        return self.s.get(k) == '1'

    def running(self, i):
        return self.on('tec%des' % i) and self.on('tec%drs' % i)

    def faulted(self):
        return self.s['lfault'] not in ('0', '') or any(self.s['tec%df' % i] != '0' for i in range(1, self.n + 1))

    def go(self, phase):
        self.s['phase'], self.t0 = phase, time.time()

    def update(self):
        now = time.time()
        k = min(1.0, (now - self.last) / 0.5)
        self.last = now
        for i in range(1, self.n + 1):
            t, target = self.f('tec%dtemp' % i), self.f('tec%dt' % i) if self.running(i) else self.f('amb')
            self.s['tec%dtemp' % i] = '%.2f' % (t + (target - t) * k)
        ph = self.s['phase']
        if ph in SHINING + ('wait_tec', 'wait_key') and (self.faulted() or not self.on('ilk')):
            self.go('fault' if self.faulted() else 'off')
        elif ph == 'wait_tec' and all(abs(self.f('tec%dtemp' % i) - self.f('tec%dt' % i)) <= max(self.f('tdt'), 0.05)
                                      for i in range(1, self.n + 1) if self.on('tec%des' % i)):
            self.go('wait_key' if self.on('kses') and not self.on('kss') else 'warmup')
        elif ph == 'wait_key' and self.on('kss'):
            self.go('warmup')
        elif ph == 'warmup' and now - self.t0 >= self.f('wud'):
            self.go('completed')

    def turn_on(self):
        if self.faulted() or not self.on('ilk'):
            return
        if self.on('as'):
            for i in range(1, self.n + 1):
                self.s['tec%drs' % i] = self.s['tec%des' % i]
            self.go('wait_tec')
        else:
            self.go('on')

    # Measured values follow the set points while the laser shines.
    def current(self):
        ph = self.s['phase']
        if ph not in SHINING:
            return 0.0
        if self.f('iplc') >= 0:
            return self.f('iplc')
        if ph == 'warmup':
            return self.f('awuc')
        if self.layout == 'torxe':
            return self.f('lpch')
        if self.s['om'] == '1':
            return self.f('ith') + self.f('lp') / max(self.f('slope'), 1e-9)
        return self.f('lc')

    def power(self):
        if self.s['phase'] in SHINING and self.s['om'] == '1' and self.f('iplc') < 0 and self.s['phase'] != 'warmup':
            return self.f('lp')
        return max(0.0, self.current() - self.f('ith')) * self.f('slope')

    def drive(self, i):
        if not self.running(i):
            return 0.0
        return max(-100.0, min(100.0, (self.f('amb') - self.f('tec%dt' % i)) * 4
                               + (self.f('tec%dtemp' % i) - self.f('tec%dt' % i)) * 20))

    def led(self):
        ph = self.s['phase']
        laser = 1 if ph in ('completed', 'on') else 2 if ph in ('wait_tec', 'wait_key', 'warmup') else 0
        return 1 | laser << 2 | (1 if self.on('ilk') else 0) << 4 | (1 if self.faulted() else 0) << 6 | \
            (1 if self.on('ilk') else 0) << 8

    def field(self, tok, i=0):
        s = self.s
        if tok == 'T': return s['tec%dtemp' % i]
        if tok == 'D': return '%.1f' % self.drive(i)
        if tok == 'E': return '1' if self.on('tec%des' % i) else '0'
        if tok == 'F': return s['tec%df' % i]
        if tok == 'R': return '1' if self.running(i) else '0'
        if tok == 'SP': return s['tec%dt' % i]
        if tok == 'PID': return ' '.join((s['pidtec%d' % i].split() + ['0', '0', '0'])[:3])
        if tok == 'cur': return '%.3f' % self.current()
        if tok == 'pw': return '%.2f' % self.power()
        if tok == 'ldv': return '%.3f' % (1.8 + 0.0001 * self.current() if self.current() > 0 else 0)
        if tok == 'rmsv': return '0.010' if self.current() > 0 else '0.000'
        if tok == 'rmsp': return '0.10' if self.current() > 0 else '0.00'
        if tok == 'pdv': return '%.3f' % (self.power() * 0.005)
        if tok == 'rr': return s['lf'] if s['phase'] in SHINING else '0'
        if tok == 'led': return str(self.led())
        if tok == 'on': return '1' if s['phase'] in SHINING else '0'
        if tok == 'as': return s.get('asid') or str((AS_IDS_GEN6 if self.layout == 'gen6' else AS_IDS)[s['phase']])
        if tok == 'en': return str(sum(1 << (j - 1) for j in range(1, self.n + 1) if self.on('tec%des' % j)))
        if tok == 'flags':
            bits = []
            for b in LAYOUTS[self.layout][3].split():
                bits += ['tec%des' % j for j in range(1, self.n + 1)] if b == 'E*' else [b]
            return str(sum(1 << k for k, b in enumerate(bits) if self.on(b)))
        if tok == 'status':
            v = sum(int(num(s['tec%df' % j])) % 16 << 4 * (j - 1) for j in range(1, self.n + 1))
            v |= int(num(s['lfault'])) % 16 << 4 * self.n
            return str(v | sum(1 << (4 * self.n + 3 + j) for j in range(1, self.n + 1) if self.running(j)))
        return s.get(tok, '0')

    def build(self, spec):
        out = []
        for tok in spec.split():
            if tok.endswith('*'):
                out += [self.field(tok[:-1], i) for i in range(1, self.n + 1)]
            else:
                out.append(self.field(tok))
        return ' '.join(out)

    def torxe(self, names):
        out = []
        for name in names:
            m = re.match(r'tec(\d)_(\w+?)(\.3)?$', name)
            if m:
                i, what = int(m.group(1)), m.group(2)
                tok = {'temperature_reading': 'T', 'drive': 'D', 'running': 'R', 'temperature_setpoint': 'SP',
                       'enabled': 'E', 'pid': 'PID'}[what]
                out.append(self.field(tok, i))
            elif name == 'voltage_reading': out.append(self.field('ldv'))
            elif name == 'current_reading': out.append(self.field('cur'))
            elif name == 'board_temperature_reading': out.append(self.s['bt'])
            elif name == 'frequency_reading': out.append(self.s['if'] if self.s['phase'] in SHINING else '0')
            elif name == 'interlock_open': out.append('0' if self.on('ilk') else '1')
            elif name == 'armed': out.append('1' if self.s['phase'] in SHINING + ('wait_tec', 'wait_key') else '0')
            elif name == 'state':
                ph = self.s['phase']
                out.append('interlock_open' if ph == 'off' and not self.on('ilk') else TORXE_STATE[ph])
            else:
                out.append(self.s.get(TORXE_KEYS.get(name, name), '0').strip('"'))
        return ' '.join(out)

    def handle(self, name, args):
        """Answers one command (name without address prefix) from this laser's state."""
        s = self.s
        name = ALIAS.get(name, name)
        if not name.startswith(':'):
            name = re.sub(r'tec(?=[a-z?]|$)', 'tec1', name.replace('tecld', 'tec%s' % s.get('ldtec', self.n)))
        self.update()
        if name == '?': return 'OK'
        if name == 'ra?': return self.torxe(TORXE_RA) if self.layout == 'torxe' else self.build(LAYOUTS[self.layout][1])
        if name == 'rasp?': return self.torxe(TORXE_RASP) if self.layout == 'torxe' else self.build(LAYOUTS[self.layout][2])
        if name in ('ranames?', 'raspnames?'):
            return ' '.join(TORXE_RA if name == 'ranames?' else TORXE_RASP) if self.layout == 'torxe' else SYNTAX
        if name in ('lde', 'restart'):
            self.turn_on()
        elif name == 'ld':
            self.go('off')
        elif name == 'abort':
            self.go('aborted' if s['phase'] != 'off' else 'off')
        elif name == 'cf':
            s['lfault'] = '0'
            for i in range(1, self.n + 1):
                s['tec%df' % i] = '0'
            if s['phase'] == 'fault':
                self.go('off')
        elif name in MODES:
            s['om'] = str(MODES[name])
        elif name in ('ea', 'da', 'eks', 'dks'):
            s['as' if name[1] == 'a' else 'kses'] = '1' if name[0] == 'e' else '0'
        elif name == 'slsn':
            s['sn?'] = args
        elif name == 'sb':                   # the reply still goes out at the old speed
            s['baud'] = args
        elif name in ('set', 'get'):
            path, _, val = args.partition(' ')
            if name == 'get': return s.get(path, '0').strip('"')
            s[path] = val.strip().strip('"')
        elif name == 'gof?':
            code = s['lfault']
            if self.layout == 'torxe': return 'no fault' if code == '0' else code + ': simulated fault'
            return code
        elif name == 'gles?': return '1' if s['phase'] in SHINING else '0'
        elif name == 'rils?': return '1' if self.on('ilk') else '0'
        elif name == 'gls?': return ' '.join(str(self.led() >> k & 3) for k in (0, 2, 4, 6))
        elif name == 'leds?': return str(self.led())
        elif name in ('rlc?', 'rlp?', 'rpdv?', 'rldv?', 'rlf?', 'pa?', 'rbtmp?', 'rbpt?'):
            return self.field({'rlc?': 'cur', 'rlp?': 'pw', 'rpdv?': 'pdv', 'rldv?': 'ldv', 'rlf?': 'rr',
                               'pa?': 'pw', 'rbtmp?': 'bt', 'rbpt?': 'bpt'}[name])
        elif re.match(r'[edrs]tec\d$', name):
            s['tec%s%s' % (name[4:], 'es' if name[0] in 'ed' else 'rs')] = '1' if name[0] in 'er' else '0'
        elif re.match(r'rtec\dt\?$', name):
            return s['tec%stemp' % name[4]] if int(name[4]) <= self.n else '0'
        elif re.match(r'rtec\ddrv\?$', name):
            return '%.1f' % self.drive(int(name[4])) if int(name[4]) <= self.n else '0'
        elif name.endswith('?'):
            if name in s and not args: return s[name]
            return s.get((name[1:-1] if name[0] == 'g' else name) + args, '0')   # gwlvec? 1 -> wlvec1
        elif name[0] == 's' and args:          # a quoted argument ("name") is a string
            s[name[1:]] = args.strip('"')
        elif name[0] in 'ed' and not args and len(name) > 1:
            s[name[1:]] = '1' if name[0] == 'e' else '0'
        return 'OK'


def load_profile(arg):
    path = arg if os.path.exists(arg) else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'profiles', arg + '.txt')
    main, subs = {}, {}
    with open(path) as fh:
        for line in fh:
            line = line.strip()
            if not line or line.startswith('#'):
                continue
            key, _, val = line.partition(' ')
            m = re.match(r'([1-4]):(.+)$', key)
            (subs.setdefault(int(m.group(1)), {}) if m else main)[m.group(2) if m else key] = val.strip()
    return Dev(main), {n: Dev(p) for n, p in subs.items()}


class Sim:
    def __init__(self, profile):
        self.dev, self.subs = load_profile(profile)

    def target(self, key):
        m = re.match(r'([1-4]):(.+)$', key)
        return (self.subs.get(int(m.group(1))), m.group(2)) if m else (self.dev, key)

    def answer(self, line):
        line = line.strip()
        if line == '1':                      # mode select, sent by the program on opening the port
            return 'OK'
        name, _, args = line.partition(' ')
        dev = self.dev
        m = re.match(r'([1-4])(\D.*)$', name)
        if m:                                # "1ra?": command addressed to sub-laser 1 of a multiline
            dev, name = self.subs.get(int(m.group(1))), m.group(2)
            if dev is None:
                return SYNTAX
        if name not in KNOWN:
            return SYNTAX
        if dev is self.dev and self.subs and name in ('lde', 'ld', 'restart', 'abort', 'cf'):
            for sub in self.subs.values():   # the controller switches (and clears) its active sub-lasers together
                if sub.on('la') or name not in ('lde', 'restart'):
                    sub.handle(name, '')
        return dev.handle(name, args.strip())

    def control(self, req):
        words = req.split(None, 2)
        if len(words) >= 2:
            dev, key = self.target(words[1])
            if dev is None:
                return 'ERROR no such laser'
            if words[0] == 'get':
                dev.update()
                return dev.s.get(key, '')
            if words[0] == 'set' and len(words) == 3 and (key != 'phase' or words[2] in AS_IDS):
                dev.s[key] = words[2]
                if key == 'phase':
                    dev.go(words[2])
                dev.update()
                return 'OK'
        return 'ERROR usage: set KEY VALUE | get KEY'


def ctl_client(path, words):
    c = socket.socket(socket.AF_UNIX, socket.SOCK_STREAM)
    c.connect(path)
    c.sendall((' '.join(words) + '\n').encode())
    data = b''
    while not data.endswith(b'\n'):
        chunk = c.recv(4096)
        if not chunk:
            break
        data += chunk
    print(data.decode().strip())
    return 0 if not data.startswith(b'ERROR') else 1


def serve(profile, link):
    sim = Sim(profile)
    sdir = os.environ.get('LASERSIM_DIR', '/tmp/lasersim')
    os.makedirs(sdir, exist_ok=True)
    base = os.path.join(sdir, os.path.basename(link))
    master, slave = os.openpty()             # the slave stays open here, so the program may reopen it
    tty.setraw(slave)
    os.set_blocking(master, False)
    if os.path.islink(link):
        if os.path.exists(link):
            sys.exit('lasersim: %s is in use by a running simulator' % link)
        os.unlink(link)
    elif os.path.exists(link):
        sys.exit('lasersim: %s exists and is not a link' % link)
    if os.path.exists(base + '.ctl'):
        os.unlink(base + '.ctl')
    ctl = socket.socket(socket.AF_UNIX, socket.SOCK_STREAM)
    ctl.bind(base + '.ctl')
    ctl.listen(4)
    log = open(base + '.log', 'w')
    pts = os.ttyname(slave)
    os.symlink(pts, link)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    signal.signal(signal.SIGINT, lambda *a: sys.exit(0))
    buf = ''
    try:
        while True:
            ready = select.select([master, ctl], [], [], 0.2)[0]
            if ctl in ready:
                conn = ctl.accept()[0]
                conn.settimeout(2)
                req = b''
                try:
                    while not req.endswith(b'\n'):
                        chunk = conn.recv(4096)
                        if not chunk:
                            break
                        req += chunk
                    conn.sendall((sim.control(req.decode().strip()) + '\n').encode())
                except OSError:
                    pass
                conn.close()
            if master in ready:
                try:
                    data = os.read(master, 4096).decode('ascii', 'replace')
                except OSError:
                    continue
                # Bytes sent at another speed than the device's (19200 or 115200, "sb") are noise to it.
                host = SPEEDS.get(termios.tcgetattr(master)[4])
                if host and host != sim.dev.s['baud']:
                    continue
                buf += data
                *lines, buf = re.split(r'[\r\n]', buf)
                for line in lines:
                    if not line.strip():
                        continue
                    log.write(line.rstrip() + '\n')
                    log.flush()
                    reply = sim.answer(line) + '\r\n'
                    if sim.dev.s.get('mute') == line.strip():   # its reply is lost on the way, once
                        sim.dev.s['mute'] = ''
                        continue
                    try:
                        os.write(master, reply.encode())
                    except BlockingIOError:
                        pass
    finally:
        if os.path.islink(link) and os.readlink(link) == pts:
            os.unlink(link)
        ctl.close()
        os.unlink(base + '.ctl')
        log.close()


if __name__ == '__main__':
    a = sys.argv[1:]
    if len(a) >= 3 and a[0] == '--ctl':
        sys.exit(ctl_client(a[1], a[2:]))
    if len(a) == 3 and a[1] == '--link':
        serve(a[0], a[2])
    else:
        sys.exit('usage: lasersim.py PROFILE --link PATH | lasersim.py --ctl PATH (set KEY VALUE | get KEY)')
