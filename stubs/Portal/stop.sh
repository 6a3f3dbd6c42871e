#!/bin/bash
# Stops the portal stand-in that start.sh started, by the pid in run/portal.pid.
DIR="$(cd "$(dirname "$0")" && pwd)"
PIDFILE="$DIR/run/portal.pid"
[ -f "$PIDFILE" ] || exit 0
PID="$(cat "$PIDFILE")"
if kill "$PID" 2>/dev/null; then
    for _ in $(seq 1 20); do kill -0 "$PID" 2>/dev/null || break; sleep 0.25; done
fi
rm -f "$PIDFILE"
