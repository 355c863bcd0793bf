export LD_LIBRARY_PATH := $(CURDIR)/stubs/kernel32

test: stubs/kernel32/libkernel32.so
	dotnet test tests

example: stubs/kernel32/libkernel32.so
	dotnet run example/Example.cs

stubs/kernel32/libkernel32.so: stubs/kernel32/kernel32.c
	cc -shared -fPIC -o $@ $<

.PHONY: test example
