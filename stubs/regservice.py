#!/usr/bin/env python3
"""Stand-in for the licence server (the registration service that frmRegister calls).

Listens on 127.0.0.1 (port 8733, or the first argument), writes each RegisterUser request it gets
to $REGSERVICE_LOG (default /tmp/velteNex-regservice.log) and refuses every registration.
"""
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

ANSWER = ('<?xml version="1.0" encoding="utf-8"?>'
          '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
          '<RegisterUserResponse xmlns="http://www.Crawler.Syrevik.com/">'
          '<RegisterUserResult>False</RegisterUserResult>'
          '</RegisterUserResponse></soap:Body></soap:Envelope>')


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        request = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        with open(os.environ.get('REGSERVICE_LOG', '/tmp/velteNex-regservice.log'), 'a') as log:
            log.write(request + '\n')
        body = ANSWER.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8733), Handler).serve_forever()
