#!/usr/bin/env bash
# Stand-ins for the hosts that the update agent needs and these machines lack: an FTP
# server (Debian's pyftpdlib serving a copy of stubs/ftp), the Windows registry (Mono's
# file registry), Windows Installer (stubs/windows/msiexec.exe), the Configurator
# (stubs/configurator), both logging to $STUB_LOG, and, where no DISPLAY is set, a screen (Xvfb).
# Sets them up, runs the command that it is given, then stops what it started.
# Usage: bash stubs/with-hosts.sh COMMAND [ARGUMENTS...]
set -eu
stubs=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
pids=
trap 'kill $pids 2> /dev/null; cat "$STUB_LOG"; rm -rf "$work"' EXIT
export STUB_LOG=$work/log FTP_ROOT=$work/ftp MONO_REGISTRY_PATH=$work/registry PATH=$stubs/windows:$PATH
touch "$STUB_LOG"

# FTP server; the host name that the code connects to points at this machine
grep -q ' ftp\.example$' /etc/hosts || echo '127.0.0.1 ftp.example' >> /etc/hosts
cp -r "$stubs/ftp" "$FTP_ROOT"
/usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 21 -u FTP_USER -P FTP_PASSWORD -d "$FTP_ROOT" > "$work/ftp.log" 2>&1 &
pids="$pids $!"

# Registry: the Uninstall key with another application's entry and the System Manager's
uninstall=$MONO_REGISTRY_PATH/LocalMachine/software/wow6432node/microsoft/windows/currentversion/uninstall
entry() {
	mkdir -p "$uninstall/$1"
	printf '<values>\n<value name="DisplayName" type="string">%s</value>\n<value name="DisplayVersion" type="string">%s</value>\n<value name="UninstallString" type="string">%s</value>\n</values>\n' \
		"$2" "$3" "$4" > "$uninstall/$1/values.xml"
}
entry '{2d9e4c71-58a3-4b0f-9c6e-1f7a3b5d8e20}' 'Another Application' 1.4.2 'MsiExec.exe /X{2D9E4C71-58A3-4B0F-9C6E-1F7A3B5D8E20}'
entry '{8c3f1a64-0b7d-4e29-a5c8-6d2e9f4b1a73}' 'VALVATO WMS System Manager' 2.0.5 'msiexec.exe /X{8C3F1A64-0B7D-4E29-A5C8-6D2E9F4B1A73}'

# The Configurator, where Mono looks for the code's C:\ path
configurator="/Program Files (x86)/VALVATO/VALVATO WMS System Manager/VALVATO.Installer.Configurator.exe"
mkdir -p "$(dirname "$configurator")"
cp "$stubs/configurator" "$configurator"

if [ -z "${DISPLAY:-}" ]; then
	Xvfb -displayfd 3 -screen 0 1024x768x24 3> "$work/display" 2> /dev/null &
	pids="$pids $!"
	until [ -s "$work/display" ]; do sleep 0.1; done
	export DISPLAY=:$(cat "$work/display")
fi
until (exec 3<> /dev/tcp/127.0.0.1/21) 2> /dev/null; do sleep 0.1; done

"$@"
