#!/bin/bash
# Starts the portal stand-in in the background (building it first when a source is newer than the build),
# writes its pid to run/portal.pid and waits until http://localhost:$PORTAL_HTTP_PORT/ncsi.txt answers.
# PORTAL_HTTP_PORT (default 80), PORTAL_DATA (default portal.json) and PORTAL_FILES (default run/files,
# where merged batch files land) are passed on to it. Log: run/portal.log.
set -euo pipefail
DIR="$(cd "$(dirname "$0")" && pwd)"
cd "$DIR"
PORT="${PORTAL_HTTP_PORT:-80}"
DLL="run/bin/Portal.dll"   # its own build output, so a solution build never overwrites the running copy
mkdir -p run
bash certificate.sh   # the HTTPS side's certificate (trusted for Mono) and identity key pair

if [ -f run/portal.pid ] && kill -0 "$(cat run/portal.pid)" 2>/dev/null; then
    echo "portal stand-in already running (pid $(cat run/portal.pid))"
    exit 0
fi

if [ ! -f "$DLL" ] || [ -n "$(find . ../../src/CybeTro.Capture.Services/Client -newer "$DLL" \( -name '*.cs' -o -name '*.csproj' -o -name portal.json \) -not -path './obj/*' -not -path './bin/*' -not -path './run/*' | head -1)" ]; then
    dotnet build Portal.csproj -nologo -v q -o run/bin >run/build.log 2>&1 || { cat run/build.log; exit 1; }
fi

PORTAL_HTTP_PORT="$PORT" PORTAL_FILES="${PORTAL_FILES:-$DIR/run/files}" nohup dotnet "$DLL" >run/portal.log 2>&1 &
echo $! >run/portal.pid

probe() {
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT" && printf 'GET /ncsi.txt HTTP/1.0\r\nHost: localhost\r\n\r\n' >&3 && grep -q 'NCSI' <&3) 2>/dev/null
}
for _ in $(seq 1 60); do
    if probe; then
        echo "portal stand-in running on http://localhost:$PORT (pid $(cat run/portal.pid))"
        exit 0
    fi
    if ! kill -0 "$(cat run/portal.pid)" 2>/dev/null; then
        break
    fi
    sleep 0.5
done
echo "portal stand-in did not start; see $DIR/run/portal.log" >&2
cat run/portal.log >&2
exit 1
