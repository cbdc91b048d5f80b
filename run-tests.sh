#!/bin/bash
# Builds the solution and runs the xunit tests under Mono and Xvfb; prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export LANG=C.UTF-8 MONO_IOMAP=all
dotnet build ZalvoNix.sln -c Release -nologo -v q -clp:NoSummary
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rc=0
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/ZalvoNix.Tests/bin/Release/net48/ZalvoNix.Tests.dll \
  -xml tests/test-results.xml -noshadow -parallel none || rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse('tests/test-results.xml').getroot().find('assembly')
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors') or 0)} failed, {a.get('skipped')} skipped")
PY
exit $rc
