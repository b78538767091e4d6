# Builds the device stand-in and both parts, runs the tests, or starts StepperValsario on the stand-in.
STUB := stubs/libER10XConnect.so
export LD_LIBRARY_PATH := $(CURDIR)/stubs:$(LD_LIBRARY_PATH)

.PHONY: build test run

$(STUB): stubs/ER10XConnect.c
	gcc -shared -fPIC -O2 -o $@ $<

build: $(STUB)
	dotnet build -nologo -v q StepperValsario/StepperValsario.csproj

test: $(STUB)
	dotnet test tests/StepperValsario.Tests.csproj

run: build
	mono StepperValsario/bin/Debug/net48/StepperValsario.exe $(ARGS)
