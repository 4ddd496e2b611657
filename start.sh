#!/usr/bin/env bash
# Starts the stand-ins on 127.0.0.1 (the helper's licence service on 8701, the game's server on
# 8702), points the program at them, then starts the program from Program.Main: serverlist.txt,
# beside the program, names the helper service; App.config's GameServer names the game server.
set -e
cd "$(dirname "$0")"
dotnet build stubs/StandIns -nologo -v q
dotnet build stubs/AutoUpdater -nologo -v q
out=src/bin/Debug/net48
cp stubs/AutoUpdater/bin/Debug/net48/AutoUpdater.exe "$out/"
export MONO_IOMAP=all
mono stubs/StandIns/bin/Debug/net48/StandIns.exe 8701 8702 &
standins=$!
trap 'kill $standins' EXIT
cd "$out"
printf '<!--OK-->\r\n^http://127.0.0.1:8701/$' > serverlist.txt
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a mono 篮球全明星全能助手.exe "$@"
else
  mono 篮球全明星全能助手.exe "$@"
fi
