#!/usr/bin/env python3
"""Stand-in for the outside sites on this machine: the auction pages and the driver download host.

HpEdge, the driver and Hp_Edge reach it as their proxy (http_proxy and https_proxy set to
http://127.0.0.1:8888, no_proxy=localhost,127.0.0.1). It answers CONNECT itself with TLS, showing the
certificate that make-ca.sh made for the fixed host names, and serves:
- a plain page with a <title> for Hp_Edge's start address and for each of its five page addresses;
- for https://msedgedriver.azureedge.net/<any version>/edgedriver_win32.zip: 200 to HEAD, and to GET a
  zip holding msedgedriver.exe (the driver stand-in from bin/) and a Driver_Notes/ folder;
- 404 for anything else. Each request is logged on one line.

    python3 stubs/web/sites.py [--port 8888] [--driver bin/msedgedriver.exe]
"""
import argparse
import io
import os
import re
import ssl
import sys
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
PAGES = [
    "https://www.plate-practice.example/",
    "https://www.alltobid.com/contents/16/68.html",
    "https://paimai.alltobid.com",
    "https://repaimai.alltobid.com/login?type=individual",
    "https://testh5.alltobid.com/?type=individual",
    "https://www.plate-practice.example/sim11.html",
]
DRIVER_HOST = "msedgedriver.azureedge.net"


def place(url):
    """(host, path and query) of an address, the path at least "/"."""
    parts = urlsplit(url)
    return parts.hostname, (parts.path or "/") + ("?" + parts.query if parts.query else "")


PAGE_PLACES = {place(page) for page in PAGES}


class Sites(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    tunnel_host = None

    def do_CONNECT(self):
        self.tunnel_host = self.path.rsplit(":", 1)[0]
        sys.stderr.write("CONNECT %s\n" % self.path)
        self.send_response_only(200, "Connection established")
        self.end_headers()
        self.connection = self.server.tls.wrap_socket(self.connection, server_side=True)
        self.rfile = self.connection.makefile("rb")
        self.wfile = self.connection.makefile("wb")

    def do_GET(self):
        self.answer(True)

    def do_HEAD(self):
        self.answer(False)

    def answer(self, with_body):
        host, path = self.tunnel_host, self.path
        if (host, path) in PAGE_PLACES:
            status, kind = 200, "text/html; charset=utf-8"
            body = ("<html><head><title>替身页面 %s%s</title></head><body>%s%s</body></html>" % (host, path, host, path)).encode()
        elif host == DRIVER_HOST and re.fullmatch(r"/[^/?]+/edgedriver_win32\.zip", path):
            status, kind, body = 200, "application/zip", self.driver_zip()
        else:
            status, kind, body = 404, "text/plain", b"not found"
        sys.stderr.write("%s https://%s%s %d %d\n" % (self.command, host, path, status, len(body)))
        self.send_response_only(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if with_body:
            self.wfile.write(body)

    def driver_zip(self):
        data = io.BytesIO()
        with zipfile.ZipFile(data, "w", zipfile.ZIP_DEFLATED) as archive:
            archive.write(self.server.driver, "msedgedriver.exe")
            archive.writestr("Driver_Notes/", "")
        return data.getvalue()


def main():
    arguments = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    arguments.add_argument("--port", type=int, default=8888)
    arguments.add_argument("--driver", default=os.path.join(HERE, "..", "..", "bin", "msedgedriver.exe"))
    options = arguments.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", options.port), Sites)
    server.daemon_threads = True
    server.driver = options.driver
    server.tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.tls.load_cert_chain(os.path.join(HERE, "certs", "site.pem"), os.path.join(HERE, "certs", "site.key"))
    print("Outside-site stand-in on 127.0.0.1:%d" % options.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
