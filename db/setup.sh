#!/usr/bin/env bash
# Sets up the library's PostgreSQL as root; safe to run again: installs Debian's postgresql when
# missing, starts the cluster, creates the role and both databases when absent, and (re)creates
# the tables of db/schema.sql in each. Names and password match appsettings.json.
set -euo pipefail
cd "$(dirname "$0")"
ROLE=welrivex PASS=welrivex

if ! command -v pg_ctlcluster >/dev/null || [ -z "$(ls /etc/postgresql 2>/dev/null)" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
VER=$(ls /etc/postgresql | sort -V | tail -n 1)
pg_ctlcluster "$VER" main status >/dev/null || pg_ctlcluster "$VER" main start

pgsql() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -tAc "$1"; }
[ "$(pgsql "select 1 from pg_roles where rolname = '$ROLE'")" = 1 ] ||
    pgsql "create role $ROLE login password '$PASS'"
for DB in welrivex_dev welrivex_prod; do
    [ "$(pgsql "select 1 from pg_database where datname = '$DB'")" = 1 ] ||
        pgsql "create database $DB owner $ROLE"
    PGPASSWORD=$PASS PGOPTIONS="-c client_min_messages=warning" psql -q -h localhost -U "$ROLE" -d "$DB" -v ON_ERROR_STOP=1 -f schema.sql
done
