#!/usr/bin/env bash
# Installs MariaDB where it is missing, starts it where it is not running, and loads a fresh `lms` database.
set -euo pipefail
cd "$(dirname "$0")"

if ! command -v mariadbd >/dev/null || [ ! -f /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ]; then
    apt-get update -qq
    # fonts-dejavu-core: the fonts the operation report's PDF is rendered with.
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server fonts-dejavu-core >/dev/null
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mariadbd-safe --bind-address=127.0.0.1 >/dev/null 2>&1 &)
    for _ in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi

mariadb <<'SQL'
DROP DATABASE IF EXISTS lms;
CREATE DATABASE lms;
CREATE USER IF NOT EXISTS 'lms'@'127.0.0.1' IDENTIFIED BY 'lms';
CREATE USER IF NOT EXISTS 'lms'@'localhost' IDENTIFIED BY 'lms';
GRANT ALL ON lms.* TO 'lms'@'127.0.0.1', 'lms'@'localhost';
SQL

for file in schema employee vehicle users insurance finance logsheet report; do
    mariadb lms < "$file.sql"
done
echo "database lms is ready on 127.0.0.1:3306"
