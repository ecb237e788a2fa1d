#!/usr/bin/env bash
# Installs what is missing (Mono, Xvfb, PostgreSQL), creates the database from db/schema.sql,
# builds everything and runs the tests. Ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
SUDO=""; [ "$(id -u)" != "0" ] && SUDO="sudo"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v pg_ctlcluster >/dev/null; then
  $SUDO apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -qq mono-complete xvfb xauth postgresql >/dev/null || exit 1
fi
PGVER=$(ls /etc/postgresql | sort -n | tail -1)
$SUDO pg_ctlcluster "$PGVER" main start 2>/dev/null || true
for i in $(seq 1 30); do pg_isready -h localhost -q && break; sleep 1; done
DB=${SECURITY_DB:-security}
$SUDO -u postgres psql -q -c "ALTER USER postgres PASSWORD 'postgres'" >/dev/null 2>&1 || \
  su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\"" >/dev/null
export PGPASSWORD=postgres
psql -h localhost -U postgres -q -c "DROP DATABASE IF EXISTS $DB" -c "CREATE DATABASE $DB" || exit 1
psql -h localhost -U postgres -d "$DB" -q -v ON_ERROR_STOP=1 -f db/schema.sql >/dev/null || exit 1
export SECURITY_CONNECTION="Host=localhost;Port=5432;Database=$DB;Username=postgres;Password=postgres"
dotnet build tests/Security.Tests/Security.Tests.csproj -c Release -nologo -v q || exit 1
export MONO_IOMAP=all
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
LOG=$(mktemp)
xvfb-run -a mono "$RUNNER" tests/Security.Tests/bin/Release/net48/Security.Tests.dll -parallel none 2>&1 | tee "$LOG"
RC=${PIPESTATUS[0]}
SUMMARY=$(grep -E 'Total: [0-9]+' "$LOG" | tail -1)
TOTAL=$(echo "$SUMMARY" | sed -E 's/.*Total: ([0-9]+).*/\1/')
FAILED=$(echo "$SUMMARY" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
ERRORS=$(echo "$SUMMARY" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
SKIPPED=$(echo "$SUMMARY" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
[ -z "$SUMMARY" ] && { TOTAL=0; FAILED=1; ERRORS=0; SKIPPED=0; RC=1; }
echo "$((TOTAL - FAILED - SKIPPED)) passed, $((FAILED + ERRORS)) failed"
exit $RC
