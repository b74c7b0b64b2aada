#!/usr/bin/env python3
"""Stand-in for the trust services that a signing certificate names: a timestamp authority,
an OCSP responder and the issuer's CRL, none of which can be reached from here. It serves them
on 127.0.0.1 and hands each request to Debian's openssl, with the test CA that
tests/make-certs.sh makes in CERTDIR:
  POST /tsa     an RFC 3161 query  -> `openssl ts -reply`, signed by the test TSA certificate
  POST /ocsp    an OCSP request    -> `openssl ocsp`, from the test CA's index
  GET  /ca.crl                     -> the test CA's CRL
Port: the setting TRUST_SERVICES_PORT (default 18080), which make-certs.sh writes into the
certificates. Usage: stubs/trust-services.py [CERTDIR]   (default tests/certs)"""
import os
import subprocess
import sys
import tempfile
from http.server import BaseHTTPRequestHandler, HTTPServer

CERTDIR = os.path.abspath(sys.argv[1] if len(sys.argv) > 1 else "tests/certs")
PORT = int(os.environ.get("TRUST_SERVICES_PORT", "18080"))
ROUTES = {
    "/tsa": (["ts", "-reply", "-config", "openssl.cnf", "-queryfile", "{req}", "-out", "{resp}"],
             "application/timestamp-reply"),
    "/ocsp": (["ocsp", "-index", "index.txt", "-CA", "ca.crt", "-rsigner", "ca.crt", "-rkey", "ca.key",
               "-reqin", "{req}", "-respout", "{resp}"], "application/ocsp-response"),
}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path not in ROUTES:
            return self.send_error(404)
        args, content_type = ROUTES[self.path]
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        with tempfile.TemporaryDirectory() as tmp:
            req, resp = os.path.join(tmp, "req"), os.path.join(tmp, "resp")
            with open(req, "wb") as f:
                f.write(body)
            done = subprocess.run(["openssl"] + [a.format(req=req, resp=resp) for a in args],
                                  cwd=CERTDIR, capture_output=True)
            if done.returncode != 0:
                return self.send_error(400, "openssl " + args[0] + " refused the request")
            with open(resp, "rb") as f:
                self.reply(f.read(), content_type)

    def do_GET(self):
        if self.path != "/ca.crl":
            return self.send_error(404)
        with open(os.path.join(CERTDIR, "ca.crl"), "rb") as f:
            self.reply(f.read(), "application/pkix-crl")

    def reply(self, data, content_type):
        self.send_response(200)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
