APP_OUT = src/Btio42-USB/btio42client200/bin/Debug/net48
TEST_OUT = tests/btio42client.Tests/bin/Debug/net48
NUGET_PACKAGES = $(shell dotnet nuget locals global-packages --list | sed -n 's/^global-packages: //p')
XUNIT_CONSOLE = $(NUGET_PACKAGES)/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
BTIO42_DEVICE ?= $(CURDIR)/stubs/board.txt

.PHONY: build test run

build:
	dotnet build tests/btio42client.Tests
	for dir in $(APP_OUT) $(TEST_OUT); do \
		gcc -shared -fPIC -O2 -Wall -o $$dir/libbtio42stub.so stubs/btio42stub.c && \
		cp stubs/btio42client.exe.config $$dir/ || exit 1; \
	done

test: build
	xvfb-run -a mono $(XUNIT_CONSOLE) $(TEST_OUT)/btio42client.Tests.dll -noshadow

run: build
	BTIO42_DEVICE=$(BTIO42_DEVICE) mono $(APP_OUT)/btio42client.exe
