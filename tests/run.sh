#!/usr/bin/env bash
# Runs all NUnit tests under Mono, inside Xvfb (tests drive the portal's forms). Build first: dotnet build eFatura.slnx
# The console runs in-process from the tests' folder, so Application.StartupPath is that folder, as beside the program.
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
out=tests/bin/Debug
cp -r "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')nunit.consolerunner/3.16.3/tools/." "$out/"
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$out/nunit3-console.exe" "$out/eFatura.Tests.dll" --inprocess --noresult --labels=Off "$@"
