#!/usr/bin/env bash
# Installs on a fresh Debian 12 machine what the build, the tests and the program need:
# Mono (to run the net48 program and tests), libgdiplus (Windows Forms drawing), Xvfb (a display),
# Hangul fonts, PostgreSQL 15 (the EMR database) and gcc (builds the Shcore stand-in into the program's output).
# The dotnet SDK is expected on PATH.
set -euo pipefail
packages=(mono-complete libgdiplus xvfb xauth fonts-nanum postgresql-15 curl openssl gcc)
missing=()
for p in "${packages[@]}"; do
    dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p")
done
if [ ${#missing[@]} -gt 0 ]; then
    sudo=""
    [ "$(id -u)" -eq 0 ] || sudo="sudo"
    $sudo apt-get update -q
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${missing[@]}"
fi
