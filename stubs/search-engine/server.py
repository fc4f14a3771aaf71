#!/usr/bin/env python3
"""Stand-in for the web search engines, which this machine cannot reach.

python3 server.py PORT serves, on 127.0.0.1, GET /search?q=QUERY&start=N: an HTML page with the
texts of the files under pages/ that contain every word of the query (quotes dropped, any case),
ten to a page from offset N. It is no search engine: it only lets the crawler run here.
"""
import html
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

PAGES = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'pages')


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path != '/search':
            self.send_error(404)
            return
        args = parse_qs(url.query)
        words = args.get('q', [''])[0].replace('"', ' ').lower().split()
        start = int(args.get('start', ['0'])[0])
        texts = []
        for name in sorted(os.listdir(PAGES)):
            with open(os.path.join(PAGES, name), encoding='utf-8') as f:
                text = f.read()
            if all(w in text.lower() for w in words):
                texts.append(text)
        items = ''.join(f'<div class="result">{html.escape(t)}</div>\n' for t in texts[start:start + 10])
        body = f'<html><body>\n{items}</body></html>\n'.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
