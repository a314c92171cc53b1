#!/bin/bash
cd "$(dirname "$0")"
dotnet build src || exit 1
db=src/App_Data/Database1.db
[ -f $db ] || sqlite3 $db < src/App_Data/Database1.sql
mkdir -p src/Uploads
fastcgi-mono-server4 /applications=/:$PWD/src /socket=tcp:127.0.0.1:9000 &
exec nginx -c $PWD/nginx.conf -g 'daemon off;'
