#!/usr/bin/env python3
"""Stand-in for the licensing web service (SOAP 1.1, document/literal, http://tempuri.org/).

GetLicense and ValidateLicense always refuse: their result is present and empty.
CheckVersion answers whether the product key sent is the newest release's key.
Listens on 127.0.0.1:8731. Usage: licensing_server.py [--newest PRODUCT_KEY]
"""
import argparse
import re
from http.server import BaseHTTPRequestHandler, HTTPServer

parser = argparse.ArgumentParser()
parser.add_argument("--newest", default="00000000-0000-0000-0000-000000000000")
args = parser.parse_args()


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        operation = re.search(r"<(?:\w+:)?(GetLicense|ValidateLicense|CheckVersion)\b", body).group(1)
        result = ""
        if operation == "CheckVersion":
            sent = re.search(r"<(?:\w+:)?productKey[^>]*>([^<]*)<", body)
            result = "true" if sent and sent.group(1) == args.newest else "false"
        reply = ('<?xml version="1.0" encoding="utf-8"?>'
                 '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
                 f'<{operation}Response xmlns="http://tempuri.org/"><{operation}Result>{result}</{operation}Result>'
                 f'</{operation}Response></soap:Body></soap:Envelope>').encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)


HTTPServer(("127.0.0.1", 8731), Handler).serve_forever()
