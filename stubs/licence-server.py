#!/usr/bin/env python3
"""Stand-in for the vendor's licence server (QuickCheck.asmx, SOAP 1.1 operation Validate).

It ALWAYS refuses: every POST, whatever its path or body, gets a ValidateResponse whose
ValidateResult is an ArrayOfString of two strings, an empty activation code and a refusal
message. It knows no key and never produces an activation code.

The program calls http://quickcheck.example/QuickCheck.asmx; a run reaches this stand-in through
the machine's proxy setting, e.g.

    python3 stubs/licence-server.py 8731 &
    http_proxy=http://127.0.0.1:8731 mono Nimble.exe

Standard library only. Usage: licence-server.py [PORT] (default 8731), listens on 127.0.0.1.
"""

import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

DEFAULT_PORT = 8731
NAMESPACE = "http://quickcheck.example/"
REFUSAL = "Activation refused (licence server stand-in)."

RESPONSE = (
    '<?xml version="1.0" encoding="utf-8"?>'
    '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"'
    ' xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance"'
    ' xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
    "<soap:Body>"
    '<ValidateResponse xmlns="' + NAMESPACE + '">'
    "<ValidateResult>"
    "<string></string>"
    "<string>" + escape(REFUSAL) + "</string>"
    "</ValidateResult>"
    "</ValidateResponse>"
    "</soap:Body>"
    "</soap:Envelope>"
).encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def _read_body(self):
        if "chunked" in self.headers.get("Transfer-Encoding", "").lower():
            while True:
                size = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
                if size == 0:
                    # trailer lines up to the empty line
                    while self.rfile.readline() not in (b"\r\n", b"\n", b""):
                        pass
                    return
                self.rfile.read(size)
                self.rfile.readline()
        length = int(self.headers.get("Content-Length") or 0)
        if length:
            self.rfile.read(length)

    def do_POST(self):
        self._read_body()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(RESPONSE)))
        self.end_headers()
        self.wfile.write(RESPONSE)

    def log_message(self, fmt, *args):
        sys.stderr.write("licence-server stand-in: %s\n" % (fmt % args))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else DEFAULT_PORT
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    sys.stderr.write("licence-server stand-in (always refuses) on 127.0.0.1:%d\n" % port)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
