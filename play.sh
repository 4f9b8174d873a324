#!/usr/bin/env bash
# Starts the server stand-in on a free port and the Player against it; type commands on standard
# input (click NAME, type NAME TEXT, drag NAME DX DY, wait SECONDS, show, quit). Settings after the
# script name go to the Player (e.g. --prefs FILE, --fb-user ID,NAME,EMAIL, --fb-friend ID,NAME[,STAGE]).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Player -nologo -v q >/dev/null || dotnet build Player -nologo -v q >&2
dotnet build stubs/GameServer -nologo -v q >/dev/null || dotnet build stubs/GameServer -nologo -v q >&2
log=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 0 --forever >"$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until port=$(grep -oE 'listening on 127\.0\.0\.1:[0-9]+' "$log" | grep -oE '[0-9]+$'); do sleep 0.2; done
grep -v '^\[GameServer\]' "$log" >&2 || true
dotnet Player/bin/Debug/net10.0/Player.dll --server "127.0.0.1:$port" "$@"
