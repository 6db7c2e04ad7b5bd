#!/usr/bin/env bash
# Builds the launcher and runs it as a user would; needs a display (xvfb-run).
cd "$(dirname "$0")" && dotnet build -nologo -v q || exit 1
dir=$(pwd -P)/bin/Debug/net48 exe=NotumUniverseLauncher.exe pass=0 fail=0
ln -sfn WindowsPowerShell/v1.0/powershell.exe 'stubs/WindowsPowerShell\v1.0\powershell.exe'
export PATH=$PWD/stubs:$PATH
check() {
    if [ "$1" = "$2" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $3: got '$1', want '$2'"; fi
}

cp stubs/Open-NotumLauncher.ps1 "$dir" && rm -f "$dir/ran.txt"
(cd /tmp && timeout 60 mono "$dir/$exe"); code=$?
for i in $(seq 100); do [ -s "$dir/ran.txt" ] && break; sleep 0.2; done
check "$code $(cat "$dir/ran.txt" 2>/dev/null)" "0 $dir" launch

rm "$dir/Open-NotumLauncher.ps1"
timeout 60 mono "$dir/$exe" & pid=$!
timeout 30 xdotool search --sync --name "Notum Universe" key Return
wait $pid; check $? 1 "report failure"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
