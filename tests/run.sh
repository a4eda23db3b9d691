#!/usr/bin/env bash
# Builds the pty shim, then builds and runs every test under Xvfb with the shim preloaded.
# A test that fails is run again, at most twice: a guard kept from when a Mono window race failed
# GUI tests now and then (README, Known limits under Mono). Prints "N passed, N failed" and
# exits non-zero if a test still fails.
set -u
cd "$(dirname "$0")/.."
gcc -shared -fPIC -O2 -o stubs/laser-sim/libptyshim.so stubs/laser-sim/ptyshim.c -ldl || exit 1
export LD_PRELOAD=$PWD/stubs/laser-sim/libptyshim.so
log=$(mktemp)
run() {
    xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/Tests.csproj --logger "console;verbosity=normal" "$@" > "$log" 2>&1
    local status=$?
    cat "$log"
    return $status
}
run
status=$?
passed=$(grep -cE '^ +Passed ' "$log")
for try in 1 2; do
    failed=$(grep -E '^ +Failed ' "$log" | sed -E 's/^ +Failed ([^ (]+).*/\1/' | sort -u)
    [ $status -ne 0 ] && [ -n "$failed" ] || break
    echo "Running the failed tests once more:" $failed
    filter=$(echo "$failed" | sed 's/^/FullyQualifiedName~/' | paste -sd'|')
    run --no-build --filter "$filter"
    status=$?
    passed=$((passed + $(grep -cE '^ +Passed ' "$log")))
done
echo "$passed passed, $(grep -cE '^ +Failed ' "$log") failed"
rm -f "$log"
exit $status
