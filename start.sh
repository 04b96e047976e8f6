#!/usr/bin/env bash
# Starts the SQL Server stand-in, the FastCGI server and nginx, then waits for the page.
set -e
cd "$(dirname "$0")"
pkill -f 'stubs/sqlserver.py|fastcgi-mono-server4' || true
nginx -p /tmp -c "$PWD/conf/nginx.conf" -s stop 2>/dev/null || true
sleep 1
python3 stubs/sqlserver.py /tmp/blood_bank.db src/Blood_Bank/App_Data/blood_bank.sql > /tmp/blood_bank_sql.log 2>&1 &
fastcgi-mono-server4 /applications=/:"$PWD/src/Blood_Bank" /socket=tcp:127.0.0.1:9000 > /tmp/blood_bank_fastcgi.log 2>&1 &
nginx -p /tmp -c "$PWD/conf/nginx.conf"
timeout 300 bash -c 'until curl -sf -o /dev/null http://localhost:8080/donator_reg2.aspx; do sleep 1; done'
