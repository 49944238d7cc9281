# Stand-in for the licensing server that License.AuthenticateLicense asks.
# It listens on 127.0.0.1, on the port given as its one argument, takes
# POST /AuthenticateLicense.php with the form fields license_key, username
# and password, prints each request's license_key and refuses every key.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs


class LicenseHandler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != "/AuthenticateLicense.php":
            self.send_error(404)
            return
        length = int(self.headers.get("Content-Length", 0))
        form = parse_qs(self.rfile.read(length).decode("utf-8"))
        print("license_key:", form.get("license_key", [""])[0], flush=True)
        body = b"false"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), LicenseHandler).serve_forever()
