#!/usr/bin/env bash
# Stops what start.sh started: nginx, mono-fastcgi-server4 and the directory stand-in.
cd "$(dirname "$0")"
run=${TMPDIR:-/tmp}/shtatinfo-web
[ -f "$run/nginx.pid" ] && kill "$(cat "$run/nginx.pid")" 2>/dev/null
[ -f "$run/mono.pid" ] && kill "$(cat "$run/mono.pid")" 2>/dev/null
bash stubs/ldap/stop.sh
