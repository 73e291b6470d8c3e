#!/usr/bin/env bash
# Builds every part; "bash build.sh test" also runs the tests under Mono (Xvfb for the forms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Weltador.slnx -v:q -nologo -clp:NoSummary
if [ "${1:-}" = "test" ]; then
  dotnet build tests/Tests.csproj -v:q -nologo -clp:NoSummary
  runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
  passed=0; failed=0
  # one run per part's namespace: a part's static state (open forms, settings) stays its own, and a run
  # that hangs or crashes is bounded and counted as a failure
  for ns in $(grep -hoE "^namespace Weltador\.Tests[.A-Za-z0-9]*" tests/*.cs | awk '{print $2}' | sort -u); do
    log=$(mktemp)
    # a run whose tests all finished with no failure, and that then crashed in Mono unloading the runner's app domain
    # (its timer thread aborted in a sort, or a SIGSEGV), gives no result line: it runs once more
    for try in 1 2; do
      timeout -k 10 900 xvfb-run -a mono "$runner" tests/bin/Debug/Tests.dll -parallel none -namespace "$ns" > "$log" 2>&1 || true
      line=$(grep -aE "Total: [0-9]+" "$log" | tail -1 || true)
      if [ -n "$line" ] || ! grep -aq "Finished:" "$log" || grep -aq "\[FAIL\]" "$log"; then break; fi
      echo "$ns: crashed after its tests finished, run again"; tail -3 "$log"
    done
    if [ -z "$line" ]; then echo "$ns: no result (crashed or timed out)"; tail -15 "$log"; rm -f "$log"; failed=$((failed + 1)); continue; fi
    t=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
    f=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
    e=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
    echo "$ns:$line"
    # a failure shows its test, message and the first lines of its stack
    grep -aA8 "\[FAIL\]" "$log" || true
    rm -f "$log"
    passed=$((passed + t - f - e)); failed=$((failed + f + e))
  done
  echo "$passed passed, $failed failed"
  [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
fi
