# Stand-in for Microsoft SQL Server, which can't run here: it speaks the part of TDS that
# SqlClient uses, on localhost:1433, and runs every statement in SQLite.
# Usage: python3 stubs/sqlserver.py DB_FILE SCRIPT.sql
import os, re, socket, socketserver, sqlite3, struct, sys

db, script = sys.argv[1:3]
procs, new = {}, not os.path.exists(db)
con = sqlite3.connect(db)
for batch in re.split(r'^GO\s*$', open(script).read(), flags=re.M | re.I):
    m = re.match(r'\s*create\s+procedure\s+(\w+).*?\bas\b(.*)', batch, re.S | re.I)
    if m:
        procs[m[1].lower()] = m[2]
    elif new:
        con.executescript(batch)
con.close()
COLLATION = b'\x09\x04\xd0\x00\x34'


def name(s):
    return bytes([len(s)]) + s.encode('utf-16le')


def token(kind, body):
    return struct.pack('<BH', kind, len(body)) + body


def done(status, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


def results(cur):
    if not cur.description:
        return done(0x10, max(cur.rowcount, 0))
    out = struct.pack('<BH', 0x81, len(cur.description))
    for col in cur.description:
        out += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + COLLATION + name(col[0])
    rows = cur.fetchall()
    for row in rows:
        out += b'\xd1'
        for v in row:
            v = None if v is None else str(v).encode('utf-16le')
            out += b'\xff\xff' if v is None else struct.pack('<H', len(v)) + v
    return out + done(0x10, len(rows))


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def num(self, fmt):
        return struct.unpack('<' + fmt, self.take(struct.calcsize(fmt)))[0]

    def value(self):
        kind = self.num('B')
        if kind == 0x26:  # INTN
            self.take(1)
            n = self.num('B')
            return int.from_bytes(self.take(n), 'little', signed=True) if n else None
        self.take(7)  # NVARCHAR, VARCHAR, CHAR: max length, collation
        n = self.num('H')
        return None if n == 0xFFFF else self.take(n).decode('utf-16le' if kind == 0xE7 else 'cp1252')


class Handler(socketserver.BaseRequestHandler):
    def read(self):
        data, status = b'', 0
        while not status & 1:
            head = self.request.recv(8, socket.MSG_WAITALL)
            if len(head) < 8:
                return None, None
            kind, status, size = struct.unpack('>BBH', head[:4])
            data += self.request.recv(size - 8, socket.MSG_WAITALL)
        return kind, data

    def send(self, body):
        for i in range(0, len(body), 4000):
            part = body[i:i + 4000]
            self.request.sendall(struct.pack('>BBHHBB', 4, i + 4000 >= len(body), len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        self.db = sqlite3.connect(db, isolation_level=None)
        while True:
            kind, data = self.read()
            if kind == 0x12:  # PRELOGIN: version 16, no encryption
                self.send(b'\x00\x00\x0b\x00\x06\x01\x00\x11\x00\x01\xff\x10\x00\x00\x00\x00\x00\x02')
            elif kind == 0x10:  # LOGIN7
                ack = b'\x01\x74\x00\x00\x04' + name('Microsoft SQL Server') + b'\x10\x00\x00\x00'
                self.send(token(0xE3, b'\x07\x05' + COLLATION + b'\x00') + token(0xAD, ack) + done(0))
            elif kind in (0x01, 0x03):
                self.send(self.run(kind, Reader(data)))
            elif kind is None:
                return

    def run(self, kind, r):
        r.take(r.num('I') - 4)  # ALL_HEADERS
        try:
            if kind == 0x01:  # SQL batch
                return results(self.db.execute(r.data[r.pos:].decode('utf-16le')))
            n = r.num('H')  # RPC: 0xFFFF and a proc id is sp_executesql
            proc = r.take(2 if n == 0xFFFF else 2 * n).decode('utf-16le').lower()
            r.take(2)
            args, params = [], {}
            while r.pos < len(r.data):
                key = r.take(2 * r.num('B')).decode('utf-16le')
                r.take(1)
                value = r.value()
                if key:
                    params[key[1:]] = value
                else:
                    args.append(value)
            return results(self.db.execute(args[0] if n == 0xFFFF else procs[proc], params))
        except Exception as e:
            error = struct.pack('<IBBH', 50000, 1, 16, len(str(e))) + str(e).encode('utf-16le')
            return token(0xAA, error + name('') + name('') + b'\0' * 4) + done(0x02)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('localhost', 1433), Handler).serve_forever()
