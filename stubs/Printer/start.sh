#!/usr/bin/env bash
# Stands in for the shop's printers (receipt, kitchen and report printers that the programs reach through
# System.Drawing.Printing.PrintDocument, which Mono sends to CUPS): starts CUPS with one default queue whose backend
# writes each job it is sent, as the PostScript Mono made, into a folder: stubs/Printer/jobs/job-<n>.prn.
# Usage (as root): stubs/Printer/start.sh [QUEUE ...]   (default queue name: Impressora; each name gets its queue)
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"; jobs="$here/jobs"
command -v cupsd >/dev/null || DEBIAN_FRONTEND=noninteractive apt-get install -y -q cups cups-bsd >/dev/null
mkdir -p "$jobs"; chmod 777 "$jobs"
backend=/usr/lib/cups/backend/arquivo
if [ ! -x "$backend" ]; then
  printf '%s\n' '#!/bin/sh' '# CUPS backend of stubs/Printer: writes each job into the folder named by the device URI (arquivo:/folder)' \
    '[ $# -eq 0 ] && { echo "direct arquivo \"Unknown\" \"Arquivo\""; exit 0; }' \
    'dir="${DEVICE_URI#arquivo:}"; mkdir -p "$dir"' \
    'if [ -n "$6" ]; then cat "$6"; else cat; fi > "$dir/job-$1.prn"' > "$backend"
  chmod 0700 "$backend"
fi
pgrep -x cupsd >/dev/null || { cupsd; sleep 1; }
for _ in $(seq 1 20); do lpstat -r >/dev/null 2>&1 && break; sleep 0.5; done
queues=("${@:-Impressora}")
for q in "${queues[@]}"; do lpstat -v "$q" 2>/dev/null | grep -q "arquivo:$jobs" || lpadmin -p "$q" -E -v "arquivo:$jobs" -m raw 2>/dev/null; done
lpadmin -d "${queues[0]}"
