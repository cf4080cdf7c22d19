#!/bin/bash
# Builds ConsoleApp1 and runs it in a terminal; python3's http.server stands in for the download site.
d=$(mktemp -d) b=$PWD/src/bin/Debug/net48 p=0 f=0
mkdir $d/s; echo NEW > $d/s/ConsoleApp1.exe
python3 -m http.server 8765 -b 127.0.0.1 -d $d/s >/dev/null 2>&1 & trap "kill $!" EXIT
dotnet build src -nologo -v q >/dev/null || exit 1
cd $d; cp $b/*.exe .
run() { (sleep 2; printf "$1") | UPDATE_URL=http://127.0.0.1:8765/$2 timeout 30 script -qec "mono ConsoleApp1.exe a b; $3" /dev/null | tr -d '\r' > out; }
t() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; cat out; fi; }
run n
t quit 'grep -qx a out && grep -qx b out && grep -q "y/Y to update" out && [ ! -e temp_ConsoleApp1 ]'
run 'Y\n\n' none
t 404 'grep -q WebException out && ! grep -q update! out && cmp -s ConsoleApp1.exe $b/ConsoleApp1.exe'
run y ConsoleApp1.exe 'timeout 9 sh -c "while [ -e temp_ConsoleApp1 ]; do sleep .2; done"'
t update 'cmp -s ConsoleApp1.exe s/ConsoleApp1.exe && [ ! -e temp_ConsoleApp1 ]'
echo "$p passed, $f failed"
[ $f = 0 ]
