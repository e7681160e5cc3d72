#!/usr/bin/env bash
# ./run.sh test | site | examples   (see README.md)
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
run=$root/.run
mkdir -p "$run"
started=()

stop() {
    for pid in "${started[@]}"; do kill "$pid" 2>/dev/null || true; done
    if [ -n "${mariadb_started:-}" ]; then mysqladmin -u root shutdown 2>/dev/null || true; fi
}
trap stop EXIT

database() {
    if ! mysqladmin -u root ping >/dev/null 2>&1; then
        mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
        [ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql >/dev/null
        mariadbd-safe --bind-address=127.0.0.1 >/dev/null 2>&1 &
        mariadb_started=1
        for _ in $(seq 60); do mysqladmin -u root ping >/dev/null 2>&1 && break; sleep 1; done
    fi
    mysql -u root <<'SQL'
CREATE DATABASE IF NOT EXISTS agenda CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'agenda'@'localhost' IDENTIFIED BY 'agenda';
CREATE USER IF NOT EXISTS 'agenda'@'127.0.0.1' IDENTIFIED BY 'agenda';
GRANT ALL ON agenda.* TO 'agenda'@'localhost';
GRANT ALL ON agenda.* TO 'agenda'@'127.0.0.1';
SQL
    mysql -u root agenda < DAL/schema.sql
}

site() {
    dotnet build src/Site.csproj -v q -nologo
    cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
daemon off;
events {}
http {
    access_log off;
    client_body_temp_path $run; fastcgi_temp_path $run; proxy_temp_path $run; uwsgi_temp_path $run; scgi_temp_path $run;
    server {
        listen 127.0.0.1:8080;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1 &
    started+=($!)
    nginx -c "$run/nginx.conf" &
    started+=($!)
    for _ in $(seq 120); do curl -s -o /dev/null http://127.0.0.1:8080/Default.aspx && break; sleep 1; done
}

case "${1:-}" in
    test)
        database; site
        AGENDA_URL=http://127.0.0.1:8080/ dotnet test tests/Tests.csproj ;;
    examples)
        dotnet run --project src/Pages/Site.Pages.csproj --urls http://127.0.0.1:5000 ;;
    site)
        database; site
        echo "Agenda at http://127.0.0.1:8080/Default.aspx (Ctrl+C stops it)"
        wait ;;
    *) echo "usage: $0 test|site|examples"; exit 2 ;;
esac
