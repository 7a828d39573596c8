#!/usr/bin/env bash
# Start: starts MariaDB when it is not running and runs the program on the current display.
set -euo pipefail
cd "$(dirname "$0")"
if ! mariadb-admin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 60); do mariadb-admin ping >/dev/null 2>&1 && break; sleep 1; done
fi
[ -f src/bin/Debug/net48/Quantum_Erp_Devir.exe ] || dotnet build src/Quantum_Erp_Devir.csproj -nologo -v q
cd src/bin/Debug/net48
MONO_IOMAP=all exec mono Quantum_Erp_Devir.exe
