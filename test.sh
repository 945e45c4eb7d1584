#!/bin/bash
# Builds every project of the solution and runs all tests: xunit's console runner under Mono, in a virtual X display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Lottery.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
MONO_IOMAP=all xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Debug/Tests.dll
