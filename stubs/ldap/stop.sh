#!/usr/bin/env bash
# Stops the directory stand-in that start.sh started.
pidfile=${TMPDIR:-/tmp}/shtatinfo-ldap/slapd.pid
pid=$(cat "$pidfile" 2>/dev/null) || exit 0
kill "$pid" 2>/dev/null
for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
exit 0
