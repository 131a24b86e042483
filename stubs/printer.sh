#!/usr/bin/env bash
# Stand-in printer: a real CUPS queue of cups-pdf, set as the default printer.
# Mono prints (a preview too) only to an installed printer; this one writes a PDF into ~/PDF.
set -e
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
	apt-get update -q
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpadmin -p PDF -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd -E
lpadmin -d PDF
