#!/bin/sh
# Stand-in for the mail provider's IMAP server (Gmail): configures and starts Debian's dovecot
# (package dovecot-imapd, installed beforehand) on 127.0.0.1:10993 with implicit TLS, Gmail-style
# folder names and the test account testuser@gmail.com / secret. Installs nothing.
#   start (idempotent):  stubs/imap/start-dovecot.sh
#   stop:                stubs/imap/start-dovecot.sh stop
# Mono is told to trust the self-signed certificate (this user's Mono store, see TRUST below).
# State (config, self-signed certificate, maildir, log) lives in $MAILBACKUP_IMAP_DIR (default /tmp/mailbackup-imap).
set -e
DIR=${MAILBACKUP_IMAP_DIR:-/tmp/mailbackup-imap}
CONF=$DIR/dovecot.conf
USER=testuser@gmail.com

if [ "$1" = "stop" ]; then
  [ -f "$DIR/run/master.pid" ] && kill "$(cat "$DIR/run/master.pid")" 2>/dev/null || true
  exit 0
fi
if [ -f "$DIR/run/master.pid" ] && kill -0 "$(cat "$DIR/run/master.pid")" 2>/dev/null; then
  echo "dovecot already running ($CONF)"; exit 0
fi

mkdir -p "$DIR/run" "$DIR/lib" "$DIR/mail"
[ -f "$DIR/cert.pem" ] || openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=127.0.0.1 \
  -addext subjectAltName=IP:127.0.0.1 -keyout "$DIR/key.pem" -out "$DIR/cert.pem" 2>/dev/null
# The reader checks the certificate as it would Gmail's: let Mono (this user's store) trust this one.
TRUST=${XDG_CONFIG_HOME:-$HOME/.config}/.mono/new-certs/Trust
mkdir -p "$TRUST" && cp "$DIR/cert.pem" "$TRUST/$(openssl x509 -noout -subject_hash -in "$DIR/cert.pem").0"
echo "$USER:{PLAIN}secret" > "$DIR/passwd"
chown 65534:65534 "$DIR/mail"
cat > "$CONF" <<EOF
protocols = imap
listen = 127.0.0.1
# a test process logs in many times and the login check keeps its session open (10 by default)
mail_max_userip_connections = 100
base_dir = $DIR/run
state_dir = $DIR/lib
log_path = $DIR/dovecot.log
ssl = required
ssl_cert = <$DIR/cert.pem
ssl_key = <$DIR/key.pem
mail_location = maildir:$DIR/mail/%u:LAYOUT=fs:INBOX=$DIR/mail/%u/INBOX
namespace inbox {
  inbox = yes
  separator = /
  mailbox "[Gmail]/Sent Mail" {
    auto = subscribe
    special_use = \Sent
  }
  mailbox "[Gmail]/Trash" {
    auto = subscribe
    special_use = \Trash
  }
}
passdb {
  driver = passwd-file
  args = scheme=PLAIN $DIR/passwd
}
userdb {
  driver = static
  args = uid=65534 gid=65534 home=$DIR/mail/%u
}
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    port = 10993
    ssl = yes
  }
}
EOF

dovecot -c "$CONF"
# Seed once: 3 mails in INBOX (the last one unread), 2 in [Gmail]/Sent Mail; [Gmail]/Trash stays empty.
if [ ! -d "$DIR/mail/$USER" ]; then
  seed() { # folder n subject flags
    printf 'From: Alice <alice@example.com>\r\nTo: %s\r\nSubject: %s\r\nDate: Mon, %d Jan 2024 10:00:00 +0000\r\nMessage-ID: <seed%s@example.com>\r\n\r\nHello, this is mail %s.\r\n' \
      "$USER" "$3" "$2" "$2" "$2" | doveadm -c "$CONF" save -u "$USER" -m "$1"
    [ -z "$4" ] || doveadm -c "$CONF" flags add -u "$USER" '\Seen' mailbox "$1" HEADER Message-ID "<seed$2@example.com>"
  }
  seed INBOX 1 "Inbox one" seen
  seed INBOX 2 "Inbox two" seen
  seed INBOX 3 "Inbox three unread"
  seed "[Gmail]/Sent Mail" 4 "Sent one" seen
  seed "[Gmail]/Sent Mail" 5 "Sent two" seen
fi

echo "dovecot started on 127.0.0.1:10993 (imaps), config $CONF"
