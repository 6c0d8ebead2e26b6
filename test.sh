#!/bin/bash
# Installs what is missing (Mono, Xvfb), builds, and runs the tests under Xvfb.
set -e
cd "$(dirname "$0")"
command -v mono >/dev/null && command -v xvfb-run >/dev/null && command -v xauth >/dev/null ||
  { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel xvfb xauth >/dev/null; }
dotnet build tests/Tests.csproj -c Release
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Release/net48/Tests.dll
