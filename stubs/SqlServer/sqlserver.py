#!/usr/bin/python3
# Stand-in for Microsoft SQL Server: a small TDS 7.4 server on 127.0.0.1 that keeps each SQL Server
# database in a PostgreSQL database of its own and translates T-SQL with sqlglot. It serves only what
# the MelriRel programs send. Settings: MELRIREL_SQLSERVER_PORT (default 14330) and MELRIREL_PG
# (libpq options of the PostgreSQL server, default "host=/tmp port=54329 user=postgres").
import datetime, decimal, os, re, socketserver, struct, sys, threading, traceback, uuid
import psycopg2, psycopg2.extensions, sqlglot
from sqlglot import exp

PORT = int(os.environ.get('MELRIREL_SQLSERVER_PORT', '14330'))
PG = os.environ.get('MELRIREL_PG', 'host=/tmp port=54329 user=postgres')
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
BACKUP_DIR = os.environ.get('MELRIREL_BACKUP_DIR', '/tmp')
NAMES = {}          # lower-case identifier -> the case the T-SQL gave it first (kept in master's sys.names)
LOCK = threading.Lock()
psycopg2.extensions.register_type(psycopg2.extensions.new_type((1082, 1114, 1184, 1083), 'KEEP', lambda v, c: v and _pgtime(v)))


def _pgtime(v):
    for f in ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%d', '%H:%M:%S.%f', '%H:%M:%S'):
        try:
            d = datetime.datetime.strptime(v[:26].split('+')[0], f)
            return d.date() if f == '%Y-%m-%d' else d.time() if f.startswith('%H') else d
        except ValueError:
            pass
    return v


def pg(dbname='postgres'):
    c = psycopg2.connect(PG + ' dbname=' + dbname)
    c.autocommit = True
    return c


def remember(name):
    if name.lower() not in NAMES:
        NAMES[name.lower()] = name
        with LOCK, pg('master') as c, c.cursor() as cur:
            cur.execute('INSERT INTO sys.names VALUES (%s, %s) ON CONFLICT DO NOTHING', (name.lower(), name))


def find_db(name):
    with pg() as c, c.cursor() as cur:
        cur.execute("SELECT datname FROM pg_database WHERE lower(datname) = lower(%s)", (name,))
        r = cur.fetchone()
    return r and r[0]


class SqlError(Exception):
    def __init__(self, number, message, cls=16):
        Exception.__init__(self, message)
        self.number, self.cls = number, cls


# ---------------------------------------------------------------- TDS encoding
def usv(s): return struct.pack('<H', len(s)) + s.encode('utf-16le')
def bv(s): return bytes([len(s)]) + s.encode('utf-16le')
def tok(t, body): return bytes([t]) + struct.pack('<H', len(body)) + body
def done(token=0xFD, status=0, count=None, cmd=0xC1):
    return bytes([token]) + struct.pack('<HHQ', status | (0x10 if count is not None else 0), cmd, count or 0)
def error(number, msg, cls=16, info=False):
    return tok(0xAB if info else 0xAA, struct.pack('<iBB', number, 1, cls) + usv(msg) + bv('MELRIREL') + bv('') + struct.pack('<i', 1))


def plp(b):
    if b is None:
        return b'\xff' * 8
    return struct.pack('<Q', len(b)) + (struct.pack('<I', len(b)) + b if b else b'') + b'\0\0\0\0'


def column_type(oid, values):
    """TYPE_INFO for a PostgreSQL column and a writer of its values."""
    if oid == 'tinyint':
        return b'\x26\x01', lambda v: b'\0' if v is None else b'\x01' + bytes([v & 0xFF])
    if oid == 16:
        return b'\x68\x01', lambda v: b'\0' if v is None else b'\x01' + bytes([1 if v else 0])
    if oid in (20, 21, 23):
        n = {20: 8, 21: 2, 23: 4}[oid]
        f = {8: '<q', 2: '<h', 4: '<i'}[n]
        return bytes([0x26, n]), lambda v: b'\0' if v is None else bytes([n]) + struct.pack(f, v)
    if oid in (700, 701):
        return b'\x6d\x08', lambda v: b'\0' if v is None else b'\x08' + struct.pack('<d', v)
    if oid in (1700, 790):
        scale = max([max(0, -v.as_tuple().exponent) for v in values if isinstance(v, decimal.Decimal) and v.is_finite()] + [0])
        scale = min(scale, 10)
        def dec(v):
            if v is None:
                return b'\0'
            i = int(abs(decimal.Decimal(v)).scaleb(scale).to_integral_value())
            return b'\x11' + bytes([0 if v < 0 else 1]) + i.to_bytes(16, 'little')
        return bytes([0x6a, 17, 38, scale]), dec
    if oid == 1082:
        return b'\x28', lambda v: b'\0' if v is None else b'\x03' + (v.toordinal() - 1).to_bytes(3, 'little')
    if oid in (1114, 1184):
        def dt2(v):
            if v is None:
                return b'\0'
            t = ((v.hour * 60 + v.minute) * 60 + v.second) * 10000000 + v.microsecond * 10
            return b'\x08' + t.to_bytes(5, 'little') + (v.toordinal() - 1).to_bytes(3, 'little')
        return b'\x2a\x07', dt2
    if oid == 1083:
        return b'\x29\x07', lambda v: b'\0' if v is None else b'\x05' + ((((v.hour * 60 + v.minute) * 60 + v.second) * 10000000 + v.microsecond * 10).to_bytes(5, 'little'))
    if oid == 2950:
        return b'\x24\x10', lambda v: b'\0' if v is None else b'\x10' + uuid.UUID(str(v)).bytes_le
    if oid == 17:
        return b'\xa5\xff\xff', lambda v: plp(None if v is None else bytes(v))
    return b'\xe7\xff\xff' + COLLATION, lambda v: plp(None if v is None else str(v).encode('utf-16le'))


def return_value(ordinal, name, kind, v):
    """RETURNVALUE token of an OUTPUT parameter, typed as the client declared it where that is simple."""
    t, n = kind
    if t == 0x26:
        ti, w = bytes([0x26, n]), lambda v: b'\0' if v is None else bytes([n]) + int(v).to_bytes(n, 'little', signed=True)
    else:
        oid = {0x68: 16, 0x6D: 701, 0x24: 2950, 0x28: 1082, 0x6F: 1114, 0x2A: 1114, 0x29: 1083, 0x6A: 1700, 0x6C: 1700, 0xA5: 17, 0xAD: 17}.get(t, 25)
        ti, w = column_type(oid, [v])
    return b'\xac' + struct.pack('<H', ordinal) + bv(name) + b'\x01' + struct.pack('<IH', 0, 0) + ti + w(v)


def result_set(description, rows, tiny=()):
    out = bytearray(b'\x81' + struct.pack('<H', len(description)))
    writers = []
    for i, d in enumerate(description):
        ti, w = column_type('tinyint' if i in tiny else d.type_code, [r[i] for r in rows])
        writers.append(w)
        out += struct.pack('<IH', 0, 0x0009) + ti + bv(NAMES.get(d.name, d.name))
    for r in rows:
        out += b'\xd1' + b''.join(w(v) for w, v in zip(writers, r))
    return bytes(out)


# ---------------------------------------------------------------- TDS decoding of RPC parameters
class Reader:
    def __init__(self, b, i=0): self.b, self.i = b, i
    def take(self, n): self.i += n; return self.b[self.i - n:self.i]
    def u8(self): return self.take(1)[0]
    def u16(self): return struct.unpack('<H', self.take(2))[0]
    def u32(self): return struct.unpack('<I', self.take(4))[0]
    def more(self): return self.i < len(self.b)

    def plp(self):
        total = struct.unpack('<Q', self.take(8))[0]
        if total == 0xFFFFFFFFFFFFFFFF:
            return None
        out = b''
        while True:
            n = self.u32()
            if n == 0:
                return out
            out += self.take(n)

    def param(self):
        name = self.take(self.u8() * 2).decode('utf-16le')
        self.status = self.u8()
        t = self.u8()
        self.kind = (t, self.b[self.i])
        if t in (0x26, 0x68, 0x6D, 0x6E, 0x6F, 0x24):
            self.u8(); n = self.u8(); b = self.take(n)
            if n == 0:
                return name, None
            if t == 0x26: return name, int.from_bytes(b, 'little', signed=True)
            if t == 0x68: return name, b[0] != 0
            if t == 0x6D: return name, struct.unpack('<d' if n == 8 else '<f', b)[0]
            if t == 0x24: return name, str(uuid.UUID(bytes_le=b))
            if t == 0x6E:
                v = (struct.unpack('<i', b[:4])[0] << 32 | struct.unpack('<I', b[4:])[0]) if n == 8 else struct.unpack('<i', b)[0]
                return name, decimal.Decimal(v) / 10000
            days, ticks = struct.unpack('<iI', b) if n == 8 else struct.unpack('<HH', b)
            base = datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days)
            return name, base + (datetime.timedelta(milliseconds=ticks * 10 / 3) if n == 8 else datetime.timedelta(minutes=ticks))
        if t in (0x6A, 0x6C):
            self.u8(); self.u8(); scale = self.u8(); n = self.u8()
            if n == 0:
                return name, None
            b = self.take(n)
            v = decimal.Decimal(int.from_bytes(b[1:], 'little')).scaleb(-scale)
            return name, v if b[0] else -v
        if t in (0x28, 0x29, 0x2A, 0x2B):
            scale = self.u8() if t != 0x28 else 0
            n = self.u8()
            if n == 0:
                return name, None
            b = self.take(n)
            tl = {0: 3, 1: 3, 2: 3, 3: 4, 4: 4, 5: 5, 6: 5, 7: 5}[scale]
            if t == 0x28:
                return name, datetime.date.fromordinal(int.from_bytes(b, 'little') + 1)
            us = int.from_bytes(b[:tl], 'little') * 10 ** (6 - scale) if scale <= 6 else int.from_bytes(b[:tl], 'little') // 10
            if t == 0x29:
                return name, (datetime.datetime.min + datetime.timedelta(microseconds=us)).time()
            d = datetime.date.fromordinal(int.from_bytes(b[tl:tl + 3], 'little') + 1)
            return name, datetime.datetime.combine(d, datetime.time()) + datetime.timedelta(microseconds=us)
        if t in (0xE7, 0xEF, 0xA7, 0xAF, 0xA5, 0xAD):
            maxlen = self.u16()
            if t in (0xE7, 0xEF, 0xA7, 0xAF):
                self.take(5)
            if maxlen == 0xFFFF:
                b = self.plp()
            else:
                n = self.u16()
                b = None if n == 0xFFFF else self.take(n)
            if b is None:
                return name, None
            if t in (0xE7, 0xEF): return name, b.decode('utf-16le')
            if t in (0xA7, 0xAF): return name, b.decode('latin-1')
            return name, psycopg2.Binary(b)
        if t in (0x23, 0x63, 0x22):
            self.u32()
            if t != 0x22:
                self.take(5)
            n = self.u32()
            if n == 0xFFFFFFFF:
                return name, None
            b = self.take(n)
            return name, b.decode('utf-16le' if t == 0x63 else 'latin-1') if t != 0x22 else psycopg2.Binary(b)
        if t == 0xF1:
            if self.u8():
                self.take(self.u8() * 2); self.take(self.u8() * 2); self.take(self.u16() * 2)
            b = self.plp()
            return name, None if b is None else b.decode('utf-16le', 'ignore').lstrip('\ufeff')
        raise SqlError(8000, 'The SQL Server stand-in does not take parameters of type 0x%02x' % t)


# ---------------------------------------------------------------- T-SQL statements
TOKEN = re.compile(r"""(--[^\n]*|/\*.*?\*/)|(N?'(?:[^']|'')*')|(\[[^\]]*\]|"[^"]*")|(@@?\w+|#\w+|\w+)|(\s+)|(<>|<=|>=|!=|.)""", re.S)
STARTS = {'SELECT', 'INSERT', 'UPDATE', 'DELETE', 'CREATE', 'DROP', 'ALTER', 'DECLARE', 'SET', 'IF', 'ELSE', 'BEGIN',
          'END', 'EXEC', 'EXECUTE', 'USE', 'WITH', 'TRUNCATE', 'PRINT', 'RETURN', 'BACKUP', 'RESTORE', 'WHILE', 'GO', 'COMMIT', 'ROLLBACK'}


def tokens(sql):
    out = []
    for m in TOKEN.finditer(sql):
        if m.group(1) or m.group(5):
            continue
        text = m.group(0)
        out.append((text.upper() if m.group(4) else text, text))
    return out


def split(toks):
    """Splits a batch into statements: T-SQL needs no semicolons between them."""
    stmts, cur, depth, case = [], [], 0, 0
    for i, (u, t) in enumerate(toks):
        first = cur[0][0] if cur else None
        words = [c[0] for c in cur]
        new = depth == 0 and case == 0 and u in STARTS and cur and not (
            (u == 'SELECT' and (words[-1] in ('UNION', 'ALL', 'EXCEPT', 'INTERSECT', 'AS', 'THEN', 'ELSE')
                                or first in ('INSERT', 'WITH') and 'SELECT' not in words and 'VALUES' not in words))
            or (u in ('INSERT', 'UPDATE', 'DELETE', 'SELECT') and first == 'WITH' and not any(w in words for w in ('SELECT', 'INSERT', 'UPDATE', 'DELETE')))
            or (u == 'SET' and first == 'UPDATE' and 'SET' not in words)
            or (u in ('DELETE', 'UPDATE') and words[-1] == 'ON')
            or (u == 'SET' and words[-1] in ('ON', 'DELETE', 'UPDATE'))
            or (first == 'CREATE' and len(cur) > 1 and cur[1][0] in ('PROCEDURE', 'PROC', 'FUNCTION', 'TRIGGER'))
            or (first == 'CREATE' and u == 'SELECT' and 'SELECT' not in words)
            or (u == 'WITH' and not (i + 2 < len(toks) and toks[i + 2][0] in ('AS', '('))))
        if u == '(':
            depth += 1
        elif u == ')':
            depth -= 1
        elif u == 'CASE':
            case += 1
        elif u == 'END' and case:
            case -= 1
            cur.append((u, t))
            continue
        if new or u == ';' and depth == 0:
            if cur:
                stmts.append(cur)
            cur = [] if u == ';' else [(u, t)]
        elif u != ';' or depth:
            cur.append((u, t))
    if cur:
        stmts.append(cur)
    return stmts


def block(stmts, i=0, stop_at_end=False):
    """Groups statements into IF/ELSE, WHILE and BEGIN...END nodes."""
    out = []
    while i < len(stmts):
        if stmts[i][0][0] == 'END' and stop_at_end:
            return out, i + 1
        node, i = block_one(stmts, i)
        out.append(node)
    return out, i


def block_one(stmts, i):
    s = stmts[i]
    if s[0][0] == 'BEGIN' and (len(s) == 1 or s[1][0] not in ('TRAN', 'TRANSACTION')):
        inner, j = block(stmts, i + 1, True)
        return ('block', inner), j
    if s[0][0] in ('IF', 'WHILE'):
        node, j = block_one(stmts, i + 1)
        other = None
        if s[0][0] == 'IF' and j < len(stmts) and stmts[j][0][0] == 'ELSE':
            if len(stmts[j]) > 1:
                stmts[j] = stmts[j][1:]
                other, j = block_one(stmts, j)
            else:
                other, j = block_one(stmts, j + 1)
        return (s[0][0].lower(), s[1:], node, other), j
    return ('stmt', s), i + 1


def text(toks): return ' '.join(t for _, t in toks)


def literal(v):
    if v is None:
        return 'NULL'
    if isinstance(v, bool):
        return '1' if v else '0'
    if isinstance(v, (int, float, decimal.Decimal)):
        return str(v)
    if isinstance(v, (bytes, memoryview)):
        return '0x' + bytes(v).hex()
    return "N'" + str(v).replace("'", "''") + "'"


class Return(Exception):
    def __init__(self, value): self.value = value


# ---------------------------------------------------------------- sessions
class Session(socketserver.BaseRequestHandler):
    def setup(self):
        self.packet_size, self.db, self.conn, self.vars, self.identity, self.trans, self.rowcount = 4096, None, None, {}, None, 0, 0
        self.login_db = None

    # -- wire
    def recv(self, n):
        b = b''
        while len(b) < n:
            c = self.request.recv(n - len(b))
            if not c:
                raise EOFError
            b += c
        return b

    def read(self):
        data, first = b'', None
        while True:
            h = self.recv(8)
            if first is None:
                first = h
            data += self.recv(struct.unpack('>H', h[2:4])[0] - 8)
            if h[1] & 1:
                return first[0], first[1], data

    def send(self, data, kind=4):
        size = self.packet_size - 8
        for i in range(0, max(len(data), 1), size):
            part = data[i:i + size]
            last = i + size >= len(data)
            self.request.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        try:
            while True:
                kind, status, data = self.read()
                if status & 0x08 and self.conn:
                    self.reset()
                try:
                    out = {0x12: self.prelogin, 0x10: self.login, 0x01: self.batch, 0x03: self.rpc,
                           0x0E: self.transaction, 0x06: lambda d: done(status=0x20)}[kind](data)
                except KeyError:
                    out = error(8000, 'Unsupported request') + done(status=2)
                except Exception as e:
                    traceback.print_exc()
                    out = error(50000, 'SQL Server stand-in: %s' % e) + done(status=2)
                self.send(out)
        except (EOFError, ConnectionError):
            pass
        finally:
            if self.conn:
                self.conn.close()

    # -- login
    def prelogin(self, data):
        opts = [(0, bytes([11, 0, 0x0B, 0xB8, 0, 0])), (1, b'\x02'), (2, b'\0'), (3, b'\0\0\0\0'), (4, b'\0')]
        head, body, off = b'', b'', 5 * len(opts) + 1
        for t, v in opts:
            head += struct.pack('>BHH', t, off + len(body), len(v))
            body += v
        return head + b'\xff' + body

    def login(self, d):
        self.packet_size = max(512, min(struct.unpack('<I', d[8:12])[0], 32767))
        def field(at):
            off, n = struct.unpack('<HH', d[at:at + 4])
            return d[off:off + n * 2].decode('utf-16le')
        name = field(68) or 'master'
        real = find_db(name)
        if not real:
            return error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % name, 11) + done(status=2)
        self.use(real)
        self.login_db = real
        return (tok(0xE3, b'\x01' + bv(real) + bv('master'))
                + tok(0xE3, bytes([7, 5]) + COLLATION + b'\0')
                + tok(0xE3, b'\x04' + bv(str(self.packet_size)) + bv('4096'))
                + tok(0xAD, b'\x01' + bytes([0x74, 0, 0, 4]) + bv('Microsoft SQL Server') + bytes([11, 0, 0x0B, 0xB8]))
                + done())

    def use(self, real):
        if self.conn:
            self.conn.close()
        self.conn, self.db = pg(real), real
        with self.conn.cursor() as c:
            c.execute('SET search_path = dbo, public')

    def reset(self):
        self.vars, self.identity = {}, None
        if self.trans:
            self.conn.rollback() if not self.conn.autocommit else self.exec_pg('ROLLBACK')
            self.trans = 0
        if self.db != self.login_db:
            self.use(self.login_db)

    # -- transactions (Transaction Manager requests of SqlClient)
    def transaction(self, d):
        r = Reader(d, struct.unpack('<I', d[:4])[0])
        kind = r.u16()
        desc = struct.pack('<Q', 1)
        if kind == 5:
            self.exec_pg('BEGIN')
            self.trans = 1
            return tok(0xE3, b'\x08\x08' + desc + b'\0') + done()
        if kind in (7, 8):
            self.exec_pg('COMMIT' if kind == 7 else 'ROLLBACK')
            self.trans = 0
            return tok(0xE3, bytes([9 if kind == 7 else 10, 0, 8]) + desc) + done()
        return done()

    def exec_pg(self, sql, params=None):
        with self.conn.cursor() as c:
            c.execute(sql, params)

    # -- requests
    def batch(self, d):
        sql = d[struct.unpack('<I', d[:4])[0]:].decode('utf-16le')
        out = bytearray()
        self.dones = []
        try:
            self.run(sql, {}, out, 0xFD)
        except Return:
            pass
        except SqlError as e:
            return self.close_out(out, True) + error(e.number, str(e), e.cls) + done(status=2)
        return self.close_out(out, False) if out else done()

    def rpc(self, d):
        r = Reader(d, struct.unpack('<I', d[:4])[0])
        n = r.u16()
        name = 'sp_executesql' if n == 0xFFFF and r.u16() == 10 else r.take(n * 2).decode('utf-16le') if n != 0xFFFF else 'sp_%d' % 0
        r.u16()
        params, outputs = [], []
        while r.more():
            params.append(r.param())
            if r.status & 1:
                outputs.append((len(params) - 1, params[-1][0], r.kind))
        out = bytearray()
        self.dones = []
        try:
            if name.lower() == 'sp_executesql':
                stmt = params[0][1]
                values = {k.lstrip('@').lower(): v for k, v in params[2:]}
                self.run(stmt, values, out, 0xFF)
                status = 0
            else:
                values = {k.lstrip('@').lower(): v for k, v in params}
                status = self.call(name, values, out)
        except SqlError as e:
            return self.close_out(out, True) + error(e.number, str(e), e.cls) + done(0xFE, 2)
        returned = b''.join(return_value(i, n, kind, values.get(n.lstrip('@').lower())) for i, n, kind in outputs)
        return self.close_out(out, True) + b'\x79' + struct.pack('<i', status or 0) + returned + done(0xFE, 0)

    # -- the T-SQL engine
    def run(self, sql, values, out, token):
        vars_ = values
        stmts = split(tokens(sql))
        if stmts and stmts[0][0][0] == 'CREATE' and len(stmts[0]) > 1 and stmts[0][1][0] in ('PROCEDURE', 'PROC', 'FUNCTION'):
            (self.create_procedure if stmts[0][1][0] != 'FUNCTION' else self.create_function)(sql)
            self.done(out, token, 0)
            return
        nodes, _ = block(stmts)
        for n in nodes:
            self.node(n, vars_, out, token)

    def node(self, n, vars_, out, token):
        if n[0] == 'block':
            for m in n[1]:
                self.node(m, vars_, out, token)
        elif n[0] in ('if', 'while'):
            while True:
                rows = self.query('SELECT CASE WHEN ' + text(n[1]) + ' THEN 1 ELSE 0 END', vars_)[1]
                if rows[0][0] == 1:
                    self.node(n[2], vars_, out, token)
                    if n[0] == 'if':
                        break
                else:
                    if n[3] is not None:
                        self.node(n[3], vars_, out, token)
                    break
        else:
            self.statement(n[1], vars_, out, token)

    def statement(self, s, vars_, out, token):
        u = [x[0] for x in s]
        if u[0] in ('PRINT', 'GO') or u[0] == 'SET' and len(s) > 1 and not s[1][1].startswith('@'):
            return
        if u[0] == 'USE':
            real = find_db(s[1][1].strip('[]"'))
            if not real:
                raise SqlError(911, "Database '%s' does not exist." % s[1][1])
            self.use(real)
            return
        if u[0] == 'RETURN':
            raise Return(self.query('SELECT ' + text(s[1:]), vars_)[1][0][0] if len(s) > 1 else 0)
        if u[0] == 'DECLARE':
            for part in ' '.join(t for _, t in s[1:]).split(','):
                m = re.match(r'\s*@(\w+)\s+[^=]*?(?:=\s*(.*))?$', part, re.S)
                if m:
                    vars_[m.group(1).lower()] = self.query('SELECT ' + m.group(2), vars_)[1][0][0] if m.group(2) else None
            return
        if u[0] == 'SET':
            m = re.match(r'\s*@(\w+)\s*=\s*(.*)$', text(s[1:]), re.S)
            vars_[m.group(1).lower()] = self.query('SELECT ' + m.group(2), vars_)[1][0][0]
            return
        if u[0] in ('EXEC', 'EXECUTE'):
            return self.exec_statement(s, vars_, out)
        if u[:2] in (['BEGIN', 'TRAN'], ['BEGIN', 'TRANSACTION']) or u[0] in ('COMMIT', 'ROLLBACK'):
            self.exec_pg('BEGIN' if u[0] == 'BEGIN' else u[0])
            return
        if u[0] in ('CREATE', 'DROP') and len(s) > 1 and s[1][0] == 'DATABASE':
            return self.database(u[0], s[2][1].strip('[]"'))
        if u[0] in ('BACKUP', 'RESTORE'):
            return self.backup(s, vars_, out, token)
        if u[0] == 'CREATE' and len(s) > 2 and s[1][0] == 'VIEW':
            self.module(s[2][1].strip('[]') if len(s) < 5 or s[3][0] != '.' else s[4][1].strip('[]'), 'V', '', text(s))
        if u[0] == 'SELECT' and len(s) > 2 and s[1][1].startswith('@') and s[2][0] == '=':
            return self.select_into_vars(s, vars_)
        desc, rows, count = self.query(text(s), vars_)
        if desc is not None:
            out += result_set(desc, rows, self.tinyint_columns(desc))
        self.done(out, token, 0, count if count >= 0 else None, {'INSERT': 0xC3, 'UPDATE': 0xC5, 'DELETE': 0xC4}.get(u[0], 0xC1))

    def done(self, out, token, status, count=None, cmd=0xC1):
        self.dones.append(len(out))
        out += done(token, status, count, cmd)

    def close_out(self, out, more_on_last):
        for i, at in enumerate(self.dones):
            if more_on_last or i < len(self.dones) - 1:
                out[at + 1] |= 1
        self.dones = []
        return bytes(out)

    def select_into_vars(self, s, vars_):
        sql = text(s)
        names = re.findall(r'(?:SELECT|,)\s*@(\w+)\s*=', sql, re.I)
        sql = re.sub(r'(SELECT|,)\s*@\w+\s*=', r'\1 ', sql, flags=re.I)
        rows = self.query(sql, vars_)[1]
        for row in rows[-1:]:
            for k, v in zip(names, row):
                vars_[k.lower()] = v

    def exec_statement(self, s, vars_, out):
        rest = s[1:]
        target = None
        if len(rest) > 2 and rest[0][1].startswith('@') and rest[1][0] == '=':
            target, rest = rest[0][1][1:].lower(), rest[2:]
        name, args = rest[0][1], rest[1:]
        while args and args[0][0] == '.':
            name, args = args[1][1], args[2:]
        values, pos, cur, outputs = {}, [], [], []
        for a in args + [(',', ',')]:
            if a[0] == ',':
                t = text(cur)
                m = re.match(r'@(\w+)\s*=\s*(.*)$', t, re.S)
                expr = m.group(2) if m else t
                o = re.match(r'@(\w+)\s+OUT(?:PUT)?$', expr, re.I)
                if o and m:
                    outputs.append((m.group(1).lower(), o.group(1).lower()))
                expr = re.sub(r'\s+OUT(?:PUT)?$', '', expr, flags=re.I)
                if expr:
                    v = self.query('SELECT ' + expr, vars_)[1][0][0]
                    (values.__setitem__(m.group(1).lower(), v) if m else pos.append(v))
                cur = []
            else:
                cur.append(a)
        status = self.call(name, values, out, pos)
        for param, var in outputs:
            vars_[var] = values.get(param)
        if target:
            vars_[target] = status

    def call(self, name, values, out, pos=()):
        name = name.strip('[]').split('.')[-1].strip('[]')
        with self.conn.cursor() as c:
            c.execute("SELECT params, body FROM sys.modules WHERE kind = 'P' AND lower(name) = lower(%s)", (name,))
            r = c.fetchone()
        if not r:
            raise SqlError(2812, "Could not find stored procedure '%s'." % name)
        declared = [p for p in r[0].split(',') if p]
        local = {}
        for i, p in enumerate(declared):
            m = re.match(r'\s*@(\w+)[^=]*(?:=\s*(.*))?', p)
            key = m.group(1).lower()
            local[key] = values[key] if key in values else pos[i] if i < len(pos) else (self.query('SELECT ' + m.group(2), {})[1][0][0] if m.group(2) else None)
        status = 0
        try:
            self.run(r[1], local, out, 0xFF)
        except Return as ret:
            status = ret.value
        values.update(local)
        return status

    def create_procedure(self, sql):
        sql = re.sub(r'^(\s*(--[^\n]*|/\*.*?\*/))*', '', sql, flags=re.S)
        m = re.match(r'\s*CREATE\s+PROC(?:EDURE)?\s+([\[\]\w.]+)\s*(.*?)\s+AS\s+(.*)$', sql, re.S | re.I)
        name = m.group(1).replace('[', '').replace(']', '').split('.')[-1]
        params = re.sub(r'^\((.*)\)$', r'\1', m.group(2).strip(), flags=re.S)
        params = ','.join(p.strip() for p in re.split(r',(?![^(]*\))', params) if p.strip())
        body = re.sub(r'^\s*BEGIN\b(.*)\bEND\s*;?\s*$', r'\1', m.group(3), flags=re.S | re.I)
        self.module(name, 'P', params, body)

    def create_function(self, sql):
        # A scalar function whose body is one RETURN expression becomes a PostgreSQL SQL function.
        sql = re.sub(r'^(\s*(--[^\n]*|/\*.*?\*/))*', '', sql, flags=re.S)
        m = re.match(r'\s*CREATE\s+FUNCTION\s+([\[\]\w.]+)\s*\((.*?)\)\s*RETURNS\s+([\w()]+)\s+AS\s+(?:BEGIN\s+)?RETURN\s+(.*?)(?:\s+END)?\s*;?\s*$', sql, re.S | re.I)
        if not m:
            raise SqlError(102, 'The SQL Server stand-in runs scalar functions of one RETURN expression only.')
        name = m.group(1).replace('[', '').replace(']', '').split('.')[-1]
        params = [re.match(r'\s*@(\w+)\s+(.*?)\s*$', p, re.S).groups() for p in re.split(r',(?![^(]*\))', m.group(2)) if p.strip()]
        pgtype = lambda t: re.search(r'AS (.*)\)$', self.translate('SELECT CAST(NULL AS %s)' % t, {})[0]).group(1)
        body = self.translate('SELECT ' + m.group(4), {})[0].replace('%%', '%')
        for i, (p, _) in enumerate(params):
            body = body.replace('%%(%s)s' % p.lower(), '$%d' % (i + 1))
        self.exec_pg('CREATE OR REPLACE FUNCTION dbo."%s"(%s) RETURNS %s LANGUAGE sql STABLE AS $f$ %s $f$' % (
            name.lower(), ', '.join(pgtype(t) for _, t in params), pgtype(m.group(3)), body))
        remember(name)
        self.module(name, 'FN', '', sql)

    def module(self, name, kind, params, body):
        self.exec_pg('INSERT INTO sys.modules (name, kind, params, body) VALUES (%s, %s, %s, %s) ON CONFLICT (name) DO UPDATE SET kind = excluded.kind, params = excluded.params, body = excluded.body', (name, kind, params, body))

    def database(self, verb, name):
        c = pg()
        try:
            real = find_db(name)
            if verb == 'CREATE':
                if real:
                    raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
                c.cursor().execute('CREATE DATABASE "%s"' % name.replace('"', ''))
            else:
                if not real:
                    raise SqlError(3701, "Cannot drop the database '%s', because it does not exist." % name)
                c.cursor().execute('DROP DATABASE "%s" WITH (FORCE)' % real)
        finally:
            c.close()

    # -- BACKUP and RESTORE: the backup file is a T-SQL script of the schema and the rows
    def backup(self, s, vars_, out, token):
        sql = text(s)
        m = re.search(r"DISK\s*=\s*N?'((?:[^']|'')*)'", sql, re.I)
        path = m and m.group(1).replace("''", "'").split(',')[0].strip().replace('\\', '/')  # Windows separators too
        if s[0][0] == 'BACKUP':
            real = find_db(s[2][1].strip('[]"'))
            if not real:
                raise SqlError(911, "Database '%s' does not exist." % s[2][1])
            return self.write_backup(real, path)
        try:
            script = open(path, encoding='utf-8').read()
        except OSError as e:
            raise SqlError(3201, "Cannot open backup device '%s'. %s" % (path, e.strerror))
        head = re.match(r'-- SQL Server stand-in backup of \[(.*)\]\n', script)
        if not head:
            raise SqlError(3241, 'The media family on device \'%s\' is incorrectly formed.' % path)
        if s[1][0] == 'FILELISTONLY':
            Col = type('Col', (), {})
            cols = []
            for n in ('LogicalName', 'PhysicalName', 'Type'):
                c = Col(); c.name, c.type_code = n, 25; cols.append(c)
            out += result_set(cols, [(head.group(1), '/var/opt/mssql/data/%s.mdf' % head.group(1), 'D'),
                                     (head.group(1) + '_log', '/var/opt/mssql/data/%s_log.ldf' % head.group(1), 'L')])
            self.done(out, token, 0, 2)
        elif s[1][0] == 'DATABASE':
            name = s[2][1].strip('[]"')
            if find_db(name):
                self.database('DROP', name)
            self.database('CREATE', name)
            back, saved, self.dones = self.db, self.dones, []
            self.use(find_db(name))
            try:
                for b in re.split(r'^GO$', script, flags=re.M):
                    if b.strip():
                        self.run(b, {}, bytearray(), 0xFF)
                with self.conn.cursor() as c:
                    c.execute("SELECT c.relname, a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND a.attidentity <> ''")
                    for t, col in c.fetchall():
                        c.execute('SELECT setval(pg_get_serial_sequence(%s, %s), COALESCE((SELECT max("%s") FROM dbo."%s"), 0) + 1, false)' % ('%s', '%s', col, t), ('dbo."%s"' % t, col))
            finally:
                self.use(back)
                self.dones = saved

    def write_backup(self, real, path):
        types = {'integer': 'int', 'bigint': 'bigint', 'smallint': 'smallint', 'boolean': 'bit', 'text': 'nvarchar(max)',
                 'timestamp without time zone': 'datetime', 'date': 'date', 'uuid': 'uniqueidentifier', 'bytea': 'varbinary(max)',
                 'double precision': 'float', 'real': 'real', 'time without time zone': 'time'}
        lines = ['-- SQL Server stand-in backup of [%s]' % real]
        c = pg(real).cursor()
        c.execute("SELECT c.relname, c.oid FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind = 'r' ORDER BY c.oid")
        for table, oid in c.fetchall():
            c.execute("SELECT a.attname, format_type(a.atttypid, a.atttypmod), a.attnotnull, a.attidentity, pg_get_expr(d.adbin, d.adrelid), a.attgenerated FROM pg_attribute a "
                      "LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum WHERE a.attrelid = %s AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum", (oid,))
            cols = c.fetchall()
            c.execute("SELECT pg_get_constraintdef(oid) FROM pg_constraint WHERE conrelid = %s AND contype = 'p'", (oid,))
            pk = c.fetchone()
            defs = []
            for n, t, notnull, ident, default, generated in cols:
                t = types.get(t) or re.sub(r'^character varying', 'nvarchar', re.sub(r'^numeric', 'decimal', re.sub(r'^character\(', 'nchar(', t)))
                if generated:
                    defs.append('[%s] AS CAST(%s AS %s)' % (NAMES.get(n, n), ' '.join(re.sub(r'::[\w ]+(\(\d+\))?', '', default).split()), t))
                    continue
                if default and 'sys.rowversion' in default:
                    t, default = 'rowversion', None
                default = default and {'false': '0', 'true': '1', 'localtimestamp': 'GETDATE()', 'CURRENT_TIMESTAMP': 'GETDATE()'}.get(default, re.sub(r'::[\w ]+', '', default))
                defs.append('[%s] %s%s %s%s' % (NAMES.get(n, n), t, ' IDENTITY(1,1)' if ident else '', 'NOT NULL' if notnull else 'NULL', ' DEFAULT ' + default if default else ''))
            if pk:
                defs.append(pk[0].replace('"', ''))
            lines += ['CREATE TABLE [dbo].[%s] (%s)' % (NAMES.get(table, table), ', '.join(defs)), 'GO']
            cols = [col for col in cols if not col[5]]
            c.execute('SELECT %s FROM dbo."%s"' % (', '.join('"%s"' % col[0] for col in cols), table))
            names = ', '.join('[%s]' % NAMES.get(n, n) for n, *_ in cols)
            for row in c.fetchall():
                lines.append('INSERT INTO [dbo].[%s] (%s) VALUES (%s)' % (NAMES.get(table, table), names, ', '.join(literal(v) for v in row)))
            lines.append('GO')
        c.execute("SELECT name, kind, params, body FROM sys.modules ORDER BY kind DESC, name")
        for name, kind, params, body in c.fetchall():
            lines += [body if kind in ('V', 'FN') else 'CREATE PROCEDURE [dbo].[%s] %s AS\n%s' % (name, params, body), 'GO']
        c.connection.close()
        try:
            with open(path, 'w', encoding='utf-8') as f:
                f.write('\n'.join(lines) + '\n')
        except OSError as e:
            raise SqlError(3201, "Cannot open backup device '%s'. %s" % (path, e.strerror))

    # -- translation and execution
    def translate(self, sql, vars_):
        if re.search(r'SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY', sql, re.I):
            sql = re.sub(r'SCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY', 'NULL' if self.identity is None else str(self.identity), sql, flags=re.I)
        sql = re.sub(r'@@ROWCOUNT\b', str(self.rowcount), sql, flags=re.I)
        if '0x' in sql:  # binary literals keep their length (sqlglot reads them as numbers)
            sql = TOKEN.sub(lambda m: "CAST('\\x%s' AS varbinary(max))" % m.group(4)[2:] if m.group(4) and re.match(r'0x[0-9a-fA-F]*$', m.group(4)) else m.group(0), sql)
        sql = re.sub(r'\bmaster\s*\.\s*(sys|dbo)\s*\.', r'\1.', sql, flags=re.I)
        sql = re.sub(r'\bINFORMATION_SCHEMA\s*\.\s*TABLES\b', 'sys.information_schema_tables', sql, flags=re.I)
        sql = re.sub(r'\bREFERENCES\s+\[?dbo\]?\s*\.\s*', 'REFERENCES ', sql, flags=re.I)
        sql = re.sub(r'\bDATEPART\s*\(\s*(\w+)\s*,', r"MELRIREL_DATEPART('\1',", sql, flags=re.I)  # sqlglot garbles DATEPART
        try:
            tree = sqlglot.parse_one(sql, read='tsql')
        except Exception as e:
            raise SqlError(102, 'Incorrect syntax: %s' % str(e).split('\n')[0])
        for node in list(tree.find_all(exp.Identifier)):
            name = node.this
            if name.startswith('@'):
                node.replace(exp.Var(this='\x01' + name[1:].lower() + '\x02'))
            else:
                remember(name)
                node.set('this', name.lower())
        for node in list(tree.find_all(exp.Table)):
            node.set('hints', None)
        for node in list(tree.find_all(exp.National)):
            node.replace(exp.Literal.string(node.this.this if isinstance(node.this, exp.Expression) else node.this))
        for node in list(tree.find_all(exp.CurrentTimestamp)):  # GETDATE(): SQL Server's datetime, in 1/300 s
            node.replace(exp.Anonymous(this='getdate', expressions=[]))
        for node in list(tree.find_all(exp.Anonymous)):
            if str(node.this).upper() == 'MELRIREL_DATEPART':
                part = node.expressions[0].this.lower()
                part = {'yy': 'year', 'yyyy': 'year', 'qq': 'quarter', 'q': 'quarter', 'mm': 'month', 'm': 'month', 'dy': 'doy', 'y': 'doy',
                        'dayofyear': 'doy', 'dd': 'day', 'd': 'day', 'wk': 'week', 'ww': 'week', 'hh': 'hour', 'mi': 'minute', 'n': 'minute',
                        'ss': 'second', 's': 'second', 'ms': 'millisecond'}.get(part, part)
                value = exp.Anonymous(this='date_part', expressions=[exp.Literal.string(part), node.expressions[1].copy()])
                node.replace(exp.Cast(this=value, to=exp.DataType.build('int')))
            elif str(node.this).upper() in ('LTRIM', 'RTRIM'):  # SQL Server trims a number as its text
                node.set('expressions', [exp.Cast(this=node.expressions[0], to=exp.DataType.build('text'))])
        for node in list(tree.find_all(exp.DateAdd)):
            unit = node.args.get('unit')
            unit = str((unit.name if isinstance(unit, exp.Expression) else unit) or 'day').lower()
            unit = {'yy': 'year', 'yyyy': 'year', 'mm': 'month', 'm': 'month', 'wk': 'week', 'ww': 'week', 'dd': 'day', 'd': 'day',
                    'hh': 'hour', 'mi': 'minute', 'n': 'minute', 'ss': 'second', 's': 'second', 'ms': 'millisecond'}.get(unit, unit)
            step = exp.Interval(this=exp.Literal.string('1'), unit=exp.Var(this=unit))
            node.replace(exp.Add(this=exp.Paren(this=node.this.copy()), expression=exp.Mul(this=exp.Paren(this=node.expression.copy()), expression=step)))
        for node in list(tree.find_all(exp.Count)):
            if not isinstance(node.parent, exp.Cast):
                node.replace(exp.Cast(this=node.copy(), to=exp.DataType.build('int')))
        for node in list(tree.find_all(exp.Sum)):
            node.replace(exp.Anonymous(this='tsum', expressions=[node.this.copy()]))
        for node in list(tree.find_all(exp.DataType)):
            t = node.this
            if t == exp.DataType.Type.FLOAT:
                node.set('this', exp.DataType.Type.DOUBLE)
            elif t == exp.DataType.Type.TINYINT:
                node.replace(exp.Var(this='tinyint'))
            elif t in (exp.DataType.Type.VARBINARY, exp.DataType.Type.BINARY, exp.DataType.Type.IMAGE):
                node.replace(exp.DataType.build('bytea', dialect='postgres'))
            elif t in (exp.DataType.Type.VARCHAR, exp.DataType.Type.NVARCHAR, exp.DataType.Type.CHAR, exp.DataType.Type.NCHAR) and \
                    any(isinstance(e, exp.Var) or 'max' in str(e).lower() for e in node.expressions):
                node.set('expressions', [])
        out = tree.sql('postgres')
        out = re.sub(r'\bUNIQUEIDENTIFIER\b', 'UUID', out)
        out = re.sub(r'\bMONEY\b', 'NUMERIC(19, 4)', out)
        out = re.sub(r'\bDATETIME\b', 'TIMESTAMP', out)
        out = out.replace('%', '%%')
        params = {}
        def param(m):
            params[m.group(1)] = vars_.get(m.group(1))
            return '%(' + m.group(1) + ')s'
        return re.sub('\x01(\\w+)\x02', param, out), params

    def query(self, sql, vars_):
        m = re.match(r'\s*CREATE\s+TABLE\s+(.*)$', sql, re.S | re.I)
        identity = None
        versions, computed = [], []
        if m:
            sql = re.sub(r'\bIDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?', '', sql, flags=re.I)
            # Bracketed type names ([int], [nvarchar](50)) and storage options (CLUSTERED, ASC, WITH (...), ON [PRIMARY]).
            sql = re.sub(r'((?:^|[(,])\s*(?:\[[^\]]*\]|\w+)\s+)\[(\w+)\]', r'\1\2', sql)
            sql = re.sub(r'\b(?:NON)?CLUSTERED\b|\b(?:TEXTIMAGE_)?ON\s+\[PRIMARY\]|\b(?:ASC|DESC)\b(?=\s*[,)])', '', sql, flags=re.I)
            sql = re.sub(r'\)\s*WITH\s*\([^()]*\)', ')', sql, flags=re.I)
            # rowversion/timestamp columns: 8 bytes from one counter, set by default on INSERT and by a trigger on UPDATE.
            versions = [v.strip('[]"').lower() for v in re.findall(r'([\[\]"\w]+)\s+(?:rowversion|timestamp)\b', sql, re.I)]
            sql = re.sub(r'([\[\]"\w]+\s+)(?:rowversion|timestamp)\b', r'\1varbinary(8)', sql, flags=re.I)
            # Computed columns (name AS expression) are added afterwards as stored generated columns.
            head, cols = sql.split('(', 1)
            parts, depth, cur = [], 0, ''
            for ch in cols.rsplit(')', 1)[0] + ',':
                depth += ch == '('
                depth -= ch == ')'
                if ch == ',' and depth == 0:
                    parts.append(cur); cur = ''
                else:
                    cur += ch
            computed = [c.groups() for c in (re.match(r'\s*([\[\]"\w]+)\s+AS\s+(.*)$', p, re.S | re.I) for p in parts) if c]
            sql = head + '(' + ','.join(p for p in parts if not re.match(r'\s*([\[\]"\w]+)\s+AS\s', p, re.I)) + ')'
        pgsql, params = self.translate(sql, vars_)
        if m and re.search(r'\bIDENTITY\b', m.group(1), re.I):
            col = re.search(r'([\[\]"\w]+)\s+[\[\]\w]+\s+IDENTITY', m.group(1), re.I).group(1).strip('[]"').lower()
            pgsql = re.sub(r'((?<![\w"])"?%s"?\s+\w+)' % col, r'\1 GENERATED BY DEFAULT AS IDENTITY', pgsql, count=1, flags=re.I)
        is_insert = re.match(r'\s*INSERT\b', pgsql, re.I) and 'RETURNING' not in pgsql.upper()
        if is_insert:
            table = re.match(r'\s*INSERT\s+INTO\s+((?:"[^"]*"|[\w.])+)', pgsql, re.I).group(1)
            idcol = self.identity_column(table)
            if idcol:
                pgsql += ' RETURNING "%s"' % idcol
        c = self.conn.cursor()
        try:
            if self.trans:
                c.execute('SAVEPOINT s')
            c.execute(pgsql, params)
            if os.environ.get("MELRIREL_SQL_TRACE"): print(pgsql, params, c.rowcount, flush=True)
            desc = c.description
            rows = c.fetchall() if desc is not None else None
            count = c.rowcount
            if m:
                table = re.match(r'\s*CREATE\s+TABLE\s+((?:"[^"]*"|[\w.])+)', pgsql, re.I).group(1)
                for v in versions:
                    c.execute("ALTER TABLE %s ALTER COLUMN %s SET DEFAULT int8send(nextval('sys.rowversion'))" % (table, v))
                    c.execute("CREATE TRIGGER %s_rowversion BEFORE UPDATE ON %s FOR EACH ROW EXECUTE FUNCTION sys.touch_rowversion('%s')" % (v, table, v))
                for name, expr in computed:
                    e = sqlglot.parse_one('SELECT ' + expr, read='tsql').expressions[0]
                    t = self.translate('SELECT CAST(NULL AS %s)' % e.args['to'].sql('tsql'), {})[0][20:-1] if isinstance(e, exp.Cast) else 'text'
                    c.execute('ALTER TABLE %s ADD COLUMN "%s" %s GENERATED ALWAYS AS (%s) STORED' % (table, name.strip('[]"').lower(), t, self.translate('SELECT ' + expr, {})[0][7:]))
                    remember(name.strip('[]"'))
            self.rowcount = max(count, 0)
            if self.trans:
                c.execute('RELEASE SAVEPOINT s')
            if is_insert and idcol:
                if rows:
                    self.identity = rows[-1][0]
                return None, None, count
            return desc, rows, count
        except psycopg2.Error as e:
            if self.trans:
                c.execute('ROLLBACK TO SAVEPOINT s')
            number = {'23505': 2627, '23503': 547, '42P01': 208, '42703': 207, '23502': 515}.get(e.pgcode, 50000)
            raise SqlError(number, (e.pgerror or str(e)).strip().split('\n')[0])
        finally:
            c.close()

    def tinyint_columns(self, desc):
        # PostgreSQL reports a domain's base type: tinyint (a smallint domain) columns are found through their table.
        cols = [(i, d.table_oid, d.table_column) for i, d in enumerate(desc) if d.type_code == 21 and d.table_oid]
        if not cols:
            return ()
        with self.conn.cursor() as c:
            c.execute("SELECT attrelid::int, attnum FROM pg_attribute WHERE atttypid = to_regtype('tinyint') AND attrelid IN %s", (tuple(t for _, t, _ in cols),))
            found = set(c.fetchall())
        return {i for i, t, n in cols if (t, n) in found}

    def identity_column(self, table):
        with self.conn.cursor() as c:
            c.execute("SELECT a.attname FROM pg_attribute a WHERE a.attrelid = to_regclass(%s) AND a.attidentity <> '' AND a.attnum > 0", (table,))
            r = c.fetchone()
        return r and r[0]


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == '__main__':
    if not find_db('master'):
        pg().cursor().execute('CREATE DATABASE master')
    with pg('master') as c, c.cursor() as cur:
        cur.execute('CREATE TABLE IF NOT EXISTS sys.names (lower text PRIMARY KEY, name text NOT NULL)')
        cur.execute('SELECT lower, name FROM sys.names')
        NAMES.update(cur.fetchall())
    print('SQL Server stand-in listening on 127.0.0.1:%d' % PORT, flush=True)
    Server(('127.0.0.1', PORT), Session).serve_forever()
