#!/usr/bin/env python3
# Stands in for the ICQ network's server, for the IcqSharp stand-in in stubs/IcqSharp.
# Listens on 127.0.0.1:5190. Accounts come from accounts.txt beside this file; contact lists are kept
# in icq-lists.json in the runtime folder (first argument, else $ISIM_SERVERS_DIR, else /tmp/isim-servers).
# Protocol: UTF-8 lines, fields split by tabs; in a field \\, \t, \n, \r stand for backslash, tab, LF, CR.
#   client: LOGIN uin password | STATUS status | ADD uin | MSG uin text | TYPING uin notification
#   server: OK | FAIL | CONTACT who | STATUS who | MSG who unixtime text | TYPING who notification
#   where who is the three fields uin, nickname, status (a Status name such as Online or Offline;
#   an Invisible account is sent as Offline).
import json, os, re, socketserver, sys, threading, time

here = os.path.dirname(os.path.abspath(__file__))
run = sys.argv[1] if len(sys.argv) > 1 else os.environ.get("ISIM_SERVERS_DIR", "/tmp/isim-servers")
lists_file = os.path.join(run, "icq-lists.json")
accounts = {}  # uin -> (password, nickname)
with open(os.path.join(here, "accounts.txt"), encoding="utf-8") as f:
    for line in f:
        parts = line.split()
        if len(parts) == 3 and not line.startswith("#"):
            accounts[parts[0]] = (parts[1], parts[2])
lists = {}  # uin -> list of listed uins
if os.path.exists(lists_file):
    with open(lists_file, encoding="utf-8") as f:
        lists = json.load(f)
online = {}  # uin -> Handler of its connection
lock = threading.RLock()


def escape(s):
    return s.replace("\\", "\\\\").replace("\t", "\\t").replace("\n", "\\n").replace("\r", "\\r")


def unescape(s):
    return re.sub(r"\\(.)", lambda m: {"t": "\t", "n": "\n", "r": "\r"}.get(m.group(1), m.group(1)), s)


def who(uin):
    nickname = accounts[uin][1] if uin in accounts else uin
    status = online[uin].status if uin in online else "Offline"
    return [uin, nickname, "Offline" if status == "Invisible" else status]


def save_lists():
    with open(lists_file + ".tmp", "w", encoding="utf-8") as f:
        json.dump(lists, f)
    os.replace(lists_file + ".tmp", lists_file)


class Handler(socketserver.StreamRequestHandler):
    def send(self, *fields):
        try:
            self.wfile.write(("\t".join(escape(f) for f in fields) + "\n").encode("utf-8"))
        except OSError:
            pass

    def set_status(self, status):
        with lock:
            if status == self.status:
                return
            self.status = status
            for uin, other in online.items():
                if self.uin in lists.get(uin, []):
                    other.send("STATUS", *who(self.uin))

    def handle(self):
        self.uin, self.status = None, "Offline"
        try:
            for raw in self.rfile:
                f = [unescape(x) for x in raw.decode("utf-8").rstrip("\r\n").split("\t")]
                with lock:
                    self.command(f)
                if self.uin is None:
                    return
        finally:
            with lock:
                if self.uin is not None and online.get(self.uin) is self:
                    self.set_status("Offline")
                    del online[self.uin]
                    print("logout", self.uin, flush=True)

    def command(self, f):
        if self.uin is None:
            if f[0] == "LOGIN" and len(f) == 3 and f[1] in accounts and accounts[f[1]][0] == f[2]:
                self.uin = f[1]
                online[self.uin] = self
                print("login", self.uin, flush=True)
                self.send("OK")
                for uin in lists.get(self.uin, []):
                    self.send("CONTACT", *who(uin))
            else:
                print("login refused", f[1] if len(f) > 1 else "", flush=True)
                self.send("FAIL")
        elif f[0] == "STATUS" and len(f) == 2:
            self.set_status(f[1])
        elif f[0] == "ADD" and len(f) == 2:
            if f[1] not in lists.setdefault(self.uin, []):
                lists[self.uin].append(f[1])
                save_lists()
            self.send("CONTACT", *who(f[1]))
        elif f[0] in ("MSG", "TYPING") and len(f) == 3 and f[1] in online:
            extra = [str(int(time.time()))] if f[0] == "MSG" else []
            online[f[1]].send(f[0], *who(self.uin), *extra, f[2])


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    os.makedirs(run, exist_ok=True)
    with Server(("127.0.0.1", 5190), Handler) as server:
        print("ICQ stand-in listening on 127.0.0.1:5190", flush=True)
        server.serve_forever()
