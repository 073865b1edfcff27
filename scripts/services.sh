# Shared by start.sh and test.sh: the settings (ports, folders) and the services the site needs.
# Every setting can be overridden in the environment.
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
: "${RUN_DIR:=$ROOT/.run}"
: "${SITE_PORT:=8080}"       # nginx, the site
: "${FCGI_PORT:=9000}"       # fastcgi-mono-server4
SITE_SRC="$ROOT/004_Job/src"
# The stand-in's and the mail server's ports are the ones 004_Job/src/Web.config names.
: "${SQL_PORT:=$(grep -oP 'Data Source=127\.0\.0\.1,\K[0-9]+' "$SITE_SRC/Web.config")}"
: "${SMTP_PORT:=$(grep -oP '<network host="127\.0\.0\.1" port="\K[0-9]+' "$SITE_SRC/Web.config")}"
: "${DB_PORT:=13306}"        # MariaDB
DB_SOCK="$RUN_DIR/mysqld.sock"
export MONO_IOMAP=all
mkdir -p "$RUN_DIR"

wait_port() { # port seconds
  for _ in $(seq 1 "$2"); do
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
    sleep 1
  done
  echo "port $1 did not open" >&2; return 1
}

build_all() {
  dotnet build "$ROOT/Job.slnx" -nologo -v q -clp:ErrorsOnly || return 1
}

start_db() {
  local data="$RUN_DIR/mariadb" fresh=""
  if [ ! -d "$data/mysql" ]; then
    mariadb-install-db --no-defaults --datadir="$data" --auth-root-authentication-method=normal \
      --skip-test-db > "$RUN_DIR/mariadb-install.log" 2>&1 || { cat "$RUN_DIR/mariadb-install.log"; return 1; }
    fresh=1
  fi
  mariadbd --no-defaults --datadir="$data" --socket="$DB_SOCK" --port="$DB_PORT" --bind-address=127.0.0.1 \
    --lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
    --skip-log-bin --pid-file="$RUN_DIR/mariadb.pid" --log-error="$RUN_DIR/mariadb.log" --user="$(id -un)" &
  for _ in $(seq 1 60); do mariadb-admin --no-defaults -S "$DB_SOCK" -uroot ping >/dev/null 2>&1 && break; sleep 1; done
  if [ -n "$fresh" ]; then
    mariadb --no-defaults -S "$DB_SOCK" -uroot -e "CREATE DATABASE job CHARACTER SET utf8mb4"
    for f in "$SITE_SRC"/App_Data/*.sql; do
      mariadb --no-defaults -S "$DB_SOCK" -uroot --default-character-set=utf8mb4 job < "$f" || { echo "loading $f failed" >&2; return 1; }
    done
  fi
}

start_sqlserver() {
  dotnet "$ROOT/stubs/SqlServer/bin/SqlServer.dll" --port "$SQL_PORT" \
    --mysql "Server=$DB_SOCK;Protocol=Unix;Database=job;User ID=root;" > "$RUN_DIR/sqlserver.log" 2>&1 &
  echo $! > "$RUN_DIR/sqlserver.pid"
  wait_port "$SQL_PORT" 30
}

start_smtp() {
  /usr/bin/python3 -u -m aiosmtpd -n -l "127.0.0.1:$SMTP_PORT" > "$RUN_DIR/smtp.log" 2>&1 &
  echo $! > "$RUN_DIR/smtp.pid"
  wait_port "$SMTP_PORT" 30
}

# start_site NAME ROOT PORT FCGIPORT: fastcgi-mono-server4 for the folder and an nginx server block in front.
start_site() {
  local name="$1" root="$2" port="$3" fcgi="$4"
  fastcgi-mono-server4 "/applications=/:$root" "/socket=tcp:127.0.0.1:$fcgi" \
    /loglevels=Standard "/logfile=$RUN_DIR/$name-fastcgi.log" > "$RUN_DIR/$name-fastcgi.out" 2>&1 &
  echo $! > "$RUN_DIR/$name-fastcgi.pid"
  mkdir -p "$RUN_DIR/nginx/servers" "$RUN_DIR/nginx/logs"
  sed -e "s#@PORT@#$port#g" -e "s#@ROOT@#$root#g" -e "s#@FCGI@#$fcgi#g" -e "s#@CONF@#$ROOT/conf#g" \
    "$ROOT/conf/site.conf" > "$RUN_DIR/nginx/servers/$name.conf"
  wait_port "$fcgi" 30
}

start_nginx() {
  sed -e "s#@RUN@#$RUN_DIR/nginx#g" -e "s#@USER@#$([ "$(id -u)" = 0 ] && echo 'user root;')#" \
    "$ROOT/conf/nginx.conf" > "$RUN_DIR/nginx/nginx.conf"
  nginx -p "$RUN_DIR/nginx" -c "$RUN_DIR/nginx/nginx.conf"
}

stop_all() {
  [ -f "$RUN_DIR/nginx/nginx.pid" ] && nginx -p "$RUN_DIR/nginx" -c "$RUN_DIR/nginx/nginx.conf" -s stop 2>/dev/null
  for p in "$RUN_DIR"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null; rm -f "$p"; done
  wait 2>/dev/null
}
