#!/bin/bash
# Builds the program, publishes version 1.0.0.1 with stubs/serve.sh and runs the build against it.
cd "$(dirname "$0")/.." && T=$(mktemp -d) && PORT=8765 || exit 1
dotnet build src -nologo -v q -p:Version=1.0.0.1 -o $T/new || exit 1
dotnet build src -nologo -v q || exit 1
stubs/serve.sh $T/new $PORT >/dev/null 2>&1 & trap "kill $!" EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do sleep 0.2; done
pass=0 fail=0
check() { if grep -q "$2" <<<"$3"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; echo "$3"; fi; }
start() { REMOTE_VERSION_URL=http://127.0.0.1:$PORT/$2 mono $T/$1.exe </dev/null; }
run() { cp src/bin/Debug/net48/update_test.exe $T/$1.exe; start $1 $2; }
out=$(run a version)
check "update check" "Versiune Assembly: 1.0.0.0" "$out"
check "update installs" "Versiune Assembly: 1.0.0.1" "$(cmp $T/a.exe $T/new/update_test.exe && cmp $T/a.exe.old src/bin/Debug/net48/update_test.exe && start a version)"
check "no update when current" "^Versiune Assembly: 1.0.0.1$" "$(start a version | tail -1)"
echo x >> $T/new/update_test.exe
out=$(run b version)
check "hash mismatch" "Hash does not match" "$out"
check "mismatch keeps exe" "same" "$(cmp $T/b.exe src/bin/Debug/net48/update_test.exe && echo same)"
out=$(run c missing); rc=$?
check "failed download" "Update failed.*rc=0" "$(echo $out rc=$rc)"
echo "$pass passed, $fail failed"; [ $fail = 0 ]
