#!/usr/bin/env bash
# Builds SDXGrid into the example site and serves it with Mono's FastCGI server behind nginx on 127.0.0.1:$PORT.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
dotnet build "$here/../src/SDXGrid.csproj" -o "$here/bin" -v q -nologo >&2
rm -rf "$here/sdxgrid" && cp -r "$here/../src/sdxgrid" "$here/sdxgrid"
temp=$(mktemp -d)
cat > "$temp/nginx.conf" <<CONF
daemon off; pid $temp/nginx.pid; events {}
http { access_log off; client_body_temp_path $temp; fastcgi_temp_path $temp; include /etc/nginx/mime.types;
  server { listen 127.0.0.1:$PORT; root $here; index Default.aspx;
    location / { include /etc/nginx/fastcgi_params; fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO ""; fastcgi_index Default.aspx; fastcgi_pass 127.0.0.1:$FCGI_PORT; } } }
CONF
fastcgi-mono-server4 /applications=/:"$here" /socket=tcp:127.0.0.1:$FCGI_PORT &
fcgi=$!
nginx -p "$temp" -c "$temp/nginx.conf" -e stderr &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$temp"' EXIT INT TERM
echo "SDXGrid example on http://127.0.0.1:$PORT/" >&2
wait -n
