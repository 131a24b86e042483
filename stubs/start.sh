#!/usr/bin/env bash
# Starts the program with its stand-ins: the cups-pdf printer and the licensing server on
# 127.0.0.1:8731, to which the built exe's config points.
set -e
cd "$(dirname "$0")/.."
bash stubs/printer.sh
dotnet build -v q src/Delivery_Label_Printer
bin=src/Delivery_Label_Printer/bin/Debug/net48
cp stubs/localhost.config $bin/Delivery_Label_Printer.exe.config
python3 stubs/licensing_server.py & server=$!
trap 'kill $server' EXIT
cd $bin && MONO_IOMAP=all mono Delivery_Label_Printer.exe
