#!/bin/bash
# Starts the SQL Server stand-in (bin/SqlServer.exe) for one emulated machine and waits until it accepts
# connections.  Usage:
#   stubs/SqlServer/start.sh <listen-address> <port> <data-folder> <pidfile>     start (log: <pidfile>.log)
#   stubs/SqlServer/start.sh stop <pidfile>                                        stop it again
# Needs mono-complete, libsqlite3-0 (Mono.Data.Sqlite) and gss-ntlmssp (Integrated Security=SSPI in the
# clients); installs the last two when missing. Clients need NTLM_USER_FILE: if it is set and the file
# does not exist yet, the default DOMAIN:user:password line is written to it.
set -e
if [ "$1" = stop ]; then
    [ -f "$2" ] && kill "$(cat "$2")" 2>/dev/null || true
    rm -f "$2"
    exit 0
fi
if [ $# -ne 4 ]; then
    echo "usage: $0 <listen-address> <port> <data-folder> <pidfile> | $0 stop <pidfile>" >&2
    exit 2
fi
addr=$1; port=$2; data=$3; pidfile=$4
bin="$(cd "$(dirname "$0")/../.." && pwd)/bin"

missing=""
for pkg in libsqlite3-0 gss-ntlmssp; do
    dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
    apt-get update -qq && apt-get install -y -qq $missing >/dev/null
fi
if [ -n "$NTLM_USER_FILE" ] && [ ! -f "$NTLM_USER_FILE" ]; then
    printf 'TFSDOM:tfsadmin:Passw0rd!\n' > "$NTLM_USER_FILE"
fi

mkdir -p "$data"
nohup mono "$bin/SqlServer.exe" "$addr" "$port" "$data" > "$pidfile.log" 2>&1 &
echo $! > "$pidfile"
for i in $(seq 1 150); do
    if (exec 3<>"/dev/tcp/$addr/$port") 2>/dev/null; then
        echo "SqlServer stand-in on $addr:$port (pid $(cat "$pidfile"), data $data)"
        exit 0
    fi
    if ! kill -0 "$(cat "$pidfile")" 2>/dev/null; then break; fi
    sleep 0.2
done
echo "SqlServer stand-in did not start; see $pidfile.log" >&2
cat "$pidfile.log" >&2
exit 1
