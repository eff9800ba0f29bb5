#!/bin/bash
# Builds the screen, creates the database from src/schema.sql when it is missing, then serves the
# site on 127.0.0.1:$PORT (default 8080): nginx, and behind it fastcgi-mono-server4 on
# 127.0.0.1:$FCGI_PORT (default PORT+1). Stops both on exit.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
PORT="${PORT:-8080}"
FCGI_PORT="${FCGI_PORT:-$((PORT + 1))}"
RUN="$ROOT/.run"
mkdir -p "$RUN" "$ROOT/web/App_Data"
dotnet build "$ROOT/src/UID02814B.csproj" -o "$ROOT/web/bin" -nologo -v q
[ -f "$ROOT/web/App_Data/ixlelin.db" ] || sqlite3 "$ROOT/web/App_Data/ixlelin.db" < "$ROOT/src/schema.sql"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/body;
  fastcgi_temp_path $RUN/fastcgi;
  proxy_temp_path $RUN/proxy;
  uwsgi_temp_path $RUN/uwsgi;
  scgi_temp_path $RUN/scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/web;
    location = / { return 302 /UID02814B.ashx\$is_args\$args; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/fastcgi.log" 2>&1 &
FCGI=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $NGINX $FCGI 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
echo "UID02814B at http://127.0.0.1:$PORT/UID02814B.ashx"
wait -n $FCGI $NGINX
