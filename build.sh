#!/usr/bin/env bash
# Builds the solution; "./build.sh test" also runs the tests under Mono (needs Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GH1x00Configurator.sln -nologo -v q
if [ "${1:-}" = "test" ]; then
    # the tracker and modem stand-ins run on pseudo-terminals: the shim lets Mono's SerialPort open them
    xvfb-run -a dotnet test tests/GH1x00Configurator.Tests --no-build -nologo -e MONO_IOMAP=all -e LD_PRELOAD="$PWD/stubs/ptyshim/bin/libptyshim.so"
fi
