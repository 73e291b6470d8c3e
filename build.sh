#!/usr/bin/env bash
# Builds every part; "bash build.sh test" also runs the tests under Mono (Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Weltador.slnx -v:q -nologo -clp:NoSummary
if [ "${1:-}" = "test" ]; then
  dotnet build tests/Tests.csproj -v:q -nologo -clp:NoSummary
  runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
  set +e
  xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -parallel none | tee /tmp/weltador-tests.log
  rc=${PIPESTATUS[0]}
  set -e
  line=$(grep -E "^=== TEST EXECUTION SUMMARY|Total: [0-9]+" /tmp/weltador-tests.log | tail -1)
  total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  echo "$((total - failed - errors)) passed, $((failed + errors)) failed"
  exit $rc
fi
