#!/usr/bin/env bash
# Builds the whole solution, then runs every test assembly under tests/ with the xunit console
# runner on Mono (under Xvfb, since some tests open windows). Ends with the line "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build FragmentAnalyzer.sln -nologo -v q || exit 1
runner_dir="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
export MONO_IOMAP=all
passed=0; failed=0; status=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  xml=$(mktemp)
  # A fresh copy of the runner for each assembly: code under test that writes "<exe>.ini" beside
  # the running program (CIniFile's default file) then starts from none.
  runner=$(mktemp -d)
  cp -r "$runner_dir"/. "$runner"
  xvfb-run -a mono "$runner/xunit.console.exe" "$dll" -noshadow -xml "$xml" || status=1
  read -r t f < <(python3 - "$xml" <<'PY'
import sys, xml.etree.ElementTree as E
try:
    a = E.parse(sys.argv[1]).getroot().findall('assembly')
    print(sum(int(x.get('total', 0)) for x in a), sum(int(x.get('failed', 0)) + int(x.get('errors', 0)) for x in a))
except Exception:
    print(0, 1)
PY
)
  passed=$((passed + t - f)); failed=$((failed + f)); rm -rf "$xml" "$runner"
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$status" -eq 0 ]
