#!/bin/bash
# Stand-in for the GitHub file host: stubs/serve.sh DIR PORT
# Writes DIR/version (URL and SHA-256 of DIR/update_test.exe) and serves DIR on 127.0.0.1:PORT.
cd "$1" || exit 1
echo "http://127.0.0.1:$2/update_test.exe $(sha256sum update_test.exe | cut -d' ' -f1)" > version
exec python3 -m http.server "$2" --bind 127.0.0.1
