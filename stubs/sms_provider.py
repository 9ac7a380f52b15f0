#!/usr/bin/env python3
"""Stand-in for the SMS provider's server, which can't be had here.

Listens on 127.0.0.1:PORT and appends each message it receives (the posted form: number, text,
language and the SMS setup fields) as one JSON line to RECORD_FILE, answering "OK".
Usage: sms_provider.py PORT RECORD_FILE
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        with open(sys.argv[2], 'a', encoding='utf-8') as record:
            record.write(json.dumps(dict(parse_qsl(body, keep_blank_values=True))) + '\n')
        self.send_response(200)
        self.end_headers()
        self.wfile.write(b'OK')

    def log_message(self, *args):
        pass


HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
