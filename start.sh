#!/usr/bin/env bash
# Starts NorriVo: builds if needed, starts the data host (stubs/SqlServer) when present, then
# fastcgi-mono-server4 (the ASP.NET host, FastCGI on 127.0.0.1:9000) and nginx (http://127.0.0.1:8080/).
# The host also serves the central platform's stand-in (stubs/wsMelleTia) at /wsMelleTia.
# Both run in the foreground; Ctrl-C stops both.
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SITE="$ROOT/002_SolnotraNorriVo/src"
# Stand-in for the central platform's web service (wsMelleTia.asmx), its own ASP.NET application.
WSMELLETIA="$ROOT/stubs/wsMelleTia/site"
RUN="$ROOT/.run"
FCGI_PORT="${NORRIVO_FCGI_PORT:-9000}"
HTTP_PORT="${NORRIVO_HTTP_PORT:-8080}"

export MONO_IOMAP=all

# 1. Build when the site assembly is missing or older than any source.
# (NORRIVO_SKIP_BUILD=1 skips this step.)
if [ "${NORRIVO_SKIP_BUILD:-0}" != "1" ] && { [ ! -f "$SITE/bin/Solnotra.NorriVo.dll" ] || [ ! -f "$WSMELLETIA/bin/wsMelleTia.dll" ] || \
   [ -n "$(find "$ROOT/001_NorriVoCore" "$ROOT/002_SolnotraNorriVo" -name '*.cs' -newer "$SITE/bin/Solnotra.NorriVo.dll" -print -quit)" ]; }; then
    echo "start.sh: building NorriVo.sln"
    (cd "$ROOT" && dotnet build NorriVo.sln -nologo -v q)
fi

PIDS=()
DB_PID=""
cleanup() {
    trap - INT TERM EXIT
    for pid in "${PIDS[@]}" $DB_PID; do
        kill "$pid" 2>/dev/null || true
    done
    wait 2>/dev/null || true
}
trap cleanup INT TERM EXIT

# 2. Data host (SQL Server stand-in), written by the stubs helper.
if [ -x "$ROOT/scripts/db-start.sh" ] || [ -f "$ROOT/scripts/db-start.sh" ]; then
    echo "start.sh: starting the data host (scripts/db-start.sh)"
    bash "$ROOT/scripts/db-start.sh" &
    DB_PID=$!
fi

# jQuery for the pages' scripts (Debian's libjs-jquery), served by nginx at /javascript/jquery/.
[ -f /usr/share/javascript/jquery/jquery.min.js ] || apt-get install -y -qq libjs-jquery

# 3. The ASP.NET host.
mkdir -p "$RUN/nginx/logs" "$RUN/nginx/tmp" /tmp/norrivo /tmp/norrivo/collect
# Outside services' stand-ins (stubs/ServiciosExternos): payment gateways, SMS and person service on 127.0.0.1:8090,
# and the mail catcher on 127.0.0.1:25 (each message kept in /tmp/norrivo/correo/new).
node "$ROOT/stubs/ServiciosExternos/servicios.js" &
PIDS+=($!)
aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox /tmp/norrivo/correo &
PIDS+=($!)
echo "start.sh: fastcgi-mono-server4 on 127.0.0.1:$FCGI_PORT serving $SITE (and /wsMelleTia: $WSMELLETIA)"
fastcgi-mono-server4 /applications="/:$SITE,/wsMelleTia:$WSMELLETIA" /socket="tcp:127.0.0.1:$FCGI_PORT" \
    /loglevels=Standard /printlog=true &
PIDS+=($!)

# 4. nginx in front.
sed -e "s|@SITE_ROOT@|$SITE|g" -e "s|127.0.0.1:9000|127.0.0.1:$FCGI_PORT|" \
    -e "s|listen 127.0.0.1:8080|listen 127.0.0.1:$HTTP_PORT|" \
    "$ROOT/scripts/nginx.conf" > "$RUN/nginx/nginx.conf"
echo "start.sh: nginx on http://127.0.0.1:$HTTP_PORT/"
nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" -g 'daemon off;' &
PIDS+=($!)

echo "start.sh: NorriVo is at http://127.0.0.1:$HTTP_PORT/ (Ctrl-C stops it)"
# Stop everything as soon as one of the hosts ends.
wait -n "${PIDS[@]}" || true
