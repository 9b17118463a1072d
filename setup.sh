#!/bin/bash
# Installs from Debian's packages what the build, the tests and the start need (Mono with the CJK
# encodings, libgdiplus, Xvfb with the openbox window manager that gives windows their activation,
# Chinese fonts, CUPS with the cups-pdf printer PDF as default), and starts cupsd anew where it
# doesn't answer; does nothing where all is there.
set -e
PACKAGES="mono-devel libmono-i18n-cjk4.0-cil libgdiplus xvfb xauth openbox xdotool fonts-wqy-microhei cups printer-driver-cups-pdf"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null
fi
if ! lpstat -r 2>/dev/null | grep -qx 'scheduler is running'; then
    pkill -x cupsd && for i in $(seq 20); do pgrep -x cupsd >/dev/null || break; sleep 0.5; done
    cupsd
    for i in $(seq 20); do lpstat -r 2>/dev/null | grep -qx 'scheduler is running' && break; sleep 0.5; done
fi
if ! lpstat -d 2>/dev/null | grep -q ': PDF$'; then
    lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
    lpadmin -d PDF
fi
