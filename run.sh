#!/usr/bin/env bash
# Starts the site: ./run.sh [site folder] [port]
# Builds Site.dll when needed, makes App_Data/hyxx.db from App_Data/schema.sql when it is missing,
# and runs the mail server (aiosmtpd on port+2), fastcgi-mono-server4 (port+1) and nginx (port)
# until Ctrl-C or a signal. Mail lands in run-PORT/maildir beside the site folder.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
site=$(cd "${1:-$here/web}" && pwd)
port=${2:-8080}
fcgi=$((port + 1))
smtp=$((port + 2))
run=$(dirname "$site")/run-$port

if [ ! -f "$here/web/bin/Site.dll" ] || [ -n "$(find "$here/src" "$here/stubs" -newer "$here/web/bin/Site.dll" -name '*.cs*' | head -1)" ]; then
    dotnet build "$here/src/Site.csproj" -nologo -v q
fi
if [ "$site" != "$here/web" ]; then
    mkdir -p "$site/bin" && cp "$here/web/bin/Site.dll" "$site/bin/"
fi
[ -f "$site/App_Data/hyxx.db" ] || sqlite3 "$site/App_Data/hyxx.db" < "$site/App_Data/schema.sql"
sed -i "s/port=\"[0-9]*\"/port=\"$smtp\"/" "$site/web.config"

mkdir -p "$run/tmp"
sed -e "s|SITE|$site|; s|FCGI_PORT|$fcgi|; s|PORT|$port|" "$here/nginx.conf" > "$run/nginx.conf"

pids=()
stop() { kill "${pids[@]}" 2>/dev/null || true; wait; }
trap stop EXIT
trap 'exit 0' INT TERM
aiosmtpd -n -l "127.0.0.1:$smtp" -c aiosmtpd.handlers.Mailbox "$run/maildir" & pids+=($!)
fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 & pids+=($!)
nginx -p "$run" -c "$run/nginx.conf" & pids+=($!)
echo "Site: http://127.0.0.1:$port/book.aspx  (mail lands in $run/maildir)"
wait
