#!/usr/bin/env bash
# Stands in for SQL Server: brings up the stand-in's own PostgreSQL 15 cluster (in data/, git-ignored) and the
# TDS server on 127.0.0.1:PORT (default 14330), building it first if needed. Does nothing when both already run.
# Each database the server creates (on first login, or DB here, default erp) is loaded first with 016_DB/sql/*.sql.
# Usage: stubs/SqlServer/start.sh [PORT] [DB]
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
port="${1:-${SQLSERVER_PORT:-14330}}"
data="$here/data"; pg="$data/pg"; sock="$data/run"; pgport="${SQLSERVER_PGPORT:-54330}"
bin=/usr/lib/postgresql/15/bin
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
answers() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
mkdir -p "$data" "$sock"
exec 9>"$data/start.lock"; flock 9
if [ "$(id -u)" = 0 ]; then
  chown postgres "$data" "$sock"
  # the cluster must be reachable by the postgres user; a checkout it cannot enter keeps it under /var/tmp
  if ! runuser -u postgres -- test -w "$data"; then
    pg=/var/tmp/erp-sqlserver/pg; sock=/var/tmp/erp-sqlserver/run; mkdir -p "$sock"; chown -R postgres /var/tmp/erp-sqlserver
  fi
fi
if [ ! -f "$pg/PG_VERSION" ]; then
  as_pg "$bin/initdb" -D "$pg" -U postgres --auth=trust -E UTF8 --locale=C.UTF-8 >"$data/initdb.log"
fi
if ! as_pg "$bin/pg_ctl" -D "$pg" status >/dev/null 2>&1; then
  as_pg "$bin/pg_ctl" -D "$pg" -w -l "$pg.log" \
    -o "-k $sock -p $pgport -c listen_addresses='' -c max_connections=300 -c fsync=off" start >/dev/null 9>&-
fi
answers && exit 0
dll="$here/bin/SqlServer.dll"
if [ ! -f "$dll" ] || [ -n "$(find "$here" -name '*.cs' -newer "$dll" -not -path '*/obj/*' -not -path '*/data/*' | head -1)" ]; then
  dotnet build "$here/SqlServer.csproj" -nologo -v q -nodeReuse:false >"$data/build.log" 9>&- || { cat "$data/build.log"; exit 1; }
fi
nohup dotnet "$dll" --port "$port" --init-sql "${here%/stubs/SqlServer}/016_DB/sql" --create "${2:-erp}" --pg "Host=$sock;Port=$pgport;Username=postgres" >>"$data/server.log" 2>&1 9>&- &
for _ in $(seq 1 120); do answers && exit 0; sleep 0.5; done
echo "SqlServer stand-in did not answer on port $port; see $data/server.log" >&2; exit 1
