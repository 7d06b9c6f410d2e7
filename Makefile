SRC := $(shell find src -name '*.cs')

build: src/bin/LORVETRO.dll

src/bin/LORVETRO.dll: $(SRC)
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.Data -r:System.Configuration -r:Mono.Data.Sqlite $(SRC)

src/App_Data/OM.db:
	sqlite3 $@ < src/App_Data/OM.sql

run: build src/App_Data/OM.db
	/usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:2525 & \
	fastcgi-mono-server4 /applications=/:src /socket=tcp:127.0.0.1:9000 & \
	exec nginx -p $(CURDIR) -c nginx.conf

test: build
	tests/run.sh

.PHONY: build run test
