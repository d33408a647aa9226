#!/usr/bin/env bash
# Builds every part of Program.sln and runs all tests under mono (xunit.runner.console 2.9.3), under xvfb-run for the
# tests that open a window. Exit code: non-zero when the build or a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Program.sln -c Release -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -n 1)
xvfb-run -a mono "$runner" tests/Program.Tests/bin/Release/net48/Program.Tests.dll -noappdomain -parallel none "$@"
