#!/bin/bash
cd "$(dirname "$0")"
db=src/App_Data/Database1.db j=/tmp/mvc.jar
[ -f $db ] && mv $db $db.bak
setsid ./run.sh > /tmp/mvc.log 2>&1 &
trap "kill -- -$!; rm -f $db $j; [ -f $db.bak ] && mv $db.bak $db" EXIT
for i in {1..300}; do curl -sf -o /dev/null localhost:8080/ && break; sleep 1; done
P=0 F=0
t() { if [[ $2 == $3 ]]; then ((P++)); else ((F++)); echo "FAIL $1: $2"; fi; }
c() { curl -s -b $j -c $j -w '%{redirect_url}' "localhost:8080/My/$@"; }
t signup "$(c signup -d 'fname=Ann&lname=B&e=a@b.c&p=pw')" '*/register'
t wrong "$(c signin -d 'e=a@b.c&p=x')" '*/login'
t admin "$(c signin --data-urlencode e=admin@a.c --data-urlencode 'p=<admin-password>')" '*/admin'
t signin "$(c signin -d 'e=a@b.c&p=pw')" '*/Index2'
echo "$P passed, $F failed"
[ $F = 0 ]
