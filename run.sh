#!/usr/bin/env bash
# Starts the site at http://127.0.0.1:8080/: the SQL Server stand-in, fastcgi-mono-server4 and nginx.
# Stops all three when it ends. DB names the SQLite file (made from the schema when it is missing).
set -u
cd "$(dirname "$0")"
DB=${DB:-src/App_Data/PowerInfoBank.db}
dotnet build -c Release -v q --nologo stubs/SqlServerStandIn >&2 || exit 1
trap 'kill $(jobs -p) 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
dotnet stubs/SqlServerStandIn/bin/Release/net10.0/SqlServerStandIn.dll 14330 src/App_Data/PowerInfoBank.sql "$DB" &
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 /printlog=false &
nginx -p "$PWD/" -c nginx.conf &
wait
