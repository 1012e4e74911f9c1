#!/usr/bin/env bash
# Builds the solution and runs a part of it under Mono:
#   ./run.sh test      the tests, under xvfb-run
#   ./run.sh windows   the Windows Forms demo
#   ./run.sh web       Default.aspx on http://127.0.0.1:8080/Default.aspx
# Each starts the stand-in for Google's services (stubs/GoogleStub) and stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
pids=()
stop() { for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done; }
trap stop EXIT

start_stub() {
    mono stubs/GoogleStub/bin/Debug/net48/GoogleStub.exe > "${TMPDIR:-/tmp}/googlestub.log" 2>&1 &
    pids+=($!)
    for _ in $(seq 100); do
        curl -s -o /dev/null --noproxy '*' http://127.0.0.1:8089/ && break
        sleep 0.2
    done
    # The Mono processes reach Google's addresses through the stand-in.
    export http_proxy=http://127.0.0.1:8089
}

dotnet build GoogleGeoKit.slnx -nologo -v q
case "${1:-}" in
    test)
        start_stub
        xvfb-run -a dotnet test GoogleGeoKit.slnx --no-build
        ;;
    windows)
        start_stub
        mono windowsComponent/bin/Debug/net48/windowsComponent.exe
        ;;
    web)
        start_stub
        (cd UnitTest/src && exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000) &
        pids+=($!)
        nginx -e stderr -p "$PWD/UnitTest/" -c nginx.conf &
        pids+=($!)
        echo "Serving http://127.0.0.1:8080/Default.aspx; Ctrl+C stops it."
        wait
        ;;
    *)
        echo "usage: ./run.sh test|windows|web" >&2
        exit 2
        ;;
esac
