#!/usr/bin/env bash
# Builds the site and serves it: fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT.
# Stays in the foreground; stops both when it ends.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
export MONO_IOMAP=all PATH="$PATH:/usr/sbin"
cd "$ROOT"
[ "${SKIP_BUILD:-}" = 1 ] || dotnet build src/Portal/Portal.csproj -nologo -v q
DB=src/Portal/App_Data/portal.db
[ -f "$DB" ] || sqlite3 "$DB" < src/Portal/App_Data/schema.sql
RUN=$(mktemp -d /tmp/portal.XXXXXX)
chmod 755 "$RUN"
sed -e "s|@ROOT@|$ROOT|g; s|@RUN@|$RUN|g; s|@PORT@|$PORT|g; s|@FCGI_PORT@|$FCGI_PORT|g" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 --applications=/:"$ROOT/src/Portal" --socket=tcp:127.0.0.1:"$FCGI_PORT" &
MONO_PID=$!
trap 'kill $MONO_PID 2>/dev/null; nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
nginx -c "$RUN/nginx.conf" -g 'daemon off;' &
echo "Portal on http://127.0.0.1:$PORT/ (back office: /webAdmin/WebLogging.aspx)"
wait
