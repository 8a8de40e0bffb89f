-- Stand-in for SQL Server: what every database of the stand-in holds (run once in PostgreSQL's template1).
-- T-SQL compares bit columns with 0 and 1: let integers stand for booleans.
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
-- T-SQL joins strings with +.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE FUNCTION dbo.newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
CREATE FUNCTION dbo.getdate() RETURNS timestamp LANGUAGE sql AS 'SELECT localtimestamp';
CREATE FUNCTION dbo.db_name() RETURNS text LANGUAGE sql AS 'SELECT current_database()::text';
CREATE FUNCTION dbo.db_name(integer) RETURNS text LANGUAGE sql AS 'SELECT datname::text FROM pg_database WHERE oid = $1';
CREATE FUNCTION dbo.db_id(text) RETURNS integer LANGUAGE sql AS 'SELECT oid::int FROM pg_database WHERE lower(datname) = lower($1)';
CREATE FUNCTION dbo.object_id(text) RETURNS integer LANGUAGE sql AS
  'SELECT c.oid::int FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname NOT IN (''pg_catalog'', ''information_schema'') AND lower(c.relname) = lower(regexp_replace($1, ''^.*[.]'', ''''))  LIMIT 1';
CREATE VIEW sys.databases AS
  SELECT datname::text AS name, oid::int AS database_id, 'SIMPLE'::text AS recovery_model_desc, 'ONLINE'::text AS state_desc
  FROM pg_database WHERE datname NOT IN ('postgres', 'template0', 'template1');
CREATE VIEW sys.master_files AS
  SELECT oid::int AS database_id, 0 AS type, datname::text AS name, ('/var/opt/mssql/data/' || datname || '.mdf')::text AS physical_name
  FROM pg_database;
CREATE VIEW sys.tables AS
  SELECT c.relname::text AS name, c.oid::int AS object_id, n.oid::int AS schema_id FROM pg_class c
  JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind = 'r' AND n.nspname = 'dbo';
CREATE VIEW sys.objects AS
  SELECT c.relname::text AS name, c.oid::int AS object_id, CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END::text AS type
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE c.relkind IN ('r', 'v') AND n.nspname = 'dbo'
  UNION ALL SELECT proname::text, oid::int, 'P' FROM pg_proc WHERE pronamespace = 'dbo'::regnamespace;
-- Procedures are kept as T-SQL text and run by the stand-in itself; views keep their T-SQL text for BACKUP.
CREATE TABLE sys.modules (name text PRIMARY KEY, kind text NOT NULL, params text NOT NULL, body text NOT NULL);
-- rowversion columns: 8 bytes from one counter per database, renewed on every UPDATE of the row.
CREATE SEQUENCE sys.rowversion;
CREATE FUNCTION sys.touch_rowversion() RETURNS trigger LANGUAGE plpgsql AS
  'BEGIN NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], ''\x'' || encode(int8send(nextval(''sys.rowversion'')), ''hex''))); RETURN NEW; END';
-- tinyint: a smallint domain, so that result columns of that type go out as tinyint.
CREATE DOMAIN public.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
