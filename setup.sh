#!/usr/bin/env bash
# Setup: installs what the program and its tests need, starts MariaDB, creates the database user
# and the configured database, and loads lib/ErpEntityLibrary/Schema.sql into it. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
DB=ErpDevir; DBUSER=erp; DBPASS=erp
need=()
for p in mono-complete libgdiplus mariadb-server mariadb-client xvfb xauth; do
    dpkg -s "$p" >/dev/null 2>&1 || need+=("$p")
done
if [ ${#need[@]} -gt 0 ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE USER IF NOT EXISTS '$DBUSER'@'localhost' IDENTIFIED BY '$DBPASS';
CREATE USER IF NOT EXISTS '$DBUSER'@'127.0.0.1' IDENTIFIED BY '$DBPASS';
GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'localhost'; GRANT ALL PRIVILEGES ON *.* TO '$DBUSER'@'127.0.0.1';
CREATE DATABASE IF NOT EXISTS $DB CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci;"
if [ -f lib/ErpEntityLibrary/Schema.sql ]; then
    mariadb $DB < lib/ErpEntityLibrary/Schema.sql
fi
