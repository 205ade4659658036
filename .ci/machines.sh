#!/bin/bash
# Starts or stops the two emulated machines on this one:
#   TFSAPP (this machine): SQL stand-in on 127.0.0.1,1433; the program and the tests run from bin/;
#          its agent runs from $STANDIN_ROOT/TFSAPP/deploy and listens on port 8124.
#   TFSB   (the second server): SQL stand-in on 127.0.0.1,1435; its agent runs from
#          $STANDIN_ROOT/TFSB/deploy, with its own config, and listens on port 8123, the port of
#          the shipped client endpoint, so that TFSAPP reaches it as net.tcp://TFSB:8123.
# Each machine's report server (the Reporting Services stand-in over $STANDIN_ROOT/<NAME>/reports)
# listens on http://127.0.0.1:8081/ReportServer/ (TFSAPP) or :8082 (TFSB).
# Each machine's folders live in $STANDIN_ROOT/<NAME>; /<NAME> links to them, so that the share
# \\NAME\Backup\ is the machine's BackupFolder. Both names resolve to 127.0.0.1 through the
# private hosts file $STANDIN_ROOT/hosts, which `machines.sh run NAME cmd...` mounts.
ROOT=$(cd "$(dirname "$0")/.." && pwd)
: "${STANDIN_ROOT:=$ROOT/run}"

# machine NAME SQLPORT AGENTPORT PEERPORT REPORTPORT
machine() {
  M=$STANDIN_ROOT/$1
  mkdir -p "$M/sql" "$M/Backup" "$M/tfs" "$M/sharepoint" "$M/reports"
  echo "127.0.0.1,$2" > "$M/datatier"
  ln -sfn "$M" "/$1"
  setup "$1" "127.0.0.1,$2" "http://127.0.0.1:$5/ReportServer/"
  mono "$ROOT/bin/SqlServer.exe" 127.0.0.1 "$2" "$M/sql" > "$STANDIN_ROOT/sql-$1.log" 2>&1 &
  echo $! > "$STANDIN_ROOT/sql-$1.pid"
  mono "$ROOT/bin/ReportServer.exe" "http://127.0.0.1:$5/ReportServer/" "$M/reports" > "$STANDIN_ROOT/reports-$1.log" 2>&1 &
  echo $! > "$STANDIN_ROOT/reports-$1.pid"
  rm -rf "$M/deploy"; cp -r "$ROOT/bin" "$M/deploy"; tools "$M/deploy"
  sed -i -e "s|/TFSAPP/|/$1/|g" -e "s|value=\"localhost\"|value=\"127.0.0.1,$2\"|" \
      -e "s|localhost:8123/|localhost:$4/|" "$M/deploy/TFSDataManager.exe.config"
  sed -i -e "s|/TFSAPP/|/$1/|g" -e "s|<endpoint contract=\(.*\)localhost:8123/|<endpoint contract=\1localhost:$3/|" \
      -e "s|name=\"PelteMex.Agent.Provider\" address=\"net.tcp://localhost:8123/|name=\"PelteMex.Agent.Provider\" address=\"net.tcp://localhost:$4/|" \
      "$M/deploy/PelteMex.Agent.exe.config"
  for i in $(seq 1 100); do (echo > /dev/tcp/127.0.0.1/$2) 2>/dev/null && break; sleep 0.2; done
  rm -f "$STANDIN_ROOT/agent-$1.lock"
  run "$1" mono-service -l:"$STANDIN_ROOT/agent-$1.lock" -d:"$M/deploy" PelteMex.Agent.exe
  # ready when the agent listens, seen in /proc/net/tcp: a probe that connects and sends no preamble stays
  # in Mono's listener as a channel that never opened, which drops the later caller that reuses its port
  for i in $(seq 1 100); do grep -q ":$(printf %04X "$3") 00000000:0000 0A" /proc/net/tcp && break; sleep 0.2; done
}

# setup NAME DATATIER REPORTSERVER: what TFS 2008 setup leaves on the machine, which its data tier applies
# when it creates each database: the TFS databases and the services registered in TfsIntegration (the
# WSS entry's four interfaces, read by position, and the report server), the report server's key, and
# the report server's shared data source.
setup() {
  M=$STANDIN_ROOT/$1
  for db in TfsIntegration TfsVersionControl TfsWorkItemTracking TfsWorkItemTrackingAttachments TfsBuild TfsWarehouse TfsActivityLogging; do
    echo "INSERT INTO tbl_database (dbname, servername) VALUES ('$db', '$2');"
  done > "$M/sql/TfsIntegration.setup.sql"
  cat >> "$M/sql/TfsIntegration.setup.sql" <<END
INSERT INTO tbl_service_interface (fk_registry_entry_id, name, url) VALUES (4, 'WssAdminService', 'http://$1:17012/_vti_adm/admin.asmx');
INSERT INTO tbl_service_interface (fk_registry_entry_id, name, url) VALUES (4, 'BaseServerUrl', 'http://$1');
INSERT INTO tbl_service_interface (fk_registry_entry_id, name, url) VALUES (4, 'BaseSiteUrl', 'http://$1/Sites');
INSERT INTO tbl_service_interface (fk_registry_entry_id, name, url) VALUES (4, 'BaseSiteUnc', '\\\\$1\\Sites');
INSERT INTO tbl_service_interface (fk_registry_entry_id, name, url) VALUES (5, 'ReportsService', '${3}ReportService.asmx');
END
  echo "INSERT INTO Keys (MachineName, InstallationID, Client, SymmetricKey) VALUES ('$1', NEWID(), 1, 0x$(od -An -tx1 -N32 /dev/urandom | tr -d ' \n'));" \
    > "$M/sql/ReportServer.setup.sql"
  cat > "$M/reports/TfsReportDS.rsds" <<END
<?xml version="1.0" encoding="utf-8"?>
<DataSourceDefinition xmlns="http://schemas.microsoft.com/sqlserver/2005/06/30/reporting/reportingservices">
  <Extension>SQL</Extension><ConnectString>Data Source=$1;Initial Catalog=TfsWarehouse</ConnectString>
  <CredentialRetrieval>Integrated</CredentialRetrieval><Enabled>true</Enabled>
</DataSourceDefinition>
END
}

# tools DIR: installs the tool stand-ins of stubs/tools/tools.list into DIR under the names the code launches
# (the literal file name with backslashes, and the same path with slashes under DIR).
tools() {
  grep -v '^#' "$ROOT/stubs/tools/tools.list" | while IFS='|' read -r file path; do
    [ -n "$file" ] && [ -f "$ROOT/bin/$file" ] && cp "$ROOT/bin/$file" "$1/$path" && chmod +x "$1/$path" &&
      # Mono's Process.Start checks that literal file, then starts <cwd>/C:/Program Files/...
      mkdir -p "$1/$(dirname "${path//\\//}")" && cp "$1/$path" "$1/${path//\\//}"
  done
}

# run NAME cmd...: runs a command as machine NAME (its host name, the private hosts file).
run() {
  name=$1; shift
  unshare --mount --uts sh -c 'mount --bind "$0" /etc/hosts && hostname "$1" && shift && exec "$@"' \
    "$STANDIN_ROOT/hosts" "$name" "$@"
}

case "$1" in
start)
  mkdir -p "$STANDIN_ROOT"
  tools "$ROOT/bin"
  printf '127.0.0.1 localhost\n127.0.0.1 TFSAPP tfsapp\n127.0.0.1 TFSB tfsb\n' > "$STANDIN_ROOT/hosts"
  machine TFSAPP 1433 8124 8123 8081
  machine TFSB 1435 8123 8124 8082
  ;;
run)
  shift; run "$@"
  ;;
stop)
  for p in "$STANDIN_ROOT"/agent-*.lock "$STANDIN_ROOT"/*.pid; do [ -f "$p" ] && kill "$(cat "$p")" 2>/dev/null; rm -f "$p"; done
  ;;
esac
