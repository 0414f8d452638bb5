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
# Every endpoint but the login asks for a token, so the first account is made here: with LMS_ADMIN_PASSWORD set,
# user "admin" with every access, its password encrypted as EncryptDecrypt.Helper does, with the Encryption
# settings that the program reads (Encryption__Key and Encryption__IV, else LogManagementApis/appsettings.json).
if [ -n "${LMS_ADMIN_PASSWORD:-}" ]; then
    setting() { python3 -c 'import base64, json, os, sys; print(base64.b64decode(os.environ.get("Encryption__" + sys.argv[2]) or json.load(open(sys.argv[1]))["Encryption"][sys.argv[2]]).hex())' ../../LogManagementApis/appsettings.json "$1"; }
    password=$(printf %s "$LMS_ADMIN_PASSWORD" | openssl enc -aes-256-cbc -K "$(setting Key)" -iv "$(setting IV)" | base64 -w0)
    mariadb lms -e "CALL saveEmployee(-1, NULL, 'Admin', '', 3, NULL, NULL, NULL, 1);
        CALL saveUsers(-1, 'admin', '$password', LAST_INSERT_ID(), 1, 1, 1, 1, 1, 1, 1, 1, NULL);"
fi
echo "database lms is ready on 127.0.0.1:3306"
