#!/usr/bin/env bash
# Builds Carmen and runs its xunit tests under Mono and Xvfb; prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build Carmen.sln -c Release -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
args=()
if [ "$(uname -m)" != "x86_64" ]; then
  echo "Database tests left out: no served SQLite build loads on $(uname -m)."
  args+=(-notrait Category=Database)
fi
result="$(mktemp -d)/results.xml"
set +e
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/Carmen.Tests/bin/Release/net48/Carmen.Tests.dll -noshadow -xml "$result" "${args[@]}"
rc=$?
set -e
if [ ! -s "$result" ]; then echo "0 passed, 1 failed"; exit 1; fi
python3 - "$result" <<'PY'
import sys, xml.etree.ElementTree as ET
total = failed = skipped = errors = 0
for a in ET.parse(sys.argv[1]).getroot().iter('assembly'):
    total += int(a.get('total', 0)); failed += int(a.get('failed', 0)); skipped += int(a.get('skipped', 0)); errors += int(a.get('errors', 0))
print(f"{total - failed - skipped} passed, {failed + errors} failed")
PY
exit $rc
