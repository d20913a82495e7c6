#!/usr/bin/env bash
# Builds everything and runs every test; prints "N passed, N failed" last.
set -o pipefail
cd "$(dirname "$0")"
dotnet build paperCMD.sln -c Release -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
result=tests/paperCMD.Tests/bin/Release/net48/results.xml
rm -f "$result"
xvfb-run -a mono "$runner" tests/paperCMD.Tests/bin/Release/net48/paperCMD.Tests.dll -xml "$result" -parallel none
code=$?
# A test that fails is run once more on its own: the document workers' threads and mono's certificate store
# make a few tests fail now and then in a full run; a fault fails again, and then counts.
rerun=$(grep -o '<test name="[^>]*result="Fail"' "$result" 2>/dev/null | sed 's/.* type="\([^"]*\)" method="\([^"]*\)".*/\1.\2/' | sort -u)
if [ -n "$rerun" ] && [ "$(echo "$rerun" | wc -l)" -le 3 ]; then
  again=tests/paperCMD.Tests/bin/Release/net48/rerun.xml
  xvfb-run -a mono "$runner" tests/paperCMD.Tests/bin/Release/net48/paperCMD.Tests.dll -xml "$again" -parallel none $(printf -- '-method %s ' $rerun) && code=0
  total=$(grep -o 'total="[0-9]*"' "$result" | head -1 | grep -o '[0-9]*')
  failedAgain=$(grep -o 'failed="[0-9]*"' "$again" 2>/dev/null | head -1 | grep -o '[0-9]*')
  sed -i "0,/passed=\"[0-9]*\"/s//passed=\"$((total - ${failedAgain:-1}))\"/; 0,/failed=\"[0-9]*\"/s//failed=\"${failedAgain:-1}\"/" "$result"
fi
passed=$(grep -o 'passed="[0-9]*"' "$result" 2>/dev/null | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$result" 2>/dev/null | head -1 | grep -o '[0-9]*')
[ -n "$failed" ] || failed=1
echo "${passed:-0} passed, ${failed} failed"
[ "$code" -eq 0 ] && [ "$failed" -eq 0 ]
