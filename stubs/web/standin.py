#!/usr/bin/env python3
"""Stand-in for the outside servers the program talks to; nothing here is the real service.

One HTTP proxy on 127.0.0.1 that the program reaches through Mono's http_proxy variable:
- GET http://<any host>/<path> serves <site>/<path> (index.html for /), 404 when missing: the crawled website;
- CONNECT www.blogger.com:443 is answered with TLS (a self-signed certificate made at start and handed to
  `cert-sync --user`); on that tunnel POST /login.do with the Blogger account sets a session cookie and
  POST /post-create.do with it records the post, else 403;
- POST <blog>/wp-login.php with the WordPress account sets a cookie and POST <blog>/wp-admin/post.php
  with it records the post, else 403;
- GET http://api.my.yahoo.com/rss/ping and http://pingomatic.com/ping/ are recorded and answered 200.
Every record is one JSON line on stdout and in the log file.

usage: standin.py PORT SITE_DIR BLOGGER_USER:PASSWORD WORDPRESS_USER:PASSWORD LOG_FILE
"""
import http.server
import json
import os
import secrets
import ssl
import subprocess
import sys
import tempfile
import threading
import urllib.parse

PORT, SITE, BLOGGER, WORDPRESS, LOG = sys.argv[1:6]
SITE = os.path.abspath(SITE)
PINGS = {"api.my.yahoo.com": ("/rss/ping", "yahoo"), "pingomatic.com": ("/ping/", "pingomatic")}
lock = threading.Lock()
sessions = set()


def record(**fields):
    line = json.dumps(fields)
    with lock:
        print(line, flush=True)
        with open(LOG, "a") as log:
            log.write(line + "\n")


def tls_context():
    # A subject of its own each run, so that Mono finds this run's certificate among those trusted before.
    folder = tempfile.mkdtemp()
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "2", "-keyout", key,
                    "-out", cert, "-subj", "/O=stand-in %s/CN=www.blogger.com" % secrets.token_hex(4), "-addext", "subjectAltName=DNS:www.blogger.com"],
                   check=True, capture_output=True)
    subprocess.run(["cert-sync", "--user", cert], check=True, capture_output=True)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    return context


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"
    host = None  # set on a tunnel's handler

    def log_message(self, *args):
        pass

    def target(self):
        url = urllib.parse.urlsplit(self.path)
        return (url.hostname or self.host or "").lower(), url.path or "/", urllib.parse.parse_qs(url.query)

    def answer(self, status, body=b"", cookie=None):
        self.send_response(status)
        if cookie:
            self.send_header("Set-Cookie", "standin=%s; Path=/" % cookie)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_CONNECT(self):
        host = self.path.split(":")[0].lower()
        if host != "www.blogger.com":
            self.answer(502)
            return
        self.send_response(200, "Connection established")
        self.end_headers()
        self.close_connection = True
        tunnel = self.server.tls.wrap_socket(self.connection, server_side=True)
        inner = type("TunnelHandler", (Handler,), {"host": host})
        inner(tunnel, self.client_address, self.server)

    def do_GET(self):
        host, path, query = self.target()
        if host in PINGS and path.startswith(PINGS[host][0]):
            record(event="ping", service=PINGS[host][1], host=host, query={k: v[0] for k, v in query.items()})
            self.answer(200, b"Thanks for the ping.")
            return
        file = os.path.normpath(os.path.join(SITE, path.lstrip("/") or "index.html"))
        if file.startswith(SITE) and os.path.isfile(file):
            with open(file, "rb") as page:
                self.answer(200, page.read())
        else:
            self.answer(404, b"Not found")

    def do_POST(self):
        host, path, _ = self.target()
        length = int(self.headers.get("Content-Length") or 0)
        form = dict(urllib.parse.parse_qsl(self.rfile.read(length).decode("cp1252"), keep_blank_values=True))
        cookie = self.headers.get("Cookie") or ""
        signed_in = any(part.strip() == "standin=" + s for s in sessions for part in cookie.split(";"))
        if host == "www.blogger.com" and path == "/login.do":
            self.login("blogger", BLOGGER, form.get("username"), form.get("password"))
        elif host == "www.blogger.com" and path == "/post-create.do" and signed_in:
            record(event="post", system="blogger", blogID=form.get("blogID"), title=form.get("title"), body=form.get("postBody"))
            self.answer(200, b"Your post was published.")
        elif path.endswith("/wp-login.php"):
            self.login("wordpress", WORDPRESS, form.get("log"), form.get("pwd"))
        elif path.endswith("/wp-admin/post.php") and signed_in:
            record(event="post", system="wordpress", host=host, title=form.get("post_title"), body=form.get("content"))
            self.answer(200, b"Post published.")
        else:
            record(event="refused", host=host, path=path)
            self.answer(403, b"Forbidden")

    def login(self, system, account, user, password):
        if "%s:%s" % (user, password) == account:
            session = secrets.token_hex(8)
            sessions.add(session)
            record(event="login", system=system, user=user)
            self.answer(200, b"Signed in.", cookie=session)
        else:
            record(event="refused", system=system, user=user)
            self.answer(403, b"Wrong user name or password.")


server = http.server.ThreadingHTTPServer(("127.0.0.1", int(PORT)), Handler)
server.daemon_threads = True
server.tls = tls_context()
record(event="ready", port=server.server_address[1])
server.serve_forever()
