#!/usr/bin/env bash
# Builds ShtatInfo, starts the directory stand-in, makes the database and serves the application
# with Debian's mono-fastcgi-server4 behind nginx on 127.0.0.1.
set -e
cd "$(dirname "$0")"
web=$PWD/ShtatInfo
run=${TMPDIR:-/tmp}/shtatinfo-web
port=${PORT:-8080}
bash stop.sh
dotnet build ShtatInfo.slnx -nologo -v q
bash stubs/ldap/start.sh
mkdir -p "$web/App_Data" "$run" && rm -f "$web/App_Data/staff.db"
sqlite3 "$web/App_Data/staff.db" < stubs/db/staff.sql
nohup fastcgi-mono-server4 /applications=/:"$web" /socket=tcp:127.0.0.1:9000 > "$run/mono.log" 2>&1 &
echo $! > "$run/mono.pid"
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $run;
    fastcgi_temp_path $run;
    server {
        listen 127.0.0.1:$port;
        root $web;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi.conf;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
nginx -c "$run/nginx.conf"
for i in $(seq 120); do
    [ "$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/Default.aspx")" = 401 ] && break; sleep 1
done
echo "ShtatInfo runs: open http://127.0.0.1:$port/ and sign in as ivanov, petrov or smirnov (any password)."
