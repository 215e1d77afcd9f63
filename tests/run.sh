#!/usr/bin/env bash
# Runs all NUnit tests under Mono (inside Xvfb: some tests open forms). Build first: dotnet build eFatura.slnx
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')nunit.consolerunner/3.16.3/tools/nunit3-console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/eFatura.Tests.dll --noresult --labels=Off "$@"
