#!/usr/bin/env bash
# Builds SDXGrid and runs every test: the xunit tests under Mono, then the browser tests against the example site.
set -eu
cd "$(dirname "$0")"
dotnet build src/SDXGrid.csproj -nologo -v q
dotnet test tests -nologo
cd tests && npm ci --no-audit --no-fund && node --test --test-concurrency=1
