#!/usr/bin/env python3
"""Stand-in for the SMTP server of a mail account: Debian's aiosmtpd with a handler that stores each mail in a
Maildir (as aiosmtpd.handlers.Mailbox) and takes AUTH PLAIN and LOGIN for one user name and password, named by
PAPERCMD_SMTP_USER and PAPERCMD_SMTP_PASSWORD (default bob and secret). It takes aiosmtpd's options, e.g.
  smtp_server.py -n -l 127.0.0.1:PORT --tlscert CERT --tlskey KEY -c smtp_server.AccountMailbox MAILDIR
(aiosmtpd offers AUTH only after STARTTLS).
"""
import base64, os
from aiosmtpd.handlers import Mailbox
from aiosmtpd.main import main
from aiosmtpd.smtp import AuthResult


class AccountMailbox(Mailbox):
    def check(self, login, password):
        return AuthResult(success=login == os.environ.get("PAPERCMD_SMTP_USER", "bob").encode()
                          and password == os.environ.get("PAPERCMD_SMTP_PASSWORD", "secret").encode(), handled=False)

    async def auth_PLAIN(self, server, args):
        blob = base64.b64decode(args[1]) if len(args) > 1 else await server.challenge_auth("")
        parts = blob.split(b"\0") if isinstance(blob, bytes) else []
        return self.check(parts[1], parts[2]) if len(parts) == 3 else self.check(None, None)

    async def auth_LOGIN(self, server, args):
        login = base64.b64decode(args[1]) if len(args) > 1 else await server.challenge_auth("Username:")
        return self.check(login, await server.challenge_auth("Password:"))


if __name__ == "__main__":
    main()
