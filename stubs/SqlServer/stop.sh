#!/usr/bin/env bash
# Stand-in for SQL Server: stops the TDS server and its PostgreSQL cluster.
data=${MELRIREL_PG_DATA:-/tmp/melrirel-pg}
[ -f "$data/sqlserver.pid" ] && kill "$(cat "$data/sqlserver.pid")" 2>/dev/null; rm -f "$data/sqlserver.pid"
if [ "$(id -u)" = 0 ]; then runuser -u postgres -- /usr/lib/postgresql/15/bin/pg_ctl -D "$data" -m fast stop >/dev/null; else /usr/lib/postgresql/15/bin/pg_ctl -D "$data" -m fast stop >/dev/null; fi
