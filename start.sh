#!/usr/bin/env bash
set -e
cd "$(dirname "$0")"
dotnet build Site.csproj -v q -nologo
service mariadb start >/dev/null
if ! mariadb -e 'USE casedb' 2>/dev/null; then
  mariadb -e "CREATE DATABASE casedb; CREATE USER IF NOT EXISTS casesite@localhost IDENTIFIED BY 'casesite';
    GRANT ALL ON casedb.* TO casesite@localhost"
  mariadb casedb < schema.sql
fi
mkdir -p src/App_Data/Uploads
pgrep -f 'fastcgi-mono-server4.*tcp:127.0.0.1:9001' >/dev/null ||
  DIRECTORY_ACCOUNTS=$PWD/stubs/accounts.txt setsid fastcgi-mono-server4 --applications=/:"$PWD/src" \
    --socket=tcp:127.0.0.1:9001 > /tmp/case-site.log 2>&1 < /dev/null &
cat > /tmp/case-nginx.conf <<CONF
pid /tmp/case-nginx.pid;
events {}
http {
  server {
    listen 127.0.0.1:8080;
    root $PWD/src;
    index Default.aspx;
    location / {
      fastcgi_pass 127.0.0.1:9001;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF
nginx -c /tmp/case-nginx.conf -s reload 2>/dev/null || nginx -c /tmp/case-nginx.conf
for i in $(seq 120); do
  curl -sf -o /dev/null http://127.0.0.1:8080/LoginPage.aspx && exit 0
  sleep 1
done
echo "no answer: see /tmp/case-site.log" >&2; exit 1
