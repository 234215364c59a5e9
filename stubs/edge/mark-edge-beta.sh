#!/bin/sh
# Stand-in for an installed Microsoft Edge Beta on this machine: writes the value that the installer
# leaves in the registry, HKEY_CURRENT_USER\Software\Microsoft\Edge Beta\BLBeacon "version", into
# Mono's registry (files under ~/.mono/registry). No browser is installed.
#   sh stubs/edge/mark-edge-beta.sh [version]      (default 92.0.902.9)
dir="$HOME/.mono/registry/CurrentUser/software/microsoft/edge beta/blbeacon"
mkdir -p "$dir"
printf '<values>\n<value name="version"\ntype="string">%s</value>\n</values>\n' "${1:-92.0.902.9}" > "$dir/values.xml"
