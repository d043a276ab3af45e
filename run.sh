#!/usr/bin/env bash
# 启动商城后台：nginx（代替 IIS）经 FastCGI 交给 fastcgi-mono-server4，数据库为 SQLite（代替 SQL Server）。
# 缺少的 Debian 包先安装；数据库不存在时由 src/App_Data/shop.sql 生成。服务在后台运行，日志在 $RUN 下。
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
SITE=${SITE:-$PWD/src}
RUN=${RUN:-$PWD/.run}

missing=""
for pkg in nginx-light mono-fastcgi-server4 mono-mcs libmono-sqlite4.0-cil sqlite3; do
    dpkg -s "$pkg" >/dev/null 2>&1 || missing="$missing $pkg"
done
if [ -n "$missing" ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

mkdir -p "$RUN/tmp"
for f in "$RUN"/*.pid; do
    [ -e "$f" ] && kill "$(cat "$f")" 2>/dev/null || true
    rm -f "$f"
done
[ -e "$SITE/App_Data/shop.db" ] || sqlite3 "$SITE/App_Data/shop.db" < "$SITE/App_Data/shop.sql"

cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx-master.pid;
error_log $RUN/nginx-error.log;
events {}
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    client_max_body_size 10m;
    charset utf-8;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF

fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT > "$RUN/mono.log" 2>&1 &
echo $! > "$RUN/mono.pid"
nginx -c "$RUN/nginx.conf" -p "$RUN" > "$RUN/nginx.log" 2>&1 &
echo $! > "$RUN/nginx.pid"

URL="http://127.0.0.1:$PORT/admin/Login.aspx"
for i in $(seq 1 120); do
    if [ "$(curl -s -o /dev/null -w '%{http_code}' "$URL")" = "200" ]; then
        echo "商城后台已启动：$URL （admin / admin）"
        echo "停止：kill \$(cat $RUN/*.pid)"
        exit 0
    fi
    sleep 1
done
echo "站点没有启动，见 $RUN 下的日志" >&2
exit 1
