#!/usr/bin/env bash
# Builds OBROTIX and runs its tests against MariaDB and the stand-ins, which it starts and stops
# again. Ends with the line "N passed, N failed". Extra arguments go to `dotnet test`.
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build OBROTIX.slnx -v q -nologo || exit 1
scripts/services.sh start || { scripts/services.sh stop; exit 1; }
trap 'scripts/services.sh stop' EXIT
dotnet test OBROTIX.slnx --no-build -nologo "$@" 2>&1 | tee .run/test.log
rc=${PIPESTATUS[0]}
count() { grep -oP "$1:\s+\K\d+" .run/test.log | awk '{s+=$1} END {print s+0}'; }
echo "$(count Passed) passed, $(count Failed) failed"
exit "$rc"
