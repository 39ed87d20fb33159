#!/usr/bin/env bash
# Starts the wizard with its stand-ins: builds it and the sign-in stand-in, copies the sample device
# images and Wi-Fi profiles to a scratch folder (the tracked samples stay unchanged), runs the
# sign-in stand-in on http://localhost:52909/ and the wizard with -devservice. Extra arguments go to
# the wizard. The scratch folder is printed, so the images can be looked at after a run.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/SignInService/SignInService.csproj -nologo -v q
dotnet build src/DraveFen.WifiWizard.csproj -nologo -v q
scratch=$(mktemp -d)
cp -r stubs/devices stubs/profiles "$scratch"
echo "device images and Wi-Fi profiles: $scratch"
mono stubs/SignInService/bin/Debug/net48/SignInService.exe &
service=$!
trap 'kill $service' EXIT
DRAVEFEN_DEVICES="$scratch/devices" DRAVEFEN_WIFI_PROFILES="$scratch/profiles" \
  mono src/bin/Debug/net48/DraveFen.WifiWizard.exe -devservice "$@"
