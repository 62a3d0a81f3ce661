#!/usr/bin/env bash
# Builds every project of All.sln into out/; with "test", also runs every test project under Mono.
#   ./build.sh          build
#   ./build.sh test     build, then run all tests and print "N passed, N failed"
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build All.sln -nologo -v q -clp:ErrorsOnly -m:1
[ "${1:-}" = "test" ] || exit 0

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f out/tests/*.results.xml
# The tests' HKLM is a fresh folder of this run, not the machine's /etc/mono/registry.
export MONO_REGISTRY_PATH="$PWD/out/tests/registry"
rm -rf "$MONO_REGISTRY_PATH"
# One Mono process a test assembly: Mono cannot run several WinForms test assemblies in one process.
# A run that leaves no results (the display did not open, Mono crashed or hung past 10 minutes) is
# run once more.
for project in tests/*/*.Tests.csproj; do
  name=$(basename "$project" .csproj)
  for attempt in 1 2; do
    xvfb-run -a timeout -k 10 600 mono "$runner" "out/tests/$name.dll" -nologo -noshadow -parallel none -xml "out/tests/$name.results.xml" || true
    [ -s "out/tests/$name.results.xml" ] && break
    echo "$name: no results, run again"
  done
done
python3 - <<'PY'
import glob, sys, xml.etree.ElementTree as ET
projects = glob.glob('tests/*/*.Tests.csproj')
asm = [a for f in glob.glob('out/tests/*.results.xml') for a in ET.parse(f).getroot().findall('assembly')]
passed = sum(int(a.get('passed', 0)) for a in asm)
# An assembly whose run crashed has no results: count it as one failure.
failed = sum(int(a.get('failed', 0)) + int(a.get('errors', 0)) for a in asm) + len(projects) - len(asm)
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
