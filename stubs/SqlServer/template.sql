-- Stand-in for SQL Server: what every database of the stand-in holds (run once in PostgreSQL's template1).
-- T-SQL compares bit columns with 0 and 1: let integers stand for booleans.
UPDATE pg_cast SET castcontext = 'i' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
-- T-SQL joins strings with +.
CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;
CREATE FUNCTION dbo.newid() RETURNS uuid LANGUAGE sql AS 'SELECT gen_random_uuid()';
-- GETDATE() in SQL Server's datetime steps of 1/300 s, as datetime parameters arrive (LINQ to SQL's update checks compare them).
CREATE FUNCTION dbo.getdate() RETURNS timestamp LANGUAGE sql AS
  'SELECT date_trunc(''second'', t) + round((extract(microseconds FROM t)::numeric % 1000000) * 0.0003) * interval ''1 second'' / 300 FROM (SELECT localtimestamp AS t) s';
CREATE FUNCTION dbo.db_name() RETURNS text LANGUAGE sql AS 'SELECT current_database()::text';
CREATE FUNCTION dbo.db_name(integer) RETURNS text LANGUAGE sql AS 'SELECT datname::text FROM pg_database WHERE oid = $1';
CREATE FUNCTION dbo.db_id(text) RETURNS integer LANGUAGE sql AS 'SELECT oid::int FROM pg_database WHERE lower(datname) = lower($1)';
CREATE FUNCTION dbo.object_id(text) RETURNS integer LANGUAGE sql AS
  'SELECT c.oid::int FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname NOT IN (''pg_catalog'', ''information_schema'') AND lower(c.relname) = lower(translate(regexp_replace($1, ''^.*[.]'', ''''), ''[]'', ''''))  LIMIT 1';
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
-- sys.all_objects: names compare without case, as under SQL Server's default collation.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE VIEW sys.all_objects AS SELECT name::citext AS name, object_id, type FROM sys.objects;
-- INFORMATION_SCHEMA.TABLES (the stand-in reads sys.information_schema_tables for it): the tables and views of dbo, names compared without case.
CREATE VIEW sys.information_schema_tables AS SELECT table_catalog::citext AS table_catalog, table_schema::citext AS table_schema,
  table_name::citext AS table_name, table_type::text AS table_type FROM information_schema.tables WHERE table_schema = 'dbo';
-- The old catalog views (sysdatabases, sysobjects, syscolumns with SQL Server's xtype numbers of the common types).
CREATE VIEW public.sysdatabases AS SELECT name, database_id AS dbid FROM sys.databases;
CREATE VIEW public.sysobjects AS SELECT object_id AS id, name, type AS xtype FROM sys.objects;
CREATE VIEW public.syscolumns AS
  SELECT a.attrelid::int AS id, a.attname::text AS name, CASE a.atttypid WHEN 23 THEN 56 WHEN 20 THEN 127 WHEN 21 THEN 52 WHEN 16 THEN 104
    WHEN 1114 THEN 61 WHEN 2950 THEN 36 WHEN 17 THEN 165 ELSE 231 END AS xtype FROM pg_attribute a WHERE a.attnum > 0 AND NOT a.attisdropped;
-- SUM with SQL Server's result types (int for int, smallint and tinyint; bigint for bigint): the stand-in calls it tsum.
CREATE AGGREGATE dbo.tsum(integer) (SFUNC = int4pl, STYPE = integer);
CREATE FUNCTION dbo.tsum_add(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE COALESCE($1, 0) + $2 END';
CREATE AGGREGATE dbo.tsum(smallint) (SFUNC = dbo.tsum_add, STYPE = integer);
CREATE AGGREGATE dbo.tsum(bigint) (SFUNC = int8pl, STYPE = bigint);
CREATE AGGREGATE dbo.tsum(numeric) (SFUNC = numeric_add, STYPE = numeric);
CREATE AGGREGATE dbo.tsum(double precision) (SFUNC = float8pl, STYPE = double precision);
CREATE AGGREGATE dbo.tsum(real) (SFUNC = float4pl, STYPE = real);
-- Procedures are kept as T-SQL text and run by the stand-in itself; views keep their T-SQL text for BACKUP.
CREATE TABLE sys.modules (name text PRIMARY KEY, kind text NOT NULL, params text NOT NULL, body text NOT NULL);
-- rowversion columns: 8 bytes from one counter per database, renewed on every UPDATE of the row.
CREATE SEQUENCE sys.rowversion;
CREATE FUNCTION sys.touch_rowversion() RETURNS trigger LANGUAGE plpgsql AS
  'BEGIN NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], ''\x'' || encode(int8send(nextval(''sys.rowversion'')), ''hex''))); RETURN NEW; END';
-- tinyint: a smallint domain, so that result columns of that type go out as tinyint.
CREATE DOMAIN public.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
