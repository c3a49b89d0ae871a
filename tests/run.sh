#!/usr/bin/env bash
# The one test command: builds everything, starts the local IMAP test server, runs the tests beside MailBackup.exe.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build MailBackup.sln -nologo -v q
imap="$PWD/stubs/imap/start-dovecot.sh"
started=$(bash "$imap")
echo "$started"
case "$started" in *"already running"*) ;; *) trap 'bash "$imap" stop' EXIT ;; esac
cd bin/Debug
MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono MailBackup.Tests.exe "$@"
