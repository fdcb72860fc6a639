#!/bin/bash
# Runs the program as a user does, twice, on a folder tree made in a temporary folder.
root=$(cd "$(dirname "$0")/.." && pwd)
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
cd "$t" && mkdir -p in/inner && head -c 9000 /dev/urandom > in/a.dat && echo scene > in/inner/main.dat && echo no > in/note.txt
pass=0; fail=0
check() { if [ "$1" = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $2"; fi; }
for run in first second; do
  dotnet run --project "$root/src" -- in out "*.dat"; check $? "$run run exits 0"
  for f in a inner/main; do gunzip -c "out/$f.daZ" | cmp - "in/$f.dat"; check $? "$run run: out/$f.daZ"; done
  [ "$(cd out && find . -type f | sort)" = "$(printf './a.daZ\n./inner/main.daZ')" ]; check $? "$run run: only the matching files, at their places"
  echo changed >> in/inner/main.dat
done
echo "$pass passed, $fail failed"
[ $fail = 0 ]
