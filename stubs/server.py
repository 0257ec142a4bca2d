# Stand-in for the client's web service, reached as an HTTP proxy: a request's path is the whole URL.
import json
import secrets
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qsl, urlsplit

FIELDS = ('user_id', 'test', 'first_person_games', 'overlay_version', 'zoom_value')
USERS = {
    'ann@example.com': ('annpass', '1', '0', 'quake.exe', '3', '1.5'),
    'bob@example.com': ('bobpass', '2', '1', 'doom.exe', '2', '2'),
}
LAST_EXE = {}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = dict(parse_qsl(url.query))
        user = USERS.get(query.get('username'))
        user_id = query.get('user_id')
        body = {}
        if url.path == '/services/login.php':
            self.send_response(200)
            body = dict(dict.fromkeys(FIELDS, ''), result='0')
            if user and user[0] == query.get('password'):
                self.send_header('Set-Cookie', 'session=' + secrets.token_hex(16))
                body = dict(zip(FIELDS, user[1:]), result='1')
        elif url.path == '/services/send-exe.php' and query.get('last_exe') and user_id in [row[1] for row in USERS.values()]:
            self.send_response(200)
            LAST_EXE[user_id] = query['last_exe']
            print(user_id, LAST_EXE[user_id], flush=True)
        else:
            return self.send_error(404)
        self.end_headers()
        self.wfile.write(json.dumps(body).encode())


HTTPServer(('127.0.0.1', 8080), Handler).serve_forever()
