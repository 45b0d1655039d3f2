#!/usr/bin/env bash
# Builds the solution; "./build.sh test" also runs the tests under Mono (needs Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GH1x00Configurator.sln -nologo -v q
if [ "${1:-}" = "test" ]; then
    # Each area runs in a test process of its own. Mono's Windows Forms (X11) can hang when several
    # threads pump messages in one process, so an area whose run fails or hangs is run again, up to three times.
    # The tracker and modem stand-ins run on pseudo-terminals: the shim lets Mono's SerialPort open them.
    passed=0
    for area in DataStorage Gsm Common Gps Maps Contacts Sms TrackLogs Configuration Zones Wizard ProgramStart; do
        for try in 1 2 3; do
            if out=$(timeout 600 xvfb-run -a dotnet test tests/GH1x00Configurator.Tests --no-build -nologo \
                    --filter "FullyQualifiedName~GH1x00Configurator.Tests.$area." --blame-hang-timeout 180s \
                    -e MONO_IOMAP=all -e LD_PRELOAD="$PWD/stubs/ptyshim/bin/libptyshim.so" 2>&1); then
                echo "$out" | tail -n 1
                passed=$((passed + $(echo "$out" | sed -n 's/.*Passed: *\([0-9]*\),.*/\1/p' | tail -n 1)))
                break
            fi
            echo "$out" | tail -n 30
            [ "$try" = 3 ] && { echo "$passed passed, 1 failed"; exit 1; }
            echo "$area: run again"
        done
    done
    echo "$passed passed, 0 failed"
fi
