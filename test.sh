#!/bin/bash
# Builds ConsoleApp1 and runs it in a terminal.
d=$(mktemp -d) b=$PWD/src/bin/Debug/net48 p=0 f=0
dotnet build src -nologo -v q >/dev/null || exit 1
cd $d; cp $b/*.exe .
run() { (sleep 2; printf "$1") | timeout 30 script -qec "mono ConsoleApp1.exe a b" /dev/null | tr -d '\r' > out; }
t() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; cat out; fi; }
run n
t quit 'grep -qx a out && grep -qx b out && grep -q "y/Y to update" out && [ ! -e temp_ConsoleApp1 ]'
echo "$p passed, $f failed"
[ $f = 0 ]
