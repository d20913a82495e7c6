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

# The servers' certificate (the SMTP server's STARTTLS, the ProFile server's HTTPS), made once (mono matches the host by
# the CN, not by the IP entry); mono's TLS trusts this user's roots in ~/.config/.mono/new-certs/Trust, a PEM file each
# named by its OpenSSL subject hash (certmgr fills only the older store).
if [ ! -f "$run/smtp.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 -addext subjectAltName=IP:127.0.0.1 \
    -keyout "$run/smtp.key" -out "$run/smtp.crt" 2>/dev/null
fi
trust=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/new-certs/Trust
mkdir -p "$trust" && cp "$run/smtp.crt" "$trust/$(openssl x509 -hash -noout -in "$run/smtp.crt").0"

/usr/bin/python3 stubs/SmtpServer/smtp_server.py -n -l "127.0.0.1:$smtp_port" --tlscert "$run/smtp.crt" --tlskey "$run/smtp.key" \
  -c smtp_server.AccountMailbox "$run/mail" &
smtp=$!
/usr/bin/python3 stubs/ProFileServer/profile_server.py "$profile_port" "$run/profile" "$run/smtp.crt" "$run/smtp.key" &
profile=$!
trap 'kill $smtp $profile 2>/dev/null' EXIT

mono bin/Release/net48/paperCMD.exe
