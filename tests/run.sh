#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs every test under Mono on a virtual display.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/BasketballHelper.Tests -nologo -v q
cd tests/BasketballHelper.Tests/bin/Debug/net48
export MONO_IOMAP=all
xvfb-run -a mono xunit.console.exe BasketballHelper.Tests.dll -noappdomain -noshadow "$@"
