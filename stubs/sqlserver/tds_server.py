#!/usr/bin/env python3
"""Stand-in for SQL Server on this machine: a small TDS 7.4 server that hands each statement to SQLite.

It speaks just enough of the TDS protocol for System.Data.SqlClient (under Mono) to log in, run SQL
batches and sp_executesql RPC calls with NVARCHAR parameters, and read their results. No TLS: the
pre-login answers that encryption is not supported. The given T-SQL is not rewritten: the
functions it calls (CONVERT with style 113, getdate, nchar) are registered with SQLite, and
@name parameters bind as SQLite's own @name. On first start the schema file (csever.sql) is loaded
into a new database file.

    python3 stubs/sqlserver/tds_server.py [--port 1433] [--db stubs/sqlserver/csever.db] [--schema HpEdge/csever.sql]
"""
import argparse
import datetime
import os
import socketserver
import sqlite3
import struct
import threading

HERE = os.path.dirname(os.path.abspath(__file__))
PACKET_SIZE = 4096
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # Latin1_General_CI_AS
NVARCHAR, INTN, FLTN = 0xE7, 0x26, 0x6D
MONTHS = ["Jan", "Feb", "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"]


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(data) // 2]) + data


def us_varchar(text):
    data = text.encode("utf-16-le")
    return struct.pack("<H", len(data) // 2) + data


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def envchange(kind, new, old=b"\x00"):
    return token(0xE3, bytes([kind]) + new + old)


def done(kind=0xFD, status=0, count=0):
    return bytes([kind]) + struct.pack("<HHQ", status, 0xC1 if kind == 0xFD else 0xE0, count)


def error(message, number=50000):
    body = struct.pack("<iBB", number, 1, 16) + us_varchar(message) + b_varchar("sqlserver-standin") + b_varchar("") + struct.pack("<i", 1)
    return token(0xAA, body)


# T-SQL functions that the programs' SQL uses, for SQLite.
def getdate():
    return datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S.%f")[:23]


def convert(length, value, style=None):
    text = str(value)
    if style == 113:
        moment = datetime.datetime.strptime(text, "%Y-%m-%d %H:%M:%S.%f")
        text = "%02d %s %04d %s:%03d" % (moment.day, MONTHS[moment.month - 1], moment.year,
                                         moment.strftime("%H:%M:%S"), moment.microsecond // 1000)
    return text[:length] if isinstance(length, int) else text


def open_database(path, schema):
    fresh = not os.path.exists(path)
    db = sqlite3.connect(path, check_same_thread=False, isolation_level=None)
    db.create_function("getdate", 0, getdate)
    db.create_function("nchar", 1, lambda n: n)
    db.create_function("nvarchar", 1, lambda n: n)
    db.create_function("CONVERT", 2, convert)
    db.create_function("CONVERT", 3, convert)
    if fresh:
        with open(schema, encoding="utf-8-sig") as f:
            db.executescript(f.read())
    return db


def column_type(values):
    present = [v for v in values if v is not None]
    if present and all(isinstance(v, int) for v in present):
        return INTN
    if present and all(isinstance(v, (int, float)) for v in present):
        return FLTN
    return NVARCHAR


def result_set(names, rows):
    kinds = [column_type([row[i] for row in rows]) for i in range(len(names))]
    out = bytearray([0x81]) + struct.pack("<H", len(names))
    for name, kind in zip(names, kinds):
        out += struct.pack("<IH", 0, 0x09)  # user type; flags: nullable, updatable unknown
        if kind == NVARCHAR:
            out += bytes([NVARCHAR]) + struct.pack("<H", 8000) + COLLATION
        else:
            out += bytes([kind, 8])
        out += b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for value, kind in zip(row, kinds):
            if value is None:
                out += b"\xFF\xFF" if kind == NVARCHAR else b"\x00"
            elif kind == INTN:
                out += b"\x08" + struct.pack("<q", value)
            elif kind == FLTN:
                out += b"\x08" + struct.pack("<d", float(value))
            else:
                data = str(value).encode("utf-16-le")
                out += struct.pack("<H", len(data)) + data
    return bytes(out)


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        chunk = self.data[self.pos:self.pos + n]
        self.pos += n
        return chunk

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def skip_all_headers(self):
        self.take(self.unpack("<I") - 4)

    def value(self):
        """One parameter value after its TYPE_INFO; NVARCHAR and VARCHAR, short or PLP, and INTN."""
        kind = self.unpack("<B")
        if kind in (NVARCHAR, 0xA7):
            size = self.unpack("<H")
            self.take(5)
            encoding = "utf-16-le" if kind == NVARCHAR else "latin-1"
            if size == 0xFFFF:
                if self.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                    return None
                data = b""
                while True:
                    chunk = self.unpack("<I")
                    if chunk == 0:
                        return data.decode(encoding)
                    data += self.take(chunk)
            length = self.unpack("<H")
            return None if length == 0xFFFF else self.take(length).decode(encoding)
        if kind == INTN:
            self.take(1)
            length = self.unpack("<B")
            return int.from_bytes(self.take(length), "little", signed=True) if length else None
        raise ValueError("parameter type 0x%02X is not served" % kind)


class Session(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, data = None, b""
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = header[0], header[1], struct.unpack(">H", header[2:4])[0]
            data += self.recv_exact(length - 8) or b""
            if status & 0x01:
                return kind, data

    def recv_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, data, kind=0x04):
        room = PACKET_SIZE - 8
        pieces = [data[i:i + room] for i in range(0, len(data), room)] or [b""]
        for number, piece in enumerate(pieces):
            status = 0x01 if number == len(pieces) - 1 else 0x00
            self.request.sendall(struct.pack(">BBHHBB", kind, status, len(piece) + 8, 0, (number + 1) % 256, 0) + piece)

    def handle(self):
        while True:
            kind, data = self.read_message()
            if kind is None:
                return
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                self.send(self.login())
            elif kind == 0x01:
                reader = Reader(data)
                reader.skip_all_headers()
                self.send(self.run(data[reader.pos:].decode("utf-16-le"), {}, 0xFD))
            elif kind == 0x03:
                self.send(self.rpc(data))
            elif kind == 0x06:
                self.send(done(status=0x20))

    @staticmethod
    def prelogin():
        options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        offset = len(options) * 5 + 1
        head, body = b"", b""
        for number, value in options:
            head += struct.pack(">BHH", number, offset + len(body), len(value))
            body += value
        return head + b"\xFF" + body

    @staticmethod
    def login():
        ack = token(0xAD, b"\x01" + bytes([0x74, 0, 0, 0x04]) + b_varchar("Microsoft SQL Server") + bytes([15, 0, 0x07, 0xD0]))
        return (ack + envchange(1, b_varchar("hpedge"), b_varchar("master"))
                + envchange(7, bytes([len(COLLATION)]) + COLLATION)
                + envchange(4, b_varchar(str(PACKET_SIZE)), b_varchar(str(PACKET_SIZE)))
                + done())

    def rpc(self, data):
        reader = Reader(data)
        reader.skip_all_headers()
        name_length = reader.unpack("<H")
        if name_length == 0xFFFF:
            proc = reader.unpack("<H")
        else:
            proc = reader.take(name_length * 2).decode("utf-16-le").lower()
        reader.take(2)
        values = {}
        statement = None
        try:
            if proc not in (10, "sp_executesql"):
                raise ValueError("only sp_executesql is served")
            number = 0
            while reader.pos < len(data):
                name = reader.take(reader.unpack("<B") * 2).decode("utf-16-le")
                reader.take(1)
                value = reader.value()
                if number == 0:
                    statement = value
                elif number > 1:
                    values[name.lstrip("@")] = value
                number += 1
        except ValueError as problem:
            return error(str(problem)) + done(0xFE, 0x02)
        return self.run(statement, values, 0xFF) + b"\x79" + struct.pack("<i", 0) + done(0xFE)

    def run(self, sql, values, kind):
        more = 0x01 if kind == 0xFF else 0x00  # DONEINPROC: RETURNSTATUS and DONEPROC follow
        with self.server.lock:
            try:
                cursor = self.server.db.execute(sql, values)
                if cursor.description is None:
                    return done(kind, more | 0x10, max(cursor.rowcount, 0))
                rows = cursor.fetchall()
                return result_set([c[0] for c in cursor.description], rows) + done(kind, more | 0x10, len(rows))
            except sqlite3.Error as problem:
                return error(str(problem)) + done(kind, more | 0x02)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=1433)
    parser.add_argument("--db", default=os.path.join(HERE, "csever.db"))
    parser.add_argument("--schema", default=os.path.join(HERE, "..", "..", "HpEdge", "csever.sql"))
    args = parser.parse_args()
    server = Server((args.host, args.port), Session)
    server.db = open_database(args.db, args.schema)
    server.lock = threading.Lock()
    print("SQL Server stand-in on %s:%d, database %s" % (args.host, args.port, args.db), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
