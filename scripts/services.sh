#!/usr/bin/env bash
# Starts or stops what OBROTIX runs on: MariaDB with a data folder of its own (.run/mariadb),
# the schema of 009_RallatoOBROTIXDatabase, the first login, the SQL Server replacement
# (stubs/SqlServer) in front of it, and the carriers' replacement (stubs/Carriers).
#   scripts/services.sh start | stop
# Settings (environment): OBROTIX_DB_PORT (MariaDB, 3307), OBROTIX_TDS_PORT (SQL Server
# replacement, 1433), OBROTIX_ADMIN / OBROTIX_ADMIN_PASSWORD (the first login).
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
run="$root/.run"
DB_PORT=${OBROTIX_DB_PORT:-3307}
TDS_PORT=${OBROTIX_TDS_PORT:-1433}
ADMIN=${OBROTIX_ADMIN:-obrotix}
ADMIN_PASSWORD=${OBROTIX_ADMIN_PASSWORD:-Obrotix#2026}
sock="$run/mariadb.sock"
sql() { mariadb --protocol=socket -S "$sock" -uroot "$@"; }

start_db() {
  mkdir -p "$run"
  if [ ! -d "$run/mariadb/mysql" ]; then
    mariadb-install-db --no-defaults --user=root --datadir="$run/mariadb" --auth-root-authentication-method=socket >"$run/mariadb-install.log" 2>&1
    fresh=1
  fi
  mariadbd --no-defaults --user=root --datadir="$run/mariadb" --socket="$sock" --port="$DB_PORT" \
    --bind-address=127.0.0.1 --lower-case-table-names=1 --pid-file="$run/mariadb.pid" \
    --log-error="$run/mariadb.err" --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --sql-mode=PIPES_AS_CONCAT,NO_ENGINE_SUBSTITUTION >/dev/null 2>&1 &
  for _ in $(seq 60); do sql -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
  if [ "${fresh:-0}" = 1 ]; then
    sql -e "CREATE DATABASE OBROTIX"
    for f in "$root"/009_RallatoOBROTIXDatabase/*.sql; do sql OBROTIX <"$f"; done
    sql -e "DROP USER IF EXISTS ''@'localhost', ''@'$(hostname)';
            CREATE USER '$ADMIN'@'%' IDENTIFIED BY '$ADMIN_PASSWORD';
            GRANT ALL PRIVILEGES ON OBROTIX.* TO '$ADMIN'@'%' WITH GRANT OPTION;
            GRANT CREATE USER, RELOAD ON *.* TO '$ADMIN'@'%' WITH GRANT OPTION;
            GRANT SELECT, INSERT, UPDATE, DELETE ON mysql.* TO '$ADMIN'@'%';"
  fi
}

# A stand-in of stubs/ ($1), built once and run in the background until its port ($2) answers;
# log and pid in .run/$1.log and .run/$1.pid. The Carriers one (UPS / FedEx gateways) reads
# OBROTIX_CARRIERS_PORT (8081); the SqlServer one listens on TDS_PORT in front of MariaDB.
start_stub() {
  dotnet build "$root/stubs/$1" -c Release -nologo -v q >"$run/$1.log"
  dotnet "$root/stubs/$1/bin/Release/net10.0/$1.dll" >>"$run/$1.log" 2>&1 &
  echo $! >"$run/$1.pid"
  for _ in $(seq 40); do (: </dev/tcp/127.0.0.1/"$2") 2>/dev/null && break; sleep 0.25; done
}

stop_pid() { [ -f "$1" ] && kill "$(cat "$1")" 2>/dev/null; rm -f "$1"; }

case "${1:-}" in
  start)
    start_db
    start_stub Carriers "${OBROTIX_CARRIERS_PORT:-8081}"
    OBROTIX_TDS_PORT=$TDS_PORT OBROTIX_DB_PORT=$DB_PORT start_stub SqlServer "$TDS_PORT"
    ;;
  stop)
    stop_pid "$run/SqlServer.pid" || true
    stop_pid "$run/Carriers.pid" || true
    sql -e 'shutdown' 2>/dev/null || stop_pid "$run/mariadb.pid" || true
    ;;
  *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
