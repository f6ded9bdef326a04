#!/bin/bash
# Builds everything and runs all tests (the database must be set up: 002_TorneLio/db/setup.sh).
set -e
cd "$(dirname "$0")/.."
export LANG=pt_BR.UTF-8 MONO_IOMAP=all
dotnet build TorneLio.slnx -nologo -v q
pgrep -f servir_atualizacao.py >/dev/null || (python3 stubs/servir_atualizacao.py >/dev/null 2>&1 &)
# A run that hangs is stopped after 20 minutes and fails.
xvfb-run -a -s "-screen 0 1280x1024x24" timeout -k 10 1200 mono ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe \
  tests/bin/Debug/net48/TorneLio.Tests.dll -noappdomain -parallel none -verbose "$@"
