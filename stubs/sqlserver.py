#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server; not the real server.

SQL Server can't be had on this machine, so this small TDS server lets the web service's
System.Data.SqlClient run its stored procedures. It speaks only as much TDS as Mono's SqlClient
uses (PRELOGIN without TLS, LOGIN7, SQL batches), takes the tables and procedures from
db/schema.sql and hands the storage on to SQLite. A batch is `EXEC name 'v1','v2',...`: the values
are bound in order to the procedure's @parameters and its one statement runs in SQLite with them
as parameters.

    python3 stubs/sqlserver.py db/schema.sql data/site.db [--port 14330]
"""
import argparse
import os
import re
import socketserver
import sqlite3
import struct
import threading

PACKET_SIZE = 4096
COMMANDS = {"select": 0xC1, "insert": 0xC3, "delete": 0xC4, "update": 0xC5}
PROCEDURE = re.compile(r"CREATE\s+PROC(?:EDURE)?\s+\[?(\w+)\]?(.*?)\bAS\b\s*(.+)", re.I | re.S)
EXEC = re.compile(r"\s*EXEC(?:UTE)?(?:\s+\[?|\s*\[)(\w+)\]?(.*)\Z", re.I | re.S)
VALUE = re.compile(r"\s*N?'((?:[^']|'')*)'\s*(?:,|\Z)", re.S)
INTEGER = re.compile(r"\s*[-+]?\d+\s*\Z")


class SqlError(Exception):
    def __init__(self, number, message, procedure=""):
        Exception.__init__(self, message)
        self.number, self.message, self.procedure = number, message, procedure


def read_schema(path):
    """Splits the T-SQL file into batches at GO lines: the CREATE TABLEs and the procedures."""
    with open(path, encoding="utf-8") as f:
        text = "\n".join(line for line in f.read().splitlines() if not line.strip().startswith("--"))
    tables, procedures = [], {}
    for batch in re.split(r"^\s*GO\s*$", text, flags=re.I | re.M):
        batch = batch.strip()
        found = PROCEDURE.match(batch)
        if found:
            name, params, statement = found.groups()
            params = [(p, t.lower()) for p, t in re.findall(r"@(\w+)\s+(\w+)", params)]
            procedures[name.lower()] = (name, params, statement.strip())
        elif re.match(r"CREATE\s+TABLE\b", batch, re.I):
            batch = re.sub(r"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", batch, flags=re.I)
            tables.append(re.sub(r"\bnvarchar\s*\(\s*max\s*\)", "TEXT", batch, flags=re.I))
    return tables, procedures


class Database:
    def __init__(self, schema, datafile):
        tables, self.procedures = read_schema(schema)
        new = not os.path.exists(datafile) or os.path.getsize(datafile) == 0
        self.sqlite = sqlite3.connect(datafile, isolation_level=None, check_same_thread=False)
        self.lock = threading.Lock()
        if new:
            for table in tables:
                self.sqlite.execute(table)

    def run(self, batch):
        """Runs one EXEC batch; answers (command, columns, rows, count)."""
        found = EXEC.match(batch)
        if not found:
            raise SqlError(102, "Incorrect syntax near '%s'." % batch.strip()[:40])
        name, rest = found.groups()
        values, position = [], 0
        while rest[position:].strip():
            value = VALUE.match(rest, position)
            if not value:
                raise SqlError(102, "Incorrect syntax near '%s'." % rest[position:].strip()[:40])
            values.append(value.group(1).replace("''", "'"))
            position = value.end()
        if name.lower() not in self.procedures:
            raise SqlError(2812, "Could not find stored procedure '%s'." % name)
        name, params, statement = self.procedures[name.lower()]
        if len(values) > len(params):
            raise SqlError(8144, "Procedure or function %s has too many arguments specified." % name, name)
        if len(values) < len(params):
            missing = params[len(values)][0]
            raise SqlError(201, "Procedure or function '%s' expects parameter '@%s', which was not supplied." % (name, missing), name)
        bound = {}
        for (param, kind), value in zip(params, values):
            if kind == "int":
                if not INTEGER.match(value):
                    raise SqlError(8114, "Error converting data type varchar to int.", name)
                value = int(value)
            bound[param] = value
        with self.lock:
            try:
                cursor = self.sqlite.execute(statement, bound)
                if cursor.description:
                    rows = cursor.fetchall()
                    return COMMANDS["select"], [c[0] for c in cursor.description], rows, len(rows)
                return COMMANDS.get(statement.split()[0].lower(), COMMANDS["select"]), None, None, cursor.rowcount
            except sqlite3.Error as e:
                raise SqlError(50000, str(e), name)


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def done(status, command=0, count=0):
    return b"\xFD" + struct.pack("<HHQ", status, command, count)


def error(e):
    body = (struct.pack("<iBB", e.number, 1, 16) + struct.pack("<H", len(e.message)) + e.message.encode("utf-16-le")
            + b_varchar("sqlserver-stub") + b_varchar(e.procedure) + struct.pack("<i", 1))
    return b"\xAA" + struct.pack("<H", len(body)) + body + done(0x02)


def result(command, columns, rows, count):
    if columns is None:
        return done(0x10, command, count)
    out = b"\x81" + struct.pack("<H", len(columns))
    for name in columns:  # 每列都作为 NVARCHAR(MAX) 返回
        out += struct.pack("<IH", 0, 0x09) + b"\xE7\xFF\xFF" + bytes([0x09, 0x04, 0xD0, 0x00, 0x34]) + b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for value in row:
            if value is None:
                out += b"\xFF" * 8
            else:
                data = str(value).encode("utf-16-le")
                out += struct.pack("<Q", len(data)) + (struct.pack("<I", len(data)) + data if data else b"") + struct.pack("<I", 0)
    return out + done(0x10, command, count)


def prelogin():
    options = [(0x00, bytes([16, 0, 0, 0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x03, b""), (0x04, b"\x00")]
    offset, head, data = len(options) * 5 + 1, b"", b""
    for token, value in options:
        head += struct.pack(">BHH", token, offset + len(data), len(value))
        data += value
    return head + b"\xFF" + data


def loginack():
    body = b"\x01" + bytes([0x74, 0x00, 0x00, 0x04]) + b_varchar("sqlserver-stub") + bytes([16, 0, 0, 0])
    return b"\xAD" + struct.pack("<H", len(body)) + body + done(0)


class Connection(socketserver.BaseRequestHandler):
    def receive(self, size):
        data = b""
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def message(self):
        payload = b""
        while True:
            kind, status, length = struct.unpack(">BBH", self.receive(8)[:4])
            payload += self.receive(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, data):
        chunks = [data[i:i + PACKET_SIZE - 8] for i in range(0, len(data), PACKET_SIZE - 8)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            last = 0x01 if number == len(chunks) else 0x00
            self.request.sendall(struct.pack(">BBHHBB", 0x04, last, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        database = self.server.database
        try:
            while True:
                kind, payload = self.message()
                if kind == 0x12:
                    self.send(prelogin())
                elif kind == 0x10:
                    self.send(loginack())
                elif kind == 0x01:
                    headers = struct.unpack("<I", payload[:4])[0]
                    try:
                        self.send(result(*database.run(payload[headers:].decode("utf-16-le"))))
                    except SqlError as e:
                        self.send(error(e))
                elif kind == 0x06:
                    self.send(done(0x20))
                else:
                    self.send(error(SqlError(50000, "The stand-in takes only SQL batches (packet type 0x%02X)." % kind)))
        except (EOFError, ConnectionError):
            pass


def main():
    parser = argparse.ArgumentParser(description="Stand-in for SQL Server over TDS, stored in SQLite.")
    parser.add_argument("schema")
    parser.add_argument("datafile")
    parser.add_argument("--port", type=int, default=14330)
    args = parser.parse_args()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(("127.0.0.1", args.port), Connection)
    server.daemon_threads = True
    server.database = Database(args.schema, args.datafile)
    print("sqlserver stand-in on 127.0.0.1:%d, data in %s" % (args.port, args.datafile), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
