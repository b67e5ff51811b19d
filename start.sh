#!/usr/bin/env bash
# 启动网站服务：编译 src/，启动 SQL Server 替身 (stubs/sqlserver.py)、fastcgi-mono-server4 和 nginx。
#   PORT=8080              nginx 监听 127.0.0.1 的端口
#   DATA_FILE=data/site.db 替身的 SQLite 数据文件（新文件按 db/schema.sql 建表）
# Ctrl-C 或 TERM 时停止它启动的进程。
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-8080}
data=${DATA_FILE:-$root/data/site.db}
site=$root/src
run=$(mktemp -d)
pids=()

stop() {
    trap - INT TERM EXIT
    [ ${#pids[@]} -gt 0 ] && kill "${pids[@]}" 2>/dev/null
    wait 2>/dev/null
    rm -rf "$run"
    exit 0
}
trap stop INT TERM EXIT

dotnet build "$site/SeldeTix.csproj" -nologo -v quiet

mkdir -p "$(dirname "$data")"
python3 "$root/stubs/sqlserver.py" "$root/db/schema.sql" "$data" --port 14330 &
pids+=($!)

fastcgi=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$fastcgi &
pids+=($!)

cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    client_max_body_size 4m;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fastcgi;
        }
    }
}
EOF
nginx -p "$run" -c "$run/nginx.conf" -e "$run/error.log" &
pids+=($!)

echo "service: http://127.0.0.1:$port/TelvovikWebSel.asmx"
wait
