#!/bin/bash
# The README's test command: builds every project, then starts a fresh test database, the SQL Server
# stand-in, the mail server, the site as start.sh serves it and a copy of the site without
# Global.asax (tests begin behind the licence check), runs all xunit tests under Mono and stops it all.
# Arguments go to xunit.console (e.g. -class Job.Tests.LicenceTests); --serve starts the same sites
# and waits instead of running the tests. TEST_PORT_OFFSET moves every port (to run two at once).
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
TESTS="$ROOT/tests/Job.Tests"
OFF="${TEST_PORT_OFFSET:-0}"
export RUN_DIR="$ROOT/.run/test"
export SITE_PORT=$((8180+OFF)) FCGI_PORT=$((9180+OFF)) OPEN_PORT=$((8181+OFF)) OPEN_FCGI_PORT=$((9181+OFF))
export DB_PORT=$((13406+OFF)) SMTP_PORT=$((2525+OFF))
export SQL_PORT=$(($(grep -oP 'Data Source=127\.0\.0\.1,\K[0-9]+' "$TESTS/App.config")+OFF))
source "$ROOT/scripts/services.sh"
build_all
sed -i "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$SQL_PORT/" "$TESTS/bin/Job.Tests.dll.config"
stop_all; rm -rf "$RUN_DIR"; mkdir -p "$RUN_DIR"
trap stop_all EXIT
start_db
start_sqlserver
start_smtp
OPEN="$RUN_DIR/open"
mkdir -p "$OPEN"; cp -r "$SITE_SRC"/. "$OPEN"; rm "$OPEN/Global.asax"; cp "$TESTS"/Probe/* "$OPEN"
sed -i -e "s/127\.0\.0\.1,[0-9]*/127.0.0.1,$SQL_PORT/" -e "s/port=\"[0-9]*\"/port=\"$SMTP_PORT\"/" "$OPEN/Web.config"
start_site site "$SITE_SRC" "$SITE_PORT" "$FCGI_PORT"
start_site open "$OPEN" "$OPEN_PORT" "$OPEN_FCGI_PORT"
start_nginx
export JOB_SITE_URL="http://127.0.0.1:$SITE_PORT" JOB_OPEN_URL="http://127.0.0.1:$OPEN_PORT" JOB_SMTP_LOG="$RUN_DIR/smtp.log"
if [ "$1" = "--serve" ]; then
  echo "Site as started: $JOB_SITE_URL  behind the licence check: $JOB_OPEN_URL  mail: $JOB_SMTP_LOG"
  wait; exit
fi
XUNIT="$(find ~/.nuget/packages/xunit.runner.console -path '*net472*' -name xunit.console.exe | head -1)"
mono "$XUNIT" "$TESTS/bin/Job.Tests.dll" -parallel none "$@"
