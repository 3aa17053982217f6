#!/bin/bash
# End-to-end: build, index a temp folder, compare screen and info.txt with md5sum.
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/src" --nologo -v q
t=$(mktemp -d); trap 'rm -rf "$t"' EXIT
mkdir -p "$t/a/b c" "$t/d"
echo root > "$t/top.txt"
: > "$t/a/empty"
printf '\0\377\1bin' > "$t/a/b c/bin file.dat"
echo hi > "$t/d/x.txt"
out=$(cd "$t" && dotnet "$root/src/bin/Debug/net10.0/ResourceAnalysisTool.dll" < /dev/null)
want=$(cd "$t" && for f in a/empty "a/b c/bin file.dat" d/x.txt; do
  echo "$f|$(md5sum < "$f" | cut -c1-32 | tr a-f A-F)"; done | sort)
file=$(sed '1s/^\xEF\xBB\xBF//' "$t/info.txt" | sort)
screen=$(grep '|' <<< "$out" | sort)
if [ "$file" != "$want" ] || [ "$screen" != "$want" ]; then
  printf 'want:\n%s\nfile:\n%s\nscreen:\n%s\n0 passed, 1 failed\n' "$want" "$file" "$screen"; exit 1
fi
echo "1 passed, 0 failed"
