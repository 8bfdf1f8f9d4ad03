#!/usr/bin/env bash
# Starts the program: the member service stand-in on 127.0.0.1 (port 5080, or $PORT), and once it
# answers, the app on the phone stand-in in the foreground (commands on standard input, e.g. piped in).
# The service's output (the sign-in codes it "sends" by SMS) shows here too. Stops the service at exit.
set -u
cd "$(dirname "$0")/.."
PORT="${PORT:-5080}"
url="http://127.0.0.1:$PORT"

dotnet run --project stubs/MembersApi --no-launch-profile -- --urls "$url" < /dev/null &
service=$!
trap 'kill $(pgrep -P $service) $service 2> /dev/null' EXIT

until (exec 3<> "/dev/tcp/127.0.0.1/$PORT") 2> /dev/null; do
    kill -0 $service 2> /dev/null || { echo "the member service did not start" >&2; exit 1; }
    sleep 0.5
done

IXROVEL_WEBAPI_URL="$url/api/" IXROVEL_RSS_URL="$url/rss" dotnet run --project stubs/AndroidHost -- "$@"
