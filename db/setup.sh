#!/usr/bin/env bash
# Prepares the local MariaDB that the shipped settings (src/dbsettings.json) point at:
# installs mariadb-server from Debian's packages when it is missing, starts it, creates
# the user of the shipped connection string and loads schema.sql. Run it as root; it can
# run again on a machine where all that is done.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start
fi

mariadb <<'SQL'
CREATE USER IF NOT EXISTS 'dbsql'@'localhost' IDENTIFIED BY 'dbsql';
CREATE USER IF NOT EXISTS 'dbsql'@'127.0.0.1' IDENTIFIED BY 'dbsql';
GRANT ALL PRIVILEGES ON backend_us.* TO 'dbsql'@'localhost', 'dbsql'@'127.0.0.1';
GRANT ALL PRIVILEGES ON backend_ht.* TO 'dbsql'@'localhost', 'dbsql'@'127.0.0.1';
SQL
mariadb < "$here/schema.sql"
