#!/bin/bash
cd "$(dirname "$0")"
db=src/App_Data/Database1.db j=/tmp/mvc.jar
mv $db $db.bak 2>/dev/null
setsid ./run.sh > /tmp/mvc.log 2>&1 &
trap "kill -- -$!; rm -f $db; mv $db.bak $db 2>/dev/null" EXIT
for i in {1..300}; do curl -sf -o /dev/null localhost:8080/ && break; sleep 1; done
P=0 F=0
t() { if [[ $2 == $3 ]]; then ((P++)); else ((F++)); echo "FAIL $1: $2"; fi; }
c() { curl -s -b $j -c $j -w '%{redirect_url}' "localhost:8080/My/$@"; }
t signup "$(c signup -d 'fname=Ann&lname=B&e=a@b.c&p=pw')" '*/register'
t admin "$(c allusers; c signin -d 'e=admin@a.c&p=%3Cadmin-password%3E')" '*/login*/admin'
t signin "$(c signin -d 'e=a@b.c&p=pw'; c Index2)" '*/Index2*Welcome Ann*'
echo GIF89a > /tmp/mvc.gif
f="-F title=Bike -F name=Ann -F stprice=10 -F nprice=1 -F duration=3 -F cat=Sport -F img=@/tmp/mvc.gif"
t postit "$(c postit $f\;filename=a.txt; c postit $f)" '*/PostAd*/Index2'
t title "$(c 'searchresult?s=ik')" '*View1?title=Bike*'
t category "$(c 'searchresult2?s=Sport')" '*View1?title=Bike*'
t View1 "$(curl -s localhost:8080$(c 'View1?title=Bike' | grep -o '/Uploads/[^"]*'))" GIF89a
t bid "$(c bidnow -d 'title=Bike&p=90'; c 'View1?title=Bike')" '*/Index2*Price 90 by a@b.c*'
t logout "$(c logout; c bidnow -d 'title=Bike&p=80')" '*/login'
t allads "$(c allads)" '*Bike Ann 90 a@b.c*'
t allusers "$(c allusers)" '*Ann B a@b.c*'
t del "$(c 'del?Email=a@b.c'; c signin -d 'e=a@b.c&p=pw')" '*/allusers*/login'
echo "$P passed, $F failed"
[ $F = 0 ]
