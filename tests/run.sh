#!/usr/bin/env bash
# Serves a copy of the site with the test SystemController in its bin/, as serve.sh does, and drives it with curl.
cd "$(dirname "$0")/.."
export RUN=$(mktemp -d)
url=http://127.0.0.1:8090
dotnet build -v q src/System/MedicalManage.WebApiService || exit 1
cp -r src/System/MedicalManage.WebApiService $RUN/site
dotnet build -v q tests/SystemController -o $RUN/site/bin || exit 1
trap 'kill $(cat $RUN/pids)' EXIT
bash serve.sh 8090 $RUN/site || { echo "FAIL: start"; echo "0 passed, 1 failed"; exit 1; }
pass=0 fail=0
check() { if [ $1 = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $2"; fi; }

out=$(curl -si "$url/api/System/Echo?name=abc")
[[ $out == "HTTP/1.1 200"* && $out == *'{"Name":"abc"}'* && $out == *"Allow-Origin: *"* ]]; check $? "start: JSON, CORS header"
out=$(curl -si -X OPTIONS -H "Origin: http://a.test" -H "Access-Control-Request-Headers: Authorization, token" $url/api/System/Echo)
[[ $out == "HTTP/1.1 200"* && $out == *"Allow-Origin: *"* && $out == *"Allow-Methods: GET"* && $out == *"Allow-Headers: Authorization, token"* ]]; check $? "CORS preflight"
out=$(curl -s -H "Accept: application/xml" $url/api/System/Version)
[[ $out == *"<SystemInfo><Name>MedicalManage</Name></SystemInfo>" && $out != *xmlns* ]]; check $? "XML without namespaces"
[ $(curl -s -o /dev/null -w '%{http_code}' $url/api/System/Missing) = 404 ]; check $? "missing action: 404"
curl -s $url/swagger/docs/v1 | node -e '
const d = JSON.parse(require("fs").readFileSync(0)), s = d.securityDefinitions, op = a => d.paths["/api/System/" + a].get;
const auth = a => op(a).parameters.find(p => p.name == "Authorization" && p.in == "header").required;
process.exit(d.info.title == "MedicalManage.WebApi" && s.apiKey.name == "token" && s.oauth2.scopes.read && d.tags[0].description == "系统信息"
  && op("Echo").tags[0] == "System" && op("Echo").summary == "回显名称" && op("Version").summary == "系统版本" && auth("Echo") && !auth("Version") ? 0 : 1)'
check $? "swagger docs"
out=$(curl -s $url/swagger/ui/index)
[[ $out == *"<title>MedicalManage.WebApi</title>"* && $(curl -s $url/swagger/ui/$(grep -o 'ext/[^"]*swagger_lang.js' <<< "$out")) == *MutationObserver* ]]; check $? "swagger UI, injected script"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
