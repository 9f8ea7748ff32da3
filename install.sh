#!/usr/bin/env bash
# Installs what a new machine lacks: Mono.Data.Sqlite and SQLite from Debian, and Java for the
# ANTLR generator that runs at build time.
set -euo pipefail
need=()
[ -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] || need+=(libmono-sqlite4.0-cil)
dpkg -s libsqlite3-dev >/dev/null 2>&1 || need+=(libsqlite3-dev)
command -v java >/dev/null 2>&1 || need+=(default-jre-headless)
if [ ${#need[@]} -gt 0 ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y "${need[@]}"
fi
