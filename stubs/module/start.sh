#!/usr/bin/env bash
# Module stand-in, start command: builds libptyioctl.so (LD_PRELOAD for Mono) if needed, (re)starts
# module_standin.py in the background and prints the line to export before starting the program:
#   eval "$(stubs/module/start.sh)"          # default: ASCII module on /dev/ttyUSB0, Modbus module on /dev/ttyUSB1
#   stubs/module/start.sh --module ttyUSB0:ascii:1 --module ttyUSB0:ascii:2:lib=1.500 --module ttyUSB1:modbus:1
#     (module keys: name, serial, fw, lib (>= 1.600: V2), ch, mbid, hw = HW word: 42304 relays per channel (default),
#      43328 relay targets K3/K4, 45376 logical relays 1-4; see module_standin.py)
#   stubs/module/start.sh --lib              # only build the library and print the export line
#   stubs/module/start.sh --stop
# Needs root (the links in /dev), python3 and gcc. Files in $BELSATOR_MODULE_DIR (default /tmp/belsator-module):
# libptyioctl.so, standin.log (every request and reply), state.txt (the modules' state after each write).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
dir="${BELSATOR_MODULE_DIR:-/tmp/belsator-module}"
mkdir -p "$dir"
lib="$dir/libptyioctl.so"

stop() {
  if [ -f "$dir/standin.pid" ]; then
    pid="$(cat "$dir/standin.pid")"
    if kill -0 "$pid" 2>/dev/null && grep -q module_standin "/proc/$pid/cmdline" 2>/dev/null; then
      kill "$pid"
      for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
    fi
    rm -f "$dir/standin.pid"
  fi
}

if [ ! -f "$lib" ] || [ "$here/ptyioctl.c" -nt "$lib" ]; then
  gcc -shared -fPIC -O2 -o "$lib" "$here/ptyioctl.c" -ldl
fi

case "${1:-}" in
  --stop) stop; exit 0 ;;
  --lib) echo "export LD_PRELOAD=$lib"; exit 0 ;;
esac

args=("$@")
[ ${#args[@]} -gt 0 ] || args=(--module ttyUSB0:ascii:1 --module ttyUSB1:modbus:1)
stop
python3 "$here/module_standin.py" "${args[@]}" --state "$dir/state.txt" --log "$dir/standin.log" \
  </dev/null >/dev/null 2>>"$dir/standin.log" &
echo $! > "$dir/standin.pid"

# wait until every port link exists
links=$(printf '%s\n' "${args[@]}" | sed -n 's/^\([^-][^:]*\):.*/\1/p' | sort -u)
for _ in $(seq 50); do
  missing=0
  for l in $links; do case "$l" in /*) p="$l" ;; *) p="/dev/$l" ;; esac; [ -e "$p" ] || missing=1; done
  [ $missing = 0 ] && break
  kill -0 "$(cat "$dir/standin.pid")" 2>/dev/null || { tail -5 "$dir/standin.log" >&2; exit 1; }
  sleep 0.1
done
[ $missing = 0 ] || { echo "module stand-in: ports did not appear, see $dir/standin.log" >&2; exit 1; }
echo "module stand-in running (pid $(cat "$dir/standin.pid")) on:" $links "- log $dir/standin.log" >&2
echo "export LD_PRELOAD=$lib"
