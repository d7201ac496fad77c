#!/bin/sh
# Builds collectHandler into stubs/handler, so stubs/ is its client folder, and checks each job.
cd "$(dirname "$0")"
dotnet build src -o stubs/handler >/dev/null || exit 1
rm -f stubs/Client/client_real.exe
pass=0 fail=0
check() { if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL $1: got '$2'"; fi; }
run() { dotnet stubs/handler/collectHandler.dll "$@"; }
check rewrite "$(run 'x://a?u=1&s=liveserver%7Cold&chatS=2')" \
    'client_real.exe x://a?u=1&s=server%7Chttp%3A%2F%2F127.0.0.1%3A9000%2Fliveserver&chatS=2'
check copy "$(test -x stubs/Client/client_real.exe && echo yes)" yes
check unchanged "$(run 'x://b?q="1 2')" 'client_real.exe x://b?q="1 2'
run; check no-argument $? 1
echo "$pass passed, $fail failed"
[ $fail = 0 ]
