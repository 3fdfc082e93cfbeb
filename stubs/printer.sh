#!/usr/bin/env bash
# Stand-in printer: these machines have no printer, so preview and printing go to CUPS with
# Debian's CUPS-PDF printer, which writes each printed page as a PDF into ~/PDF.
# It installs nothing: .ci/run installs cups and printer-driver-cups-pdf first.
set -e
lpstat -r | grep -q "is running" || cupsd
for i in $(seq 20); do lpstat -r | grep -q "is running" && break; sleep 0.5; done
lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
