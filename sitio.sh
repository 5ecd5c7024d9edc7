#!/usr/bin/env bash
# Reportes del archivo documentario.
#   bash sitio.sh start   instala lo que falta, compila, crea la base de datos la primera vez y arranca el sitio
#   bash sitio.sh test    lo mismo, con los datos de ejemplo cargados de nuevo, y pasa las pruebas
set -euo pipefail
cd "$(dirname "$0")"
raiz=$PWD
paquetes="mono-fastcgi-server4 mono-devel nginx-light postgresql"
dpkg -s $paquetes >/dev/null 2>&1 || { apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $paquetes; }

for proyecto in Caltavan stubs/*/; do dotnet build "$proyecto" -nologo -v q; done

service postgresql start
cargar() { PGPASSWORD=sgcpd PGOPTIONS='--client-min-messages=warning' psql -h 127.0.0.1 -U sgcpd -d sgcpd -v ON_ERROR_STOP=1 -qf db/sgcpd.sql; }
if ! su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname = 'sgcpd'\"" | grep -q 1; then
  su postgres -c "psql -q -c \"CREATE ROLE sgcpd LOGIN PASSWORD 'sgcpd'\" -c 'CREATE DATABASE sgcpd OWNER sgcpd'"
  cargar
elif [ "${1:-}" = test ]; then
  cargar
fi

pkill -f 'nginx -p .* -c conf/nginx.conf' || true
pkill -f fastcgi-mono-server4 || true
sleep 1
setsid nohup fastcgi-mono-server4 /applications=/:"$raiz/src" /socket=tcp:127.0.0.1:9000 >/tmp/sgcpd-mono.log 2>&1 </dev/null &
nginx -p "$raiz/" -c conf/nginx.conf
for i in $(seq 60); do
  curl -sf -o /dev/null "http://127.0.0.1:8080/ReporteDocumentos.aspx?usuario=archivo" && break
  sleep 2
done

if [ "${1:-}" = test ]; then
  dotnet test tests -nologo
else
  for pagina in ReporteDocumentos.aspx? ReportePrestamos.aspx? ReporteSolicitudes.aspx? "ReporteAsignaciones.aspx?IdPrestamo=1&IdTemp=83e4b178-9306-d3d1-c991-40df3827d600&"; do
    echo "http://127.0.0.1:8080/${pagina}usuario=archivo"
  done
fi
