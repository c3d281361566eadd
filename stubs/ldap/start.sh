#!/usr/bin/env bash
# Stand-in for Active Directory: starts Debian's slapd on 127.0.0.1, on the port of the ADServerMain
# setting, from nothing: the AD-like schema and the directory beside this script, slapadd into a fresh folder.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=$(grep -o 'ADServerMain" value="127.0.0.1:[0-9]*' "$here/../../ShtatInfo/Web.config" | cut -d: -f2)
run=${TMPDIR:-/tmp}/shtatinfo-ldap
bash "$here/stop.sh"
rm -rf "$run" && mkdir -p "$run/db"
cat > "$run/slapd.conf" <<CONF
include /etc/ldap/schema/core.schema
include /etc/ldap/schema/cosine.schema
include /etc/ldap/schema/inetorgperson.schema
include $here/ad.schema
pidfile $run/slapd.pid
modulepath /usr/lib/ldap
moduleload back_mdb
database mdb
suffix "dc=example,dc=local"
directory $run/db
access to * by * read
CONF
slapadd -q -f "$run/slapd.conf" -l "$here/directory.ldif"
slapd -f "$run/slapd.conf" -h "ldap://127.0.0.1:$port/"
for i in $(seq 50); do ldapsearch -x -H "ldap://127.0.0.1:$port" -b "dc=example,dc=local" -s base >/dev/null 2>&1 && exit 0; sleep 0.2; done
echo "slapd did not start" >&2; exit 1
