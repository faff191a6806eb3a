#!/usr/bin/env bash
# Serves src/ on http://127.0.0.1:8080: Mono's FastCGI ASP.NET server behind nginx, ended together.
cd "$(dirname "$0")"
trap 'kill $(jobs -p) 2>/dev/null' EXIT
trap exit INT TERM
fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf -e stderr &
wait -n
