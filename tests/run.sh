#!/bin/bash
# The one command that builds everything and runs all tests (needs the .NET SDK, Mono and Xvfb).
set -u
cd "$(dirname "$0")/.."
dotnet build JaldeDor.sln -v q -nologo || { echo "0 passed, 1 failed"; exit 1; }
out=tests/bin/Debug
rm -f "$out/results.xml" "$out/device.flash"
# The simulated device keeps its flash in this file; each run starts on an erased device.
export JALDEDOR_DEVICE_FLASH="$PWD/$out/device.flash"
MONO_IOMAP=all xvfb-run -a mono "$out/xunit.console.exe" "$out/JaldeDor.Tests.dll" -noshadow -parallel none -xml "$out/results.xml"
rc=$?
python3 - "$out/results.xml" "$rc" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    p, f = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
except Exception:
    p, f = 0, 1
if sys.argv[2] != "0" and f == 0:
    f = 1
print(f"{p} passed, {f} failed")
sys.exit(1 if f else 0)
PY
