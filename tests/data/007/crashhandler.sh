#!/bin/sh
# Crash handler of the A1 test: keeps the crash data it receives on its standard input.
cat > handler-input.xml
