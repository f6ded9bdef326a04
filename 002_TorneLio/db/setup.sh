#!/bin/bash
# Sets up PostgreSQL 15 for the program (run as root): roles clienteuser and soft, databases
# clientedb (with schema.sql) and habitacao, the hosts entry for pgsql.habitacao.example and
# updates.example, and the certificate of the update feed.
# Drops and re-creates both databases on every run.
set -e
cd "$(dirname "$0")"

if pg_lsclusters -h | grep -q '^15 *main '; then
    pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
else
    pg_createcluster 15 main --start
fi
for i in $(seq 60); do pg_isready -q && break; sleep 1; done
pg_isready

sql() { PGOPTIONS=--client-min-messages=warning runuser -u postgres -- psql -X -q -v ON_ERROR_STOP=1 "$@"; }

for role in clienteuser soft; do
    sql -c "do \$\$ begin
              if not exists (select from pg_roles where rolname = '$role') then create role $role; end if;
            end \$\$;
            alter role $role login password 'CHANGE_ME';"
done

sql -c "drop database if exists clientedb with (force)"
sql -c "drop database if exists habitacao with (force)"
sql -c "create database clientedb owner clienteuser"
sql -c "create database habitacao owner soft"
# the program writes dates as dd/mm/yyyy (pt-BR)
sql -c "alter database clientedb set datestyle to 'iso, dmy'"

PGPASSWORD=CHANGE_ME psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U clienteuser -d clientedb -f schema.sql

line='127.0.0.1 pgsql.habitacao.example updates.example'
grep -qxF "$line" /etc/hosts || echo "$line" >> /etc/hosts

# the update feed (stubs/servir_atualizacao.py) is served over HTTPS: a certificate for
# updates.example, made once and trusted by this machine (Mono takes it through its hook)
crt=/usr/local/share/ca-certificates/updates.example.crt
if [ ! -f "$crt" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=updates.example \
        -addext subjectAltName=DNS:updates.example -keyout /etc/ssl/private/updates.example.key -out "$crt" 2>/dev/null
    update-ca-certificates >/dev/null
fi

PGPASSWORD=CHANGE_ME psql -X -q -h pgsql.habitacao.example -U clienteuser -d clientedb -tA -c 'select registro from codigos'
