#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono; ends with "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The run's temporary folders (and the report database that the program keeps there) are its own,
# whatever an earlier run or another program left in the machine's temporary folder.
export TMPDIR="$(mktemp -d)"
# Mono's file dialogs complete a typed name from the names that earlier runs chose (kept in
# ~/.mono/mwf_config), which can turn a test's answer into a folder that is gone: they start blank.
rm -f "$HOME/.mono/mwf_config"
dotnet build Renritia.sln -nologo -v q
out=tests/bin/Debug/net48
# The runner runs from the output folder, so that the program's folder (Application.StartupPath)
# is the one that holds the shipped data files.
cp "$HOME"/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.{console.exe,console.exe.config,runner.*.dll} "$out"/
runner="$out/xunit.console.exe"
rm -f "$out/results.xml"
# A run that hangs is ended after 30 minutes.
rc=0
xvfb-run -a timeout -k 10 1800 mono "$runner" "$out/Renritia.Tests.dll" -xml "$out/results.xml" || rc=$?
python3 - "$out/results.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find("assembly")
print("%s passed, %s failed" % (int(a.get("passed") or 0), int(a.get("failed") or 0) + int(a.get("errors") or 0)))
PY
exit $rc
