-- Esquema y datos de ejemplo del módulo de reportes (PostgreSQL).
DROP SCHEMA public CASCADE;
CREATE SCHEMA public;

CREATE TABLE gerencia (idgerencia int PRIMARY KEY, descripcion text NOT NULL);
CREATE TABLE area (idarea int PRIMARY KEY, idgerencia int NOT NULL REFERENCES gerencia, descripcion text NOT NULL);
CREATE TABLE usuario (idusuario int PRIMARY KEY, login text NOT NULL UNIQUE, nombre text NOT NULL, rol text NOT NULL);
CREATE TABLE acceso (rol text NOT NULL, pagina text NOT NULL, PRIMARY KEY (rol, pagina));
CREATE TABLE parametro (tipo text NOT NULL, valor int NOT NULL, descripcion text NOT NULL, PRIMARY KEY (tipo, valor));
CREATE TABLE tipoproceso (idtipoproceso int PRIMARY KEY, descripcion text NOT NULL);
CREATE TABLE tipodocumento (idtipo int PRIMARY KEY, descripcion text NOT NULL);
CREATE TABLE archivo (idarchivo int PRIMARY KEY, descripcion text NOT NULL);
CREATE TABLE documento (
  iddocumento int PRIMARY KEY, iddocumento_temp uuid NOT NULL UNIQUE, anho text NOT NULL, codigo text NOT NULL,
  descripcion text NOT NULL, fecha date NOT NULL, idarchivo int NOT NULL REFERENCES archivo,
  idarea int NOT NULL REFERENCES area, idestado int NOT NULL, idtipo int NOT NULL REFERENCES tipodocumento,
  idtipoproceso int NOT NULL REFERENCES tipoproceso);
CREATE TABLE prestamo (idprestamo int PRIMARY KEY, iddocumento int NOT NULL REFERENCES documento,
  idusuario int NOT NULL REFERENCES usuario, idestado int NOT NULL, fecha date NOT NULL);
CREATE TABLE solicitud (idsolicitud int PRIMARY KEY, iddocumento int NOT NULL REFERENCES documento,
  idusuario int NOT NULL REFERENCES usuario, idestado int NOT NULL, fecha date NOT NULL);
CREATE TABLE documentoadjunto_temp (iddocumentoadjunto_temp serial PRIMARY KEY,
  iddocumento_temp uuid NOT NULL REFERENCES documento (iddocumento_temp),
  nombrearchivo text NOT NULL, nombreinterno text NOT NULL, ruta text NOT NULL);

INSERT INTO gerencia VALUES (1, 'Administración'), (2, 'Operaciones');
INSERT INTO area VALUES (1, 1, 'Contabilidad'), (2, 1, 'Logística'), (3, 2, 'Mantenimiento'), (4, 2, 'Producción');
INSERT INTO usuario VALUES (1, 'archivo', 'Ana Archivo', 'Archivo'), (2, 'jperez', 'Juan Pérez', 'Usuario'),
  (3, 'invitado', 'Iván Invitado', 'Invitado');
INSERT INTO acceso SELECT r, p || '.aspx' FROM unnest(ARRAY['Archivo', 'Usuario']) r,
  unnest(ARRAY['ReporteDocumentos', 'ReportePrestamos', 'ReporteSolicitudes', 'ReporteAsignaciones']) p;
INSERT INTO parametro VALUES ('ESTADO', 1, 'Activo'), ('ESTADO', 2, 'Inactivo'),
  ('Documento_Prestamo', 1, 'Prestado'), ('Documento_Prestamo', 2, 'Devuelto'),
  ('Documento_Solicitud', 1, 'Pendiente'), ('Documento_Solicitud', 2, 'Atendida');
INSERT INTO tipoproceso VALUES (1, 'Compras'), (2, 'Contratos');
INSERT INTO tipodocumento VALUES (1, 'Carta'), (2, 'Informe'), (3, 'Memorando');
INSERT INTO archivo VALUES (1, 'Archivo Central'), (2, 'Archivo de Planta');

-- 30 documentos, del 2023 al 2025; el área, el archivo, el tipo y el estado van rotando.
INSERT INTO documento SELECT i, md5('doc' || i)::uuid, extract(year FROM f)::text, 'DOC-' || lpad(i::text, 3, '0'),
  (ARRAY['Contrato', 'Factura', 'Informe'])[1 + i % 3] || ' ' || i, f, 1 + i % 2, 1 + i % 4, 1 + i / 20,
  1 + i % 3, 1 + i / 16
FROM generate_series(1, 30) i, LATERAL (SELECT date '2023-01-10' + i * 30 AS f) x;
INSERT INTO prestamo SELECT i, i, 1 + i % 2, 1 + i / 15, date '2024-01-05' + i * 10 FROM generate_series(1, 24) i;
INSERT INTO solicitud SELECT i, 31 - i, 1 + i % 2, 1 + i / 13, date '2024-02-01' + i * 7 FROM generate_series(1, 24) i;
INSERT INTO documentoadjunto_temp (iddocumento_temp, nombrearchivo, nombreinterno, ruta)
SELECT d.iddocumento_temp, 'anexo' || i || '.pdf', 'anexo' || i || '.pdf', 'Adjuntos/anexo' || i || '.pdf'
FROM generate_series(1, 12) i JOIN documento d ON d.iddocumento = 1 + i / 12;
