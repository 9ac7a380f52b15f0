#!/usr/bin/env bash
# Starts the back end on http://127.0.0.1:$PORT/ (8080 unless set): builds it if needed, creates the
# database from App_Data/Schema.sql when it is missing, then runs the SMS stand-in, fastcgi-mono-server4
# and nginx in front of it, all on 127.0.0.1, until Ctrl-C. SITE may name a copy of src/Ret to serve.
set -euo pipefail
here=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
SITE=$(cd "${SITE:-$here/src/Ret}" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
[ -f "$SITE/bin/Ret.dll" ] || dotnet build "$here/Back.slnx"
mkdir -p "$SITE/UploadFiles"
[ -f "$SITE/App_Data/Ret.db" ] || sqlite3 "$SITE/App_Data/Ret.db" < "$SITE/App_Data/Schema.sql"
run=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$run"' EXIT INT TERM

sms_url=$(sed -n 's/.*key="SMSProviderUrl" value="\([^"]*\)".*/\1/p' "$SITE/Web.config")
sms_port=${sms_url#*//*:}
python3 "$here/stubs/sms_provider.py" "${sms_port%%/*}" "$SITE/App_Data/SentSMS.txt" &

LD_LIBRARY_PATH="$SITE/bin" fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT >"$run/fastcgi.log" 2>&1 &

cat > "$run/nginx.conf" <<CONF
daemon off;
user root;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF
nginx -c "$run/nginx.conf" &
echo "Back end: http://127.0.0.1:$PORT/ (sign in as admin / admin; Ctrl-C stops it)"
wait
