#!/usr/bin/env bash
# Builds the wizard, the sign-in stand-in and the tests, then runs the tests under Mono in a
# virtual X display. The tests start the sign-in stand-in themselves.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/SignInService/SignInService.csproj -nologo -v q
dotnet build tests/DraveFen.WifiWizard.Tests/DraveFen.WifiWizard.Tests.csproj -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe)
xvfb-run -a mono "$runner" tests/DraveFen.WifiWizard.Tests/bin/Debug/net48/DraveFen.WifiWizard.Tests.dll -parallel none
