#!/usr/bin/env bash
# Builds the solution; "./build.sh test" also runs the tests under Mono (needs Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build GH1x00Configurator.sln -nologo -v q
if [ "${1:-}" = "test" ]; then
    xvfb-run -a dotnet test tests/GH1x00Configurator.Tests --no-build -nologo
fi
