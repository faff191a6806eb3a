#!/usr/bin/env bash
# Starts the real host with start.sh and calls the service as the viewer would.
cd "$(dirname "$0")"
./start.sh > host.log 2>&1 &
trap 'kill $!' EXIT
call() {
    curl -s -H 'Content-Type: text/xml' -H 'SOAPAction: "http://tempuri.org/IReportService/RenderReport"' \
        -d "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><RenderReport xmlns=\"http://tempuri.org/\"><reportName>$1</reportName></RenderReport></s:Body></s:Envelope>" \
        http://127.0.0.1:8080/ReportService.svc
}
passed=0 failed=0
check() {
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi
}
for i in $(seq 60); do call none | grep -q Fault && break; sleep 1; done

report=$(call bookPriceList)
expected='<RenderReportResult>Sample Alex: 555-010-0001
Example Jordan: 555-010-0002
Demo Casey: 555-010-0003
UNREGISTERED COPY</RenderReportResult>'
check "bookPriceList lists the three customers and ends unregistered" '[[ $report == *"$expected"* ]]'
check "a second request lists each customer once" '[ "$(call bookPriceList)" = "$report" ]'
fault=$(call noSuchReport)
check "an unknown report gets a fault that names it and no rows" \
    '[[ $fault == *"Unknown report: noSuchReport"* && $fault != *Sample* ]]'
echo "$passed passed, $failed failed"
[ $failed = 0 ]
