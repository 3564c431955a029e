#!/usr/bin/env bash
# Starts the Alromex server program (Alromex.Server.EmbedIO.exe) on this machine:
# the database (scripts/db-start.sh), a build of Alromex.Server.EmbedIO, then the program under Mono.
#
#   scripts/start.sh               start the database, build, run
#   scripts/start.sh --no-build    run the last build
#   scripts/start.sh --no-db       do not start the database (it runs elsewhere, or is not needed)
#
# MONO_IOMAP=all lets the program's backslash paths (Resources\Certificate\...) resolve. The netsh
# stand-in (stubs/netsh, copied into the build output) goes first on PATH, since the server runs netsh
# by name. With no display ($DISPLAY unset) the program runs under xvfb-run on a 1280x800 screen.
# The server listens on the host and port of the program's settings (default https://127.0.0.1:9443/);
# closing the main window stops it.
# Environment overrides: ALROMEX_CONFIGURATION (Debug), XVFB_SCREEN (1280x800x24).
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
CONFIGURATION="${ALROMEX_CONFIGURATION:-Debug}"
PROJECT="$ROOT/Alromex.Server.EmbedIO/Alromex.Server.EmbedIO.csproj"
OUT="$ROOT/Alromex.Server.EmbedIO/bin/$CONFIGURATION"
EXE=Alromex.Server.EmbedIO.exe

die() { echo "start: $*" >&2; exit 1; }

BUILD=1
DB=1
for arg in "$@"; do
    case "$arg" in
        --no-build) BUILD=0 ;;
        --no-db) DB=0 ;;
        -h|--help) sed -n '2,14p' "${BASH_SOURCE[0]}" | sed 's/^# \{0,1\}//'; exit 0 ;;
        *) die "unknown argument: $arg" ;;
    esac
done

if [ "$DB" -eq 1 ]; then
    "$ROOT/scripts/db-start.sh"
fi

if [ "$BUILD" -eq 1 ]; then
    dotnet build "$PROJECT" -c "$CONFIGURATION" -nologo -v quiet
fi

[ -f "$OUT/$EXE" ] || die "$OUT/$EXE not found; build first"

export MONO_IOMAP=all
export PATH="$OUT/stubs/netsh:$PATH"
cd "$OUT"

if [ -n "${DISPLAY:-}" ]; then
    exec mono "$EXE"
else
    exec xvfb-run -a -s "-screen 0 ${XVFB_SCREEN:-1280x800x24}" mono "$EXE"
fi
