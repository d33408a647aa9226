#!/bin/sh
# Crash handler of the crash-data test: keeps the crash data it receives on its standard input.
cat > handler-input.xml
