#!/usr/bin/env python3
"""Stand-ins for the two outside parts of NorreRex that can't be had here.

- The config service behind Account.URL: an HTTP server on 127.0.0.1 that the program reaches as its
  proxy (http_proxy=http://127.0.0.1:PORT). It looks the account up by username and pass in
  accounts.xml beside this file and answers that account's <properties> document; anything else is
  refused with 403.
- The controllers: for each controllerPort that accounts.xml names, a TCP listener on 127.0.0.1 that
  prints each command it receives as "PORT hh:hh" and answers one ack byte.

Usage: python3 stubs/standins.py [PORT]    (the config service's port, 8080 unless given)
"""
import socketserver
import sys
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from pathlib import Path
from urllib.parse import parse_qs, urlsplit

DATA = ET.parse(Path(__file__).with_name('accounts.xml')).getroot()
ACK = b'\x06'


class ConfigService(BaseHTTPRequestHandler):
    def do_GET(self):
        query = parse_qs(urlsplit(self.path).query)
        username, password = query.get('username', [''])[0], query.get('pass', [''])[0]
        account = next((a for a in DATA.iter('account')
                        if a.get('username') == username and a.get('password') == password), None)
        if account is None:
            self.send_error(403)
            return
        body = ET.tostring(account.find('properties'), encoding='utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


class Controller(socketserver.BaseRequestHandler):
    def handle(self):
        command = self.request.recv(1024)
        print(self.server.server_address[1], ':'.join('%02X' % b for b in command), flush=True)
        self.request.sendall(ACK)


if __name__ == '__main__':
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    for port in sorted({int(p.get('controllerPort')) for p in DATA.iter('property')}):
        controller = socketserver.ThreadingTCPServer(('127.0.0.1', port), Controller)
        threading.Thread(target=controller.serve_forever, daemon=True).start()
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8080), ConfigService).serve_forever()
