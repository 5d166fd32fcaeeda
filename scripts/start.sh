#!/usr/bin/env bash
# Starts OBROTIX: builds it, starts MariaDB and the stand-ins (scripts/services.sh), then serves
# the web folder 010_RallatoOBROTIXWeb in the foreground at
# http://127.0.0.1:${OBROTIX_WEB_PORT:-8080}/Login.aspx until Ctrl-C, and stops the services again.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build OBROTIX.slnx -nologo -v q
scripts/services.sh start
trap 'scripts/services.sh stop' EXIT
mono 010_RallatoOBROTIXWeb/bin/RallatoOBROTIXWeb.exe 127.0.0.1 "${OBROTIX_WEB_PORT:-8080}"
