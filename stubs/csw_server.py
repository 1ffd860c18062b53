#!/usr/bin/env python3
"""Stand-in for a CSW catalog server, which can't be had here. Serves on 127.0.0.1.
Usage: csw_server.py PORT [--pbbi]
request=GetCapabilities gets a capabilities document whose ows:OperationsMetadata lists the one
operation it serves and, with --pbbi, holds the PbbiExtendedCapabilities element; any other
request gets an OWS ExceptionReport with status 400."""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl, urlsplit

OWS = "http://www.opengis.net/ows"
EXTENDED = "<PbbiExtendedCapabilities/>" if "--pbbi" in sys.argv else ""
CAPABILITIES = f"""<?xml version="1.0" encoding="UTF-8"?>
<csw:Capabilities xmlns:csw="http://www.opengis.net/cat/csw/2.0.2" xmlns:ows="{OWS}" version="2.0.2">
  <ows:OperationsMetadata>
    <ows:Operation name="GetCapabilities"/>{EXTENDED}
  </ows:OperationsMetadata>
</csw:Capabilities>
"""
EXCEPTION = f"""<?xml version="1.0" encoding="UTF-8"?>
<ows:ExceptionReport xmlns:ows="{OWS}" version="1.0.0">
  <ows:Exception exceptionCode="OperationNotSupported" locator="request">
    <ows:ExceptionText>only GetCapabilities is served</ows:ExceptionText>
  </ows:Exception>
</ows:ExceptionReport>
"""


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        if dict(parse_qsl(urlsplit(self.path).query)).get("request") == "GetCapabilities":
            status, body = 200, CAPABILITIES
        else:
            status, body = 400, EXCEPTION
        data = body.encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
