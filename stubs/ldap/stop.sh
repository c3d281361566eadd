#!/usr/bin/env bash
# Stops the directory stand-in that start.sh started.
pid=${TMPDIR:-/tmp}/shtatinfo-ldap/slapd.pid
if [ -f "$pid" ]; then kill "$(cat "$pid")" 2>/dev/null; for i in $(seq 50); do kill -0 "$(cat "$pid")" 2>/dev/null || break; sleep 0.1; done; fi
exit 0
