#!/usr/bin/env bash
# Starts RenbeFen Lite in the stand-in device (building first when needed); the device reads its
# commands from standard input and prints the screen to standard output.
#   bash start.sh [--activity NAME]                         the app in demo mode (the first run's setting)
#   bash start.sh --keyserver [PORT] [--activity NAME]      the stand-in KeyServer (default port 2445), then the app
set -euo pipefail
cd "$(dirname "$0")"
dotnet build launcher/Launcher.csproj -nologo -v q -clp:ErrorsOnly >&2
# The app's files and preferences live in HOME (Environment.SpecialFolder.Personal): a device data folder that git ignores.
mkdir -p .device/home
if [ "${1:-}" = "--keyserver" ]; then
  shift
  port=2445
  if [[ "${1:-}" =~ ^[0-9]+$ ]]; then port=$1; shift; fi
  dotnet build stubs/KeyServer/KeyServer.csproj -nologo -v q -clp:ErrorsOnly >&2
  mono stubs/KeyServer/bin/Debug/net48/KeyServer.exe "$port" </dev/null >.device/keyserver.log 2>&1 &
  server=$!
  trap 'kill $server 2>/dev/null' EXIT
  sleep 1
fi
HOME="$PWD/.device/home" MONO_IOMAP=all mono launcher/bin/Debug/net48/RenbeFenLite.Launcher.exe "$@" 2>>.device/app.log
