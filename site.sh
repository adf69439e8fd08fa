#!/usr/bin/env bash
# 员工工资管理: build, start, stop and test the site on this machine.
#   ./site.sh start   build, start the SQL Server stand-in, fastcgi-mono-server4 and nginx; print the home page
#   ./site.sh stop    stop all three
#   ./site.sh test    start on a fresh database, run the tests in tests/, stop (also when a test fails)
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
run="$root/.run"
web_port=8080
fcgi_port=9000
db_port=$(sed -n 's/.*Data Source=127\.0\.0\.1,\([0-9]*\).*/\1/p' src/Web.config)

install() {
  local missing=""
  command -v mono >/dev/null || missing="$missing mono-complete"
  command -v fastcgi-mono-server4 >/dev/null || missing="$missing mono-fastcgi-server4"
  command -v nginx >/dev/null || [ -x /usr/sbin/nginx ] || missing="$missing nginx-light"
  if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
  fi
}

wait_port() {
  for _ in $(seq 1 120); do
    (exec 3<>/dev/tcp/127.0.0.1/"$1") 2>/dev/null && return 0
    sleep 0.5
  done
  echo "nothing answers on port $1" >&2; return 1
}

start() {
  install
  dotnet build Site.csproj -nologo -v q
  dotnet build stubs/sqlserver -nologo -v q -o "$run/stub"
  mkdir -p "$run/tmp"
  [ "${1:-}" = fresh ] && rm -f "$run/obmerex.db"
  nohup dotnet "$run/stub/SqlServerStub.dll" "$run/obmerex.db" "$db_port" db/schema.sql >"$run/stub.log" 2>&1 &
  echo $! >"$run/stub.pid"
  wait_port "$db_port"
  nohup fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:$fcgi_port >"$run/fastcgi.log" 2>&1 &
  echo $! >"$run/fastcgi.pid"
  wait_port $fcgi_port
  cat >"$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/tmp/body;
  fastcgi_temp_path $run/tmp/fastcgi;
  proxy_temp_path $run/tmp/proxy;
  server {
    listen 127.0.0.1:$web_port;
    root $root/src;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_index Default.aspx;
      fastcgi_pass 127.0.0.1:$fcgi_port;
    }
  }
}
CONF
  /usr/sbin/nginx -c "$run/nginx.conf"
  wait_port $web_port
  echo "home page: http://127.0.0.1:$web_port/Default.aspx"
}

stop() {
  [ -f "$run/nginx.pid" ] && /usr/sbin/nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
  for p in fastcgi stub; do
    [ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null || true
    rm -f "$run/$p.pid"
  done
  pkill -f "fastcgi-mono-server4.exe /applications=/:$root/src" 2>/dev/null || true
  return 0
}

case "${1:-}" in
  start) stop; start ;;
  stop) stop ;;
  test)
    stop
    trap stop EXIT
    start fresh
    status=0
    SITE_URL="http://127.0.0.1:$web_port" SITE_DB="$run/obmerex.db" dotnet test tests -nologo 2>&1 | tee "$run/test.log" || status=$?
    sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\).*/tests: \2 passed, \1 failed/p' "$run/test.log" | tail -1
    exit $status
    ;;
  *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
