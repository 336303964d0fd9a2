#!/usr/bin/env bash
# The two scripts a new company's (gym's) database is made from, written from db/ for CompanyBll.createStructure, which
# reads the files that the settings rootFileCreateStructure and rootFileDataMaster name and runs them batch by batch:
#   structure.sql  the gym database's structure: the tables and views of the [database SYLATO_92] section of
#                  db/load-order.txt in its order, then db/functions and db/procedures (as the data host loads them);
#   datamaster.sql its base data: the fixed lists of db/seed that no page writes and that belong to no gym.
# Each file's batches end with a GO line. Usage: scripts/company-scripts.sh [DBDIR] [OUTDIR] (db, /tmp/norrivo/company).
set -euo pipefail
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
DBDIR=${1:-$ROOT/db}
OUT=${2:-/tmp/norrivo/company}
SEED="150_gim_tipo_contrato 151_ConceptCreditNote 250_tblRutinaTipoEjercicio 303_Social_Networks 450_gim_InterfacesContables 650_gim_metodos_pago"
mkdir -p "$OUT"
join() { for f in "$@"; do sed '1s/^\xEF\xBB\xBF//' "$DBDIR/$f"; printf '\nGO\n'; done; }
structure=$(awk '/^\[database /{in_=($0=="[database SYLATO_92]");next} in_ && !/^#/ && NF && !/^seed\//' "$DBDIR/load-order.txt")
extra=$(cd "$DBDIR" && for d in functions procedures; do [ -d $d ] && find $d -name '*.sql' | LC_ALL=C sort; done || true)
tmp=$(mktemp -d "$OUT/.new.XXXXXX")
join $structure $extra > "$tmp/structure.sql"
join $(for s in $SEED; do echo seed/$s.sql; done) > "$tmp/datamaster.sql"
mv -f "$tmp/structure.sql" "$tmp/datamaster.sql" "$OUT/" && rmdir "$tmp"
