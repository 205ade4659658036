#!/bin/bash
# Starts or stops the stand-ins of the emulated machines: machine TFSAPP (this one) with its
# SQL Server stand-in on 127.0.0.1,1433. Its folders live in $STANDIN_ROOT/TFSAPP, and
# /TFSAPP links to them, so that the share \\TFSAPP\Backup\ is the machine's BackupFolder.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
: "${STANDIN_ROOT:=$ROOT/run}"
case "$1" in
start)
  M=$STANDIN_ROOT/TFSAPP
  mkdir -p "$M/sql" "$M/Backup" "$M/tfs" "$M/sharepoint" "$M/reports"
  echo "127.0.0.1,1433" > "$M/datatier"
  ln -sfn "$M" /TFSAPP
  if [ -f "$ROOT/bin/SqlServer.exe" ]; then
    mono "$ROOT/bin/SqlServer.exe" 127.0.0.1 1433 "$M/sql" > "$STANDIN_ROOT/sql-TFSAPP.log" 2>&1 &
    echo $! > "$STANDIN_ROOT/sql-TFSAPP.pid"
    for i in $(seq 1 100); do (echo > /dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
  fi
  ;;
stop)
  for p in "$STANDIN_ROOT"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null; rm -f "$p"; done
  ;;
esac
