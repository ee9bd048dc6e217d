#!/bin/bash
# Serves the WAHIO site on 127.0.0.1: mono's FastCGI server (on port + 1) behind nginx, with the
# stand-in from stubs/ in the site's bin folder. Usage: ./start.sh [port], 8080 by default.
set -e
cd "$(dirname "$0")"
PORT=${1:-8080}
SITE=$PWD/WAHIO
RUN=$(mktemp -d)
cp stubs/bin/Debug/LocisStub.dll "$SITE/bin/"
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    location = / {
      rewrite ^ /Default.aspx last;
    }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_buffering off;
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:$((PORT + 1)) &
FASTCGI=$!
nginx -p "$RUN" -e "$RUN/error.log" -c "$RUN/nginx.conf" -g 'daemon off;' &
NGINX=$!
trap 'kill $FASTCGI $NGINX; rm -rf "$RUN"' EXIT
trap exit TERM INT
echo "WAHIO is at http://127.0.0.1:$PORT/"
wait
