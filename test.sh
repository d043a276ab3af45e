#!/usr/bin/env bash
# 测试：以新数据库在自己的端口上启动同一套站点（src 的副本），运行 pytest，退出时停止所启动的服务。
set -e
cd "$(dirname "$0")"
export RUN
RUN=$(mktemp -d /tmp/shoptest.XXXXXX)
chmod 755 "$RUN"  # nginx 的工作进程要能进入
trap 'kill $(cat "$RUN"/*.pid 2>/dev/null) 2>/dev/null; rm -rf "$RUN"' EXIT
mkdir -p "$RUN/site"
cp -r src/. "$RUN/site/"
rm -rf "$RUN/site/App_Data/shop.db" "$RUN/site/UpFile"
SITE="$RUN/site" PORT=8180 FCGI_PORT=9180 ./run.sh
SHOP_URL=http://127.0.0.1:8180 SHOP_DB="$RUN/site/App_Data/shop.db" python3 -m pytest -q tests
