#!/usr/bin/env bash
# Builds everything, starts the application and its stand-ins (start.sh), runs the tests, then stops them.
set -e
cd "$(dirname "$0")"
bash start.sh
trap 'bash stop.sh' EXIT
dotnet test tests/ShtatInfo.Tests/ShtatInfo.Tests.csproj -nologo
