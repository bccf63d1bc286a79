#!/usr/bin/env bash
# Starts Blur Ball in a window under Xvfb (display :42) with the stand-in Xbox 360 pad
# (stubs/VirtualPad) pressing what the script file $1 says, or what is typed on standard input.
# Screenshot while it runs: DISPLAY=:42 import -window root shot.png
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -v q BlurBall.csproj
dotnet build -v q stubs/VirtualPad/VirtualPad.csproj
export ALSOFT_DRIVERS=${ALSOFT_DRIVERS:-null} VIRTUALPAD_SCRIPT=${1:--}
DOTNET_STARTUP_HOOKS=$PWD/bin/VirtualPad/Debug/net10.0/VirtualPad.dll \
  exec xvfb-run -n 42 -s "-ac -screen 0 1280x720x24" bin/Debug/net10.0/BlurBall
