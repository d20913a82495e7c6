#!/usr/bin/env bash
# Builds paperCMD and starts it under mono with the stand-ins it needs: an SMTP server (aiosmtpd), the ProFile server,
# the ELO archive folder and the scanner folder, all under PAPERCMD_RUN (default ~/papercmd-run).
set -e
cd "$(dirname "$0")"
dotnet build paperCMD.csproj -c Release -nologo -v q

run=${PAPERCMD_RUN:-$HOME/papercmd-run}
export PAPERCMD_ELO_ARCHIVE=${PAPERCMD_ELO_ARCHIVE:-$run/elo}
export PAPERCMD_SCANNER_DIR=${PAPERCMD_SCANNER_DIR:-$run/scanner}
smtp_port=${PAPERCMD_SMTP_PORT:-2525}
profile_port=${PAPERCMD_PROFILE_PORT:-8080}
mkdir -p "$run/mail/cur" "$run/mail/new" "$run/mail/tmp" "$run/profile" "$PAPERCMD_ELO_ARCHIVE" "$PAPERCMD_SCANNER_DIR"

/usr/bin/python3 -m aiosmtpd -n -l "127.0.0.1:$smtp_port" -c aiosmtpd.handlers.Mailbox "$run/mail" &
smtp=$!
/usr/bin/python3 stubs/ProFileServer/profile_server.py "$profile_port" "$run/profile" &
profile=$!
trap 'kill $smtp $profile 2>/dev/null' EXIT

mono bin/Release/net48/paperCMD.exe
