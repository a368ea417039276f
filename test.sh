#!/usr/bin/env bash
# Builds the whole solution and runs the tests with xunit's console runner under Mono.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build RenbeFenLite.sln -nologo -v q -clp:ErrorsOnly
# The app keeps its files under HOME (Environment.SpecialFolder.Personal), so the tests get a fresh device data folder.
rm -rf .device/test && mkdir -p .device/test
HOME="$PWD/.device/test" MONO_IOMAP=all timeout 1200 mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/RenbeFenLite.Tests/bin/Debug/net48/RenbeFenLite.Tests.dll -noappdomain -parallel none
