#!/usr/bin/env python3
"""Update server stand-in for Belsator Assistent 2 (Help > Search update, FormUpdate).

The real update service is outside the code. FormUpdate asks the address in
Belsator.Assistent2/src/Properties/Connection.resx (SoftwareUrl, http://localhost:8765/) for the
newest version of the program and compares it with its own version. This stand-in answers every
GET with that newest version as plain text.

    python3 stubs/update/server.py [--port 8765] [--version 2.0.0] &
"""
import argparse
import http.server


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--version", default="2.0.0", help="newest version offered")
    args = parser.parse_args()

    class Handler(http.server.BaseHTTPRequestHandler):
        def do_GET(self):
            body = args.version.encode("ascii")
            self.send_response(200)
            self.send_header("Content-Type", "text/plain")
            self.send_header("Content-Length", str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def log_message(self, *args):
            pass

    http.server.ThreadingHTTPServer(("localhost", args.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
