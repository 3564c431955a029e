#!/usr/bin/env bash
# Starts a private PostgreSQL 15 cluster for the Alromex server and its tests, and makes sure the
# database `alromex` exists with the schema of Alromex.Framework.Dao.Dapper/sql/schema.sql.
#
#   scripts/db-start.sh            start the cluster (if down), create + load the database if missing
#   scripts/db-start.sh --reset    same, but drop and recreate the database first
#   scripts/db-start.sh --stop     stop the cluster
#
# Idempotent: running it again on a running cluster with an existing database only prints the
# connection string; a database loaded from another version of schema.sql is made again.
# The cluster lives under /var/tmp/alromex-pg (data, unix socket, log), listens on 127.0.0.1:55432 only, trusts loopback connections and runs as the `postgres` OS user.
# Environment overrides: ALROMEX_PG_ROOT, ALROMEX_PG_PORT, ALROMEX_PG_DB, ALROMEX_PG_BIN.
set -euo pipefail

PG_BIN="${ALROMEX_PG_BIN:-/usr/lib/postgresql/15/bin}"
PG_ROOT="${ALROMEX_PG_ROOT:-/var/tmp/alromex-pg}"
PG_PORT="${ALROMEX_PG_PORT:-55432}"
PG_DB="${ALROMEX_PG_DB:-alromex}"
PG_HOST=127.0.0.1
PG_OS_USER=postgres
PG_DATA="$PG_ROOT/data"
PG_SOCK="$PG_ROOT/run"
PG_LOG="$PG_ROOT/postgresql.log"

SCRIPT_DIR="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
SCHEMA="$SCRIPT_DIR/../Alromex.Framework.Dao.Dapper/sql/schema.sql"

die() { echo "db-start: $*" >&2; exit 1; }

RESET=0
STOP=0
for arg in "$@"; do
    case "$arg" in
        --reset) RESET=1 ;;
        --stop) STOP=1 ;;
        -h|--help) sed -n '2,12p' "${BASH_SOURCE[0]}" | sed 's/^# \{0,1\}//'; exit 0 ;;
        *) die "unknown argument: $arg" ;;
    esac
done

[ -x "$PG_BIN/initdb" ] && [ -x "$PG_BIN/pg_ctl" ] \
    || die "PostgreSQL 15 binaries not found in $PG_BIN (apt-get install postgresql-15)"
[ -x "$PG_BIN/psql" ] || [ -x /usr/bin/psql ] || die "psql not found"
PSQL_BIN="$PG_BIN/psql"; [ -x "$PSQL_BIN" ] || PSQL_BIN=/usr/bin/psql
id -u "$PG_OS_USER" >/dev/null 2>&1 || die "OS user '$PG_OS_USER' does not exist"

# Run a command as the postgres OS user (directly if we already are that user).
as_pg() {
    if [ "$(id -un)" = "$PG_OS_USER" ]; then
        "$@"
    elif [ "$(id -u)" = 0 ]; then
        if command -v runuser >/dev/null 2>&1; then
            runuser -u "$PG_OS_USER" -- "$@"
        else
            su "$PG_OS_USER" -s /bin/bash -c "$(printf '%q ' "$@")"
        fi
    else
        die "run as root or as $PG_OS_USER"
    fi
}

# cd somewhere the postgres user can read, so its commands do not complain about the cwd.
cd /

pg_ctl_() { as_pg "$PG_BIN/pg_ctl" -D "$PG_DATA" "$@"; }

if [ "$STOP" = 1 ]; then
    if [ -f "$PG_DATA/PG_VERSION" ] && pg_ctl_ status >/dev/null 2>&1; then
        pg_ctl_ stop -m fast -w >/dev/null
        echo "db-start: stopped"
    else
        echo "db-start: not running"
    fi
    exit 0
fi

[ -f "$SCHEMA" ] || die "schema file not found: $SCHEMA"

# 1. Directories.
if [ "$(id -u)" = 0 ]; then
    mkdir -p "$PG_ROOT" "$PG_SOCK"
    chown "$PG_OS_USER": "$PG_ROOT" "$PG_SOCK"
    chmod 700 "$PG_ROOT"
else
    as_pg mkdir -p "$PG_ROOT" "$PG_SOCK"
fi

# 2. Cluster.
if [ ! -f "$PG_DATA/PG_VERSION" ]; then
    if [ -e "$PG_DATA" ] && [ -n "$(ls -A "$PG_DATA" 2>/dev/null)" ]; then
        die "$PG_DATA exists but is not a PostgreSQL data directory"
    fi
    as_pg "$PG_BIN/initdb" -D "$PG_DATA" -U postgres --auth-local=trust --auth-host=trust \
        -E UTF8 --locale=C.UTF-8 >"$PG_ROOT/initdb.log" 2>&1 \
        || as_pg "$PG_BIN/initdb" -D "$PG_DATA" -U postgres --auth-local=trust --auth-host=trust \
            -E UTF8 --locale=C >"$PG_ROOT/initdb.log" 2>&1 \
        || { cat "$PG_ROOT/initdb.log" >&2; die "initdb failed"; }
fi
[ "$(cat "$PG_DATA/PG_VERSION")" = 15 ] || die "$PG_DATA holds a PostgreSQL $(cat "$PG_DATA/PG_VERSION") cluster, not 15"

# Server settings go on the pg_ctl command line (they win over the config files, and
# postgresql.auto.conf stays free for ALTER SYSTEM).
PG_OPTS="-c listen_addresses=$PG_HOST -c port=$PG_PORT -c unix_socket_directories=$PG_SOCK"
as_pg tee "$PG_DATA/pg_hba.conf" >/dev/null <<EOF
# Written by scripts/db-start.sh: trust for the unix socket and loopback only.
# TYPE  DATABASE  USER  ADDRESS        METHOD
local   all       all                  trust
host    all       all   127.0.0.1/32   trust
host    all       all   ::1/128        trust
EOF

if ! pg_ctl_ status >/dev/null 2>&1; then
    pg_ctl_ start -w -t 60 -l "$PG_LOG" -o "$PG_OPTS" >/dev/null \
        || { tail -n 30 "$PG_LOG" >&2 || true; die "could not start PostgreSQL (log: $PG_LOG)"; }
else
    pg_ctl_ reload >/dev/null || true
fi

psql_() { as_pg "$PSQL_BIN" -X -q -v ON_ERROR_STOP=1 -h "$PG_SOCK" -p "$PG_PORT" -U postgres "$@"; }

for _ in $(seq 1 30); do
    psql_ -d postgres -tAc 'SELECT 1' >/dev/null 2>&1 && break
    sleep 1
done
psql_ -d postgres -tAc 'SELECT 1' >/dev/null || die "server does not answer on $PG_SOCK port $PG_PORT"

# 3. Database.
# A database loaded from another version of the schema file is made again.
SCHEMA_MARK="schema $(md5sum <"$SCHEMA" | cut -d' ' -f1)"
exists="$(psql_ -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = '$PG_DB'")"
loaded="$(psql_ -d postgres -tAc "SELECT shobj_description(oid, 'pg_database') FROM pg_database WHERE datname = '$PG_DB'")"
[ "$exists" = 1 ] && [ "$loaded" != "$SCHEMA_MARK" ] && RESET=1
if [ "$RESET" = 1 ] && [ "$exists" = 1 ]; then
    psql_ -d postgres -c "DROP DATABASE \"$PG_DB\" WITH (FORCE)" >/dev/null
    exists=""
fi
if [ "$exists" != 1 ]; then
    psql_ -d postgres -c "CREATE DATABASE \"$PG_DB\" TEMPLATE template0 ENCODING 'UTF8'" >/dev/null
    psql_ -d postgres -c "ALTER DATABASE \"$PG_DB\" SET search_path = dba, public" >/dev/null
    # The schema file is read by psql running as postgres: feed it on stdin so its path need not
    # be readable by that user.
    if ! psql_ -d "$PG_DB" -f - <"$SCHEMA" >"$PG_ROOT/schema-load.log" 2>&1; then
        cat "$PG_ROOT/schema-load.log" >&2
        psql_ -d postgres -c "DROP DATABASE IF EXISTS \"$PG_DB\" WITH (FORCE)" >/dev/null 2>&1 || true
        die "loading $SCHEMA failed"
    fi
    psql_ -d postgres -c "COMMENT ON DATABASE \"$PG_DB\" IS '$SCHEMA_MARK'" >/dev/null
fi

# Per-year tables for the current year (a database created last year lacks them).
psql_ -d "$PG_DB" -tA -c "SET client_min_messages = warning" \
    -c "SELECT dba.alromex_create_year_tables(extract(year FROM now())::integer)" >/dev/null \
    || die "could not create this year's tables in $PG_DB"

echo "Host=$PG_HOST;Port=$PG_PORT;Database=$PG_DB;Username=postgres"
