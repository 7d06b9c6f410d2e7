#!/bin/bash
# Starts the site on loopback with a fresh OM.db (make run) and checks each job through curl.
cd "$(dirname "$0")/.."
D=src/App_Data T=$(mktemp -d) U=http://127.0.0.1:8080 pass=0 fail=0
rm -f $D/OM.db $D/ErrorLog.txt
setsid make -s run >$T/out 2>&1 & P=$!
trap 'kill -- -$P; rm -rf $T' EXIT
for i in $(seq 60); do curl -sf $U/CSS/Grid.css >/dev/null && break; sleep 1; done
sqlite3 $D/OM.db "WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i+1 FROM n WHERE i<12)
  INSERT INTO UserConnectionLog SELECT 'U1','G1',printf('2026-12-%02d 09:00:00.000',i),
  printf('2026-12-%02d 17:30:00.000',i),'10.0.0.'||i FROM n;
  INSERT INTO UserConnectionLog VALUES ('U2','G1','2026-12-20','x','x'),('U1','G2','2026-12-21','x','x')"
t() { if [ $? = 0 ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
has() { grep -q "$1" $T/p; }
rows() { tr -d '\n\t' <$T/p | grep -o '<td>[^<]*</td><td>[^<]*</td><td>[^<]*'; }
get() { curl -s -b $T/c -c $T/c "$@" >$T/p; }
f() { sed -n "s/.*name=\"$1\" id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" $T/v; }
post() { get -D $T/h $U/MyConnectionInfo.aspx --data-urlencode __VIEWSTATE="$(f __VIEWSTATE)" \
  --data-urlencode __EVENTVALIDATION="$(f __EVENTVALIDATION)" "$@"; }

get -L "$U/stubs/Login.aspx?UserId=U1&GroupId=G1&TradingLogin=0"
has "User Connection Log" && ! has "<table"; t "a non-trading-login user gets the user connection log"
get -L "$U/stubs/Login.aspx?UserId=U1&GroupId=G1&TradingLogin=1"; cp $T/p $T/v
[ "$(rows | head -1)" = "<td>2026-12-12 09:00:00.000</td><td>2026-12-12 17:30:00</td><td>10.0.0.12" ] &&
  [ $(rows | wc -l) = 10 ] && has "Logoff Time</th>" && ! has viewport
t "own rows, newest first, ten a page, logoff trimmed, display names"
post -d '__EVENTTARGET=FTReportGridUC1$ReportGrid' -d '__EVENTARGUMENT=Page$2'
[ "$(rows | cut -c5-14 | tr '\n' ' ')" = "2026-12-02 2026-12-01 " ]; t "page 2 shows the rows after the first ten"
post -d 'FTReportGridUC1$btnExport.x=1' -d 'FTReportGridUC1$btnExport.y=1'
grep -q "filename=MyConnectionInfo.xls" $T/h && has "border-width:1px" && [ $(rows | wc -l) = 12 ]
t "export sends every row as MyConnectionInfo.xls with a border"
post -d 'FTReportGridUC1$txtEmail=a@b.test' -d 'FTReportGridUC1$btnEmail=E-mail'; sleep 1
grep -q "^To: a@b.test" $T/out && grep -q "^Subject: My Connection Info" $T/out &&
  [ $(grep -c "<td>10.0.0" $T/out) = 12 ]; t "e-mail sends every row"
post -d 'FTReportGridUC1$txtEmail=' -d 'FTReportGridUC1$btnEmail=E-mail'
has "<table" && grep -q "| FTReportGridUC1_gvEmailEvent |" $D/ErrorLog.txt; t "an empty address is logged"
get -A "Mozilla/5.0 (iPad; CPU OS 17_0 like Mac OS X)" $U/MyConnectionInfo.aspx
has 'name="viewport"'; t "a tablet gets the small-screen markup"
curl -s $U/MyConnectionInfo.aspx >$T/p
has frmMyConnectionInfo && ! has "<table"; t "nobody signed in: no grid"
sqlite3 $D/OM.db "ALTER TABLE UserConnectionLog RENAME TO Hidden"; get $U/MyConnectionInfo.aspx
has "could not be loaded" && grep -A1 "| BindMyConnectionInfo |" $D/ErrorLog.txt | grep -q "no such table" &&
  grep -q "at LORVETRO.TradingBL.Reports.GetMyConnectionInfo" $D/ErrorLog.txt; t "a failed query shows CONI1 and is logged"
sqlite3 $D/OM.db "ALTER TABLE Hidden RENAME TO UserConnectionLog"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
