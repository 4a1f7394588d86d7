#!/usr/bin/env bash
# Builds every project and runs all the tests; fails when a build or a test fails.
# The WinForms tests run under Mono inside Xvfb, with a temporary HOME (MyDocuments follows it).
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The tests expect no printer (Mono's print dialogs then say so): they don't see one set up on this machine.
export CUPS_SERVER=/nonexistent
dotnet build keeper.csproj -v q -nologo || exit 1
dotnet build Updater/Updater.csproj -v q -nologo || exit 1
packages=$(dotnet nuget locals global-packages --list | sed 's/^[^:]*: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0; status=0
for project in tests/*/*.Tests.csproj; do
    name=$(basename "$project" .csproj)
    grep -q '<TargetFramework>net48' "$project" || continue
    dotnet build "$project" -v q -nologo || exit 1
    log=$(mktemp)
    HOME=$(mktemp -d) xvfb-run -a -s "-screen 0 1920x1200x24" mono "$runner" "$(dirname "$project")/bin/Debug/net48/$name.dll" 2>&1 | tee "$log"
    [ "${PIPESTATUS[0]}" -eq 0 ] || status=1
    total=$(sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' "$log" | tail -1)
    [ -n "$total" ] || { status=1; continue; }
    set -- $total
    passed=$((passed + $1 - $2 - $3)); failed=$((failed + $2 + $3))
done
# The MAUI app (Keeper/) on plain net10.0; Release, so that its XAML is checked.
log=$(mktemp)
dotnet test tests/Keeper.Tests -c Release -nologo 2>&1 | tee "$log"
[ "${PIPESTATUS[0]}" -eq 0 ] || status=1
total=$(sed -n 's/.*Failed: *\([0-9]*\), *Passed: *\([0-9]*\).*/\1 \2/p' "$log" | tail -1)
if [ -n "$total" ]; then set -- $total; failed=$((failed + $1)); passed=$((passed + $2)); else status=1; fi
echo "$passed passed, $failed failed"
exit $status
