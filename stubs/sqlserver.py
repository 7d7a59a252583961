"""A stand-in for Microsoft SQL Server, for the tests and the example: it speaks the part of TDS 7.4
that System.Data.SqlClient (Mono) uses and keeps the data in SQLite.

    python3 stubs/sqlserver.py PORT DBFILE [SQLFILE...]

opens the SQLite database DBFILE (":memory:" too), runs each SQLFILE into it, then serves on
127.0.0.1:PORT (0 takes a free port) and prints the port it listens on."""
import socket, sqlite3, struct, sys, threading

COLLATION = b"\x09\x04\xd0\x00\x34"
PACKET = 4096
lock = threading.Lock()


def receive(sock, size):
    data = b""
    while len(data) < size:
        part = sock.recv(size - len(data))
        if not part:
            raise EOFError
        data += part
    return data


def read_message(sock):
    """Joins the packets of one client message; returns its type and body."""
    body = b""
    while True:
        kind, status, length = struct.unpack(">BBH", receive(sock, 8)[:4])
        body += receive(sock, length - 8)
        if status & 1:
            return kind, body


def send_message(sock, body):
    parts = [body[i:i + PACKET - 8] for i in range(0, len(body), PACKET - 8)] or [b""]
    for number, part in enumerate(parts, 1):
        last = number == len(parts)
        sock.sendall(struct.pack(">BBHHBB", 4, last, len(part) + 8, 0, number % 256, 0) + part)


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def done(status=0, count=0):
    return struct.pack("<BHHQ", 0xFD, status, 0, count)


def prelogin():
    options = [(0, b"\x0e\x00\x00\x00\x00\x00"), (1, b"\x02"), (2, b"\x00"), (4, b"\x00")]
    table, data = b"", b""
    for token, value in options:
        table += struct.pack(">BHH", token, 5 * len(options) + 1 + len(data), len(value))
        data += value
    return table + b"\xff" + data


def login():
    env = b"\x07\x05" + COLLATION + b"\x00"
    ack = b"\x01\x74\x00\x00\x04" + b_varchar("stand-in") + b"\x0e\x00\x00\x00"
    return struct.pack("<BH", 0xE3, len(env)) + env + struct.pack("<BH", 0xAD, len(ack)) + ack + done()


def read_value(data, pos):
    """Reads one RPC parameter's TYPE_INFO and value; returns the value and the next position."""
    kind = data[pos]
    if kind == 0x26:  # INTN
        size = data[pos + 2]
        return (int.from_bytes(data[pos + 3:pos + 3 + size], "little", signed=True) if size else None), pos + 3 + size
    if kind == 0x63:  # NTEXT
        pos += 1 + 4 + 5
        size = struct.unpack_from("<I", data, pos)[0]
        if size == 0xFFFFFFFF:
            return None, pos + 4
        return data[pos + 4:pos + 4 + size].decode("utf-16-le"), pos + 4 + size
    if kind != 0xE7:
        raise ValueError("parameter type 0x%02X is not supported" % kind)
    size = struct.unpack_from("<H", data, pos + 1)[0]
    pos += 1 + 2 + 5
    if size != 0xFFFF:  # NVARCHAR(n)
        size = struct.unpack_from("<H", data, pos)[0]
        if size == 0xFFFF:
            return None, pos + 2
        return data[pos + 2:pos + 2 + size].decode("utf-16-le"), pos + 2 + size
    if struct.unpack_from("<Q", data, pos)[0] == 0xFFFFFFFFFFFFFFFF:  # NVARCHAR(MAX) as PLP
        return None, pos + 8
    pos, text = pos + 8, b""
    while True:
        size = struct.unpack_from("<I", data, pos)[0]
        pos += 4
        if size == 0:
            return text.decode("utf-16-le"), pos
        text += data[pos:pos + size]
        pos += size


def statement(kind, body):
    """The SQL and its parameters, keyed without '@', of a SQL batch or an sp_executesql call."""
    pos = struct.unpack_from("<I", body)[0]
    if kind == 0x01:
        return body[pos:].decode("utf-16-le"), {}
    pos += 6
    values = []
    while pos < len(body):
        size = body[pos]
        name = body[pos + 1:pos + 1 + 2 * size].decode("utf-16-le")
        value, pos = read_value(body, pos + 2 + 2 * size)
        values.append((name.lstrip("@"), value))
    return values[0][1], dict(values[2:])


def column(values):
    if any(isinstance(v, int) for v in values):
        return b"\x26\x04", lambda v: b"\x00" if v is None else b"\x04" + struct.pack("<i", v)
    return b"\xe7\xff\xff" + COLLATION, plp


def plp(value):
    if value is None:
        return b"\xff" * 8
    data = str(value).encode("utf-16-le")
    return struct.pack("<Q", len(data)) + (struct.pack("<I", len(data)) + data if data else b"") + b"\x00" * 4


def result(cursor):
    if cursor.description is None:
        return done(0x10, max(cursor.rowcount, 0))
    rows = cursor.fetchall()
    columns = [column([row[i] for row in rows]) for i in range(len(cursor.description))]
    answer = struct.pack("<BH", 0x81, len(columns))
    for (info, _), described in zip(columns, cursor.description):
        answer += struct.pack("<IH", 0, 0x01) + info + b_varchar(described[0])
    for row in rows:
        answer += b"\xd1" + b"".join(write(value) for (_, write), value in zip(columns, row))
    return answer + done(0x10, len(rows))


def error(message):
    text = message.encode("utf-16-le")
    body = struct.pack("<iBBH", 50000, 1, 16, len(message)) + text + b_varchar("stand-in") + b"\x00" + struct.pack("<i", 1)
    return struct.pack("<BH", 0xAA, len(body)) + body + done(0x02)


def serve(sock, db):
    with sock:
        try:
            while True:
                kind, body = read_message(sock)
                if kind == 0x12:
                    send_message(sock, prelogin())
                elif kind == 0x10:
                    send_message(sock, login())
                elif kind in (0x01, 0x03):
                    try:
                        with lock:
                            answer = result(db.execute(*statement(kind, body)))
                    except (sqlite3.Error, ValueError) as e:
                        answer = error(str(e))
                    send_message(sock, answer)
        except (EOFError, OSError):
            pass


def main(port, dbfile, *sqlfiles):
    db = sqlite3.connect(dbfile, isolation_level=None, check_same_thread=False)
    for name in sqlfiles:
        with open(name) as f:
            db.executescript(f.read())
    server = socket.create_server(("127.0.0.1", int(port)))
    print("listening on 127.0.0.1:%d" % server.getsockname()[1], flush=True)
    while True:
        sock, _ = server.accept()
        threading.Thread(target=serve, args=(sock, db), daemon=True).start()


if __name__ == "__main__":
    main(*sys.argv[1:])
