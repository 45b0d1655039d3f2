#!/usr/bin/env bash
# Starts the program (build it first: ./build.sh) under Mono. Seeds in Mono's registry what Windows
# provides (DESIGN.md): the common documents folder, and the time zone list (display name and
# standard bias from the system's time zones). Documents go to $GH1X00_DOCUMENTS (default ~/Documents).
set -euo pipefail
cd "$(dirname "$0")"
DOCS="${GH1X00_DOCUMENTS:-$HOME/Documents}"
mkdir -p "$DOCS"
export DOCS
csharp -e '
using (var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
    k.SetValue("Common Documents", System.Environment.GetEnvironmentVariable("DOCS"));
foreach (var z in System.TimeZoneInfo.GetSystemTimeZones())
    using (var k = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones\" + z.Id.Replace("/", " - ")))
    {
        var o = z.BaseUtcOffset;
        k.SetValue("Display", string.Format("(UTC{0}{1:00}:{2:00}) {3}", o < System.TimeSpan.Zero ? "-" : "+", System.Math.Abs(o.Hours), System.Math.Abs(o.Minutes), z.Id));
        var tzi = new byte[44];
        System.BitConverter.GetBytes(-(int)o.TotalMinutes).CopyTo(tzi, 0);
        k.SetValue("TZI", tzi, Microsoft.Win32.RegistryValueKind.Binary);
    }
'
export MONO_IOMAP=all
exec mono GH1x00Configurator/bin/Debug/net48/GH1x00Configurator.exe "$@"
