#!/bin/bash
# Builds the site if needed and starts everything it needs: MariaDB, the SQL Server stand-in,
# the mail server, fastcgi-mono-server4 and nginx. Ctrl-C stops them all.
set -e
source "$(dirname "$0")/scripts/services.sh"
[ -f "$SITE_SRC/bin/Job.dll" ] && [ -f "$ROOT/stubs/SqlServer/bin/SqlServer.dll" ] || build_all
trap stop_all EXIT INT TERM
start_db
start_sqlserver
start_smtp
start_site site "$SITE_SRC" "$SITE_PORT" "$FCGI_PORT"
start_nginx
echo "The site is at http://127.0.0.1:$SITE_PORT/ (mail received: $RUN_DIR/smtp.log). Ctrl-C stops it."
wait
