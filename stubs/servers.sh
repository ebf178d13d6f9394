#!/usr/bin/env bash
# Starts and stops the stand-in servers the messenger talks to on this machine: Debian's prosody as the
# Jabber, Facebook chat and Google Talk servers, and the stand-in ICQ server. It also registers the test
# accounts that the README lists.   Usage: stubs/servers.sh start|stop
set -e
here=$(cd "$(dirname "$0")" && pwd)
run=${ISIM_SERVERS_DIR:-/tmp/isim-servers}
case "$1" in
start)
    mkdir -p "$run"
    # >>> XMPP (prosody): start, register accounts
    # Our prosody listens on 127.0.0.1:5222 with its config, data, pid and log in $run/prosody,
    # made anew on each start. Debian's own prosody service would hold the port: stop it first.
    # Its init script (used where there is no systemd) looks for lua5.2 and misses it, so also
    # end it by its pidfile; an instance of ours from an earlier start is ended by ours.
    service prosody stop >/dev/null 2>&1 || true
    export ISIM_PROSODY_DIR="$run/prosody"
    xmpp_dir=$ISIM_PROSODY_DIR
    for xmpp_pidfile in /run/prosody/prosody.pid "$xmpp_dir/prosody.pid"; do
        if [ -f "$xmpp_pidfile" ]; then
            xmpp_pid=$(cat "$xmpp_pidfile")
            kill "$xmpp_pid" 2>/dev/null || true
            for i in $(seq 50); do kill -0 "$xmpp_pid" 2>/dev/null || break; sleep 0.1; done
        fi
    done
    rm -rf "$xmpp_dir"
    mkdir -p "$xmpp_dir/data"
    cp "$here/prosody/prosody.cfg.lua" "$xmpp_dir/"
    # user1 and user2 are each other's contacts (subscription both) on every host. Prosody has
    # no command for rosters, so write them in its storage format: data/HOST/roster/USER.dat,
    # with every character of HOST but letters and digits written as %xx.
    for xmpp_host in localhost chat.facebook.com gmail.com; do
        xmpp_rosters="$xmpp_dir/data/$(printf %s "$xmpp_host" | sed 's/\./%2e/g')/roster"
        mkdir -p "$xmpp_rosters"
        printf 'return {\n\t["user2@%s"] = { ["subscription"] = "both"; ["name"] = "user2"; ["groups"] = {}; };\n};\n' \
            "$xmpp_host" > "$xmpp_rosters/user1.dat"
        printf 'return {\n\t["user1@%s"] = { ["subscription"] = "both"; ["name"] = "user1"; ["groups"] = {}; };\n};\n' \
            "$xmpp_host" > "$xmpp_rosters/user2.dat"
    done
    # Run as root, the script runs prosody and prosodyctl as the prosody user; else as the caller.
    xmpp_as=""
    if [ "$(id -u)" = 0 ]; then
        chown -R prosody:prosody "$xmpp_dir"
        xmpp_as="runuser -u prosody --"
    fi
    for xmpp_host in localhost chat.facebook.com gmail.com; do
        for xmpp_user in user1 user2; do
            $xmpp_as prosodyctl --config "$xmpp_dir/prosody.cfg.lua" register "$xmpp_user" "$xmpp_host" password
        done
    done
    $xmpp_as prosody --config "$xmpp_dir/prosody.cfg.lua" -D
    # Ready when our prosody has bound the port (its log says so) and accepts connections.
    for i in $(seq 100); do
        grep -qF "Activated service 'c2s' on [127.0.0.1]:5222" "$xmpp_dir/prosody.log" \
            && (exec 3<>/dev/tcp/127.0.0.1/5222) 2>/dev/null && break
        [ "$i" = 100 ] && { echo "prosody did not start on 127.0.0.1:5222, see $xmpp_dir/prosody.log" >&2; exit 1; }
        sleep 0.1
    done
    # <<< XMPP
    # >>> ICQ: start
    if ! { [ -f "$run/icq.pid" ] && kill -0 "$(cat "$run/icq.pid")" 2>/dev/null; }; then
        nohup python3 -u "$here/icq/server.py" "$run" >"$run/icq.log" 2>&1 &
        echo $! >"$run/icq.pid"
    fi
    for i in $(seq 50); do
        (exec 3<>/dev/tcp/127.0.0.1/5190) 2>/dev/null && break
        [ "$i" = 50 ] && { echo "the ICQ server did not start, see $run/icq.log" >&2; exit 1; }
        sleep 0.2
    done
    # <<< ICQ
    ;;
stop)
    # >>> XMPP (prosody): stop
    if [ -f "$run/prosody/prosody.pid" ]; then
        xmpp_pid=$(cat "$run/prosody/prosody.pid")
        kill "$xmpp_pid" 2>/dev/null || true
        for i in $(seq 50); do kill -0 "$xmpp_pid" 2>/dev/null || break; sleep 0.1; done
    fi
    # <<< XMPP
    # >>> ICQ: stop
    if [ -f "$run/icq.pid" ]; then
        icqpid=$(cat "$run/icq.pid")
        kill "$icqpid" 2>/dev/null || true
        for i in $(seq 50); do kill -0 "$icqpid" 2>/dev/null || break; sleep 0.1; done
        rm -f "$run/icq.pid"
    fi
    # <<< ICQ
    ;;
*)
    echo "usage: $0 start|stop" >&2
    exit 2
    ;;
esac
