#!/usr/bin/env bash
# Build and test: builds the solution, then runs the xunit tests under Mono inside xvfb-run,
# against the MariaDB that setup.sh prepared. Exits non-zero on a build error or a failed test.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Quantum_Erp_Devir.sln -nologo -v q
runner=$(ls ~/.nuget/packages/xunit.runner.console/*/tools/net48/xunit.console.exe | tail -n 1)
rm -f /tmp/xunit-results.xml
set +e
MONO_IOMAP=all xvfb-run -a -s '-screen 0 1280x1024x24' mono "$runner" \
    tests/bin/Debug/net48/Quantum_Erp_Devir.Tests.dll -noshadow -parallel none -xml /tmp/xunit-results.xml
rc=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('/tmp/xunit-results.xml').getroot().find('assembly')
print('tests: %s passed, %s failed, %s skipped' % (a.get('passed'), int(a.get('failed')) + int(a.get('errors', '0')), a.get('skipped')))
PY
exit $rc
