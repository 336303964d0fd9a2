#!/usr/bin/env bash
# Starts the data host that stands in for Microsoft SQL Server: a PostgreSQL cluster of its own (initdb in a folder of
# its own, 127.0.0.1 only, trust auth), then stubs/SqlServer (TDS on 127.0.0.1:1433), which creates each database named by
# an Initial Catalog in the site's web.config afresh from db/. Runs in the foreground; stops both on exit (Ctrl-C, TERM).
# Environment: NV_PGPORT (5433), NV_TDSPORT (1433), NV_PGDATA (/tmp/norrivo-pg-$NV_PGPORT), NV_DBDIR (db),
#              NV_DBS ("Name Name ..." overrides the names read from web.config), NV_NOBUILD=1 (skip the build).
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
PGBIN=${PGBIN:-/usr/lib/postgresql/15/bin}
PGPORT=${NV_PGPORT:-5433}
TDSPORT=${NV_TDSPORT:-1433}
PGDATA=${NV_PGDATA:-/tmp/norrivo-pg-$PGPORT}
DBDIR=${NV_DBDIR:-$ROOT/db}
WEBCONFIG=$ROOT/002_SolnotraNorriVo/src/web.config
PROJ=$ROOT/stubs/SqlServer/SqlServer.csproj
OUT=$ROOT/stubs/SqlServer/bin/Release/net10.0

as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if [ "${NV_NOBUILD:-}" != 1 ]; then
  dotnet build "$PROJ" -c Release -nologo -v q -clp:NoSummary >&2
elif [ ! -f "$OUT/SqlServerStandIn.dll" ]; then
  OUT=$ROOT/stubs/SqlServer/bin/Debug/net10.0   # built by someone else with the default configuration
fi

# Database names: the Initial Catalogs of web.config (one database each), unless NV_DBS names them.
DBS=${NV_DBS:-}
if [ -z "$DBS" ] && [ -f "$WEBCONFIG" ]; then
  DBS=$(grep -oiE 'Initial Catalog=[^;"]+' "$WEBCONFIG" | cut -d= -f2 | sort -u | tr '\n' ' ')
fi
[ -n "$DBS" ] || { echo "db-start: no database names (web.config or NV_DBS)" >&2; exit 1; }

PGUSER_=postgres
[ "$(id -u)" = 0 ] || PGUSER_=$(id -un)
rm -rf "$PGDATA"; mkdir -p "$PGDATA"
[ "$(id -u)" = 0 ] && chown postgres:postgres "$PGDATA"
as_pg "$PGBIN/initdb" -D "$PGDATA" -U "$PGUSER_" -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -l "$PGDATA/log" -w \
  -o "-c listen_addresses=127.0.0.1 -p $PGPORT -k $PGDATA -c fsync=off -c synchronous_commit=off -c max_connections=600" start >/dev/null

STANDIN=
cleanup() {
  trap - EXIT INT TERM
  [ -n "$STANDIN" ] && kill "$STANDIN" 2>/dev/null && wait "$STANDIN" 2>/dev/null || true
  as_pg "$PGBIN/pg_ctl" -D "$PGDATA" -m fast -w stop >/dev/null 2>&1 || true
}
trap cleanup EXIT
trap 'exit 130' INT
trap 'exit 143' TERM

# The scripts of a new company's database (CompanyBll.createStructure: rootFileCreateStructure, rootFileDataMaster).
"$ROOT/scripts/company-scripts.sh" "$DBDIR"

ARGS=(--listen "127.0.0.1:$TDSPORT" --pg "Host=127.0.0.1;Port=$PGPORT;Username=$PGUSER_")
for d in $DBS; do
  if [ -d "$DBDIR/$d" ]; then ARGS+=(--db "$d=$DBDIR/$d"); else ARGS+=(--db "$d=$DBDIR"); fi
done
echo "db-start: dotnet $OUT/SqlServerStandIn.dll ${ARGS[*]}" >&2
dotnet "$OUT/SqlServerStandIn.dll" "${ARGS[@]}" &
STANDIN=$!
wait "$STANDIN"
