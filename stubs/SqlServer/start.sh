#!/usr/bin/env bash
# Stand-in for SQL Server: starts a private PostgreSQL 15 cluster and the TDS server (sqlserver.py) on 127.0.0.1.
# Settings: MELRIREL_SQLSERVER_PORT (14330), MELRIREL_PG_PORT (54329), MELRIREL_PG_DATA (/tmp/melrirel-pg).
# The server's log is $MELRIREL_PG_DATA/sqlserver.log; stop.sh stops both.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data=${MELRIREL_PG_DATA:-/tmp/melrirel-pg}
port=${MELRIREL_PG_PORT:-54329}
bin=/usr/lib/postgresql/15/bin
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"; [ "$(id -u)" = 0 ] && chown postgres "$data"
  as_pg "$bin/initdb" -D "$data" -A trust -U postgres >/dev/null
  fresh=1
fi
as_pg "$bin/pg_ctl" -D "$data" -o "-p $port -k /tmp -c listen_addresses='' -c max_connections=300" -l "$data/postgres.log" -w start >/dev/null
[ -n "${fresh:-}" ] && psql -h /tmp -p "$port" -U postgres -d template1 -q -v ON_ERROR_STOP=1 -f "$here/template.sql"
export MELRIREL_PG="host=/tmp port=$port user=postgres"
nohup /usr/bin/python3 "$here/sqlserver.py" > "$data/sqlserver.log" 2>&1 &
echo $! > "$data/sqlserver.pid"
for _ in $(seq 50); do grep -q listening "$data/sqlserver.log" && exit 0; sleep 0.2; done
cat "$data/sqlserver.log"; exit 1
