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
passed=$(grep -o 'passed="[0-9]*"' "$result" 2>/dev/null | head -1 | grep -o '[0-9]*')
failed=$(grep -o 'failed="[0-9]*"' "$result" 2>/dev/null | head -1 | grep -o '[0-9]*')
[ -n "$failed" ] || failed=1
echo "${passed:-0} passed, ${failed} failed"
[ "$code" -eq 0 ] && [ "$failed" -eq 0 ]
