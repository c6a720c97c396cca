#!/usr/bin/env bash
# Builds and serves the site on 127.0.0.1 (nginx.conf + fastcgi-mono-server4): bash serve.sh [PORT] [SITE_DIR]
set -e
cd "$(dirname "$0")"
port=${1:-8080}
site=$(realpath "${2:-src/System/MedicalManage.WebApiService}")
dotnet build -nologo -v q src/System/MedicalManage.WebApiService
npm install --prefix "$site" --no-save --silent swagger-ui-dist@5.35.0
run=${RUN:-$(mktemp -d)}
sed "s#RUN#$run#; s#PORT#$port#; s#FCGI#$((port + 1))#; s#SITE#$site#" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1)) > "$run/mono.log" 2>&1 &
echo $! > "$run/pids"
nginx -c "$run/nginx.conf" > /dev/null 2>&1 &
echo $! >> "$run/pids"
for i in {1..60}; do  # until the routes answer
    curl -sf -o /dev/null "http://127.0.0.1:$port/swagger/docs/v1" && echo "http://127.0.0.1:$port/ (stop: kill \$(cat $run/pids))" && exit
    sleep 1
done
exit 1
