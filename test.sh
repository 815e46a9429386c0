#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/SecureRadar.Tests.csproj
out=tests/bin/Debug/net48
cp src/bin/Debug/net48/libbeep.so "$out/"
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"

run_tests()
{
    # Xvfb writes its display number once it is ready for clients.
    rm -f "$out/display"
    Xvfb -displayfd 3 -screen 0 1400x900x24 -nolisten tcp 3>"$out/display" &
    local xvfb=$!
    for _ in $(seq 100); do [ -s "$out/display" ] && break; sleep 0.1; done
    sleep 0.5
    DISPLAY=":$(cat "$out/display")" timeout 1800 mono "$runner" "$out/SecureRadar.Tests.dll" -parallel none -noshadow "$@" | tee "$out/test.log"
    status=${PIPESTATUS[0]}
    kill "$xvfb"
    wait "$xvfb" || true
}

set +e
run_tests "$@"
# Now and then Mono can't open the new display; the run is made once more then.
if grep -q "Could not open display" "$out/test.log"; then
    run_tests "$@"
fi
set -e
# The runner's summary as one plain closing line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$out/test.log" | tail -1 |
    { read -r total errors failed skipped && echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"; }
exit "$status"
