#!/usr/bin/env bash
# Sobe o diretorio LDAP (slapd) e o servidor SMTP (aiosmtpd) em 127.0.0.1, roda os testes e derruba os dois.
set -euo pipefail
cd "$(dirname "$0")/.."
tmp=$(mktemp -d)
export UTILITY_MAILDIR="$tmp/maildir"
pids=()
parar() { for pid in "${pids[@]}"; do kill "$pid" 2>/dev/null || true; done; rm -rf "$tmp"; }
trap parar EXIT

mkdir -p "$tmp/ldap"
sed "s|@DIR@|$tmp/ldap|g" tests/ldap/slapd.conf > "$tmp/slapd.conf"
/usr/sbin/slapd -f "$tmp/slapd.conf" -h ldap://127.0.0.1:3890/ -d 0 &
pids+=($!)
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$UTILITY_MAILDIR" &
pids+=($!)

for i in $(seq 50); do
  if ldapsearch -x -H ldap://127.0.0.1:3890/ -b "" -s base >/dev/null 2>&1 && (exec 3<>/dev/tcp/127.0.0.1/2525) 2>/dev/null; then break; fi
  sleep 0.2
done
ldapadd -x -H ldap://127.0.0.1:3890/ -D "cn=admin,dc=example,dc=com" -w admin -f tests/ldap/entries.ldif >/dev/null

dotnet test tests/Utility.Tests "$@"
