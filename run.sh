#!/usr/bin/env bash
# Starts the site: builds it, starts the SQL Server stand-in (stubs/SqlServer) on the port in web.config's
# cnnString with the schema and seed of db/lanlerel.sql, Mono's fastcgi-mono-server4 on the web root
# and nginx in front of it (nginx.conf), and prints the address.
# Settings: LANLEREL_PORT (web port, default 8080), LANLEREL_FCGI_PORT (default 9081), LANLEREL_DATA (work folder,
# default .data: the SQLite file lanlerel.db and nginx's files).
set -e
cd "$(dirname "$0")"
export PATH="$PATH:/usr/sbin"
PORT="${LANLEREL_PORT:-8080}"
FCGI_PORT="${LANLEREL_FCGI_PORT:-9081}"
DATA="$(mkdir -p "${LANLEREL_DATA:-.data}" && cd "${LANLEREL_DATA:-.data}" && pwd)"
WEBROOT="$PWD/lanlerel"
DB_PORT=$(grep -o 'Data Source=127.0.0.1,[0-9]*' "$WEBROOT/web.config" | head -1 | cut -d, -f2)
dotnet build lanlerel.csproj -nologo -v q
dotnet build stubs/SqlServer/SqlServer.csproj -nologo -v q -o stubs/SqlServer/bin/out
trap 'kill $(jobs -p) 2>/dev/null' EXIT
dotnet stubs/SqlServer/bin/out/SqlServer.dll "$DB_PORT" "$DATA/lanlerel.db" db/lanlerel.sql &
fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
sed -e "s|@ROOT@|$WEBROOT|; s|@PORT@|$PORT|; s|@FCGI_PORT@|$FCGI_PORT|; s|@DIR@|$DATA|g" nginx.conf > "$DATA/nginx.conf"
nginx -c "$DATA/nginx.conf" -p "$DATA" &
sleep 2
echo "lanlerel: http://127.0.0.1:$PORT/index.aspx (admin: http://127.0.0.1:$PORT/admin/login.aspx)"
wait
