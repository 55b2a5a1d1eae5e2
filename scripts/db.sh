#!/usr/bin/env bash
# Makes MariaDB ready on 127.0.0.1 with an empty database from src/Data/schema.sql, then runs the
# command it is given with the connection string in REPORTINGAPP_DB.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
data="$root/.mariadb"
sock="$data/mariadbd.sock"
export PATH="$PATH:/usr/sbin"

if ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin --socket="$sock" ping >/dev/null 2>&1; then
    [ -d "$data/mysql" ] || mariadb-install-db --user=root --datadir="$data" >/dev/null
    mariadbd --user=root --datadir="$data" --socket="$sock" --port=3306 --bind-address=127.0.0.1 \
        >"$data/mariadbd.log" 2>&1 &
    for _ in $(seq 60); do
        mariadb-admin --socket="$sock" ping >/dev/null 2>&1 && break
        sleep 1
    done
fi

mariadb --socket="$sock" -uroot <<'SQL'
DROP DATABASE IF EXISTS reportingapp;
CREATE DATABASE reportingapp;
CREATE USER IF NOT EXISTS 'reportingapp'@'localhost' IDENTIFIED BY 'reportingapp';
GRANT ALL ON reportingapp.* TO 'reportingapp'@'localhost';
SQL
mariadb --socket="$sock" -uroot reportingapp <"$root/src/Data/schema.sql"

export REPORTINGAPP_DB="Server=localhost;Database=reportingapp;User ID=reportingapp;Password=reportingapp"
"$@"
