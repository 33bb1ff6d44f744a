-- Stand-in for Microsoft SQL Server: the SQL Server catalog (SQL Server 2000 system tables)
-- as views over PostgreSQL's own catalog, and the few T-SQL functions and operators the
-- program's SQL uses. Run in every database. User objects live in schema dbo, and so do the
-- system tables (dbo owns them in SQL Server 2000); functions, types and operators live in sys.
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;
SET search_path = sys, pg_catalog;
SET check_function_bodies = off;

-- SQL Server type names that take no length
DO $$ BEGIN
  IF to_regtype('sys.datetime') IS NULL THEN
    CREATE DOMAIN sys.datetime AS timestamp(3);
    CREATE DOMAIN sys.smalldatetime AS timestamp(0);
    CREATE DOMAIN sys.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
    CREATE DOMAIN sys.ntext AS text;
    CREATE DOMAIN sys.image AS bytea;
    CREATE DOMAIN sys.uniqueidentifier AS uuid;
    CREATE DOMAIN sys.smallmoney AS numeric(10,4);
    CREATE DOMAIN sys.sysname AS varchar(128);
  END IF;
END $$;

-- bit columns take 1 and 0 as SQL Server does
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'int4'::regtype AND casttarget = 'bool'::regtype;
CREATE OR REPLACE FUNCTION sys.bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION sys.bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '+' AND oprnamespace = 'sys'::regnamespace) THEN
    CREATE OPERATOR sys.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = pg_catalog.textcat);
    CREATE OPERATOR sys.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = sys.bool_eq_int);
    CREATE OPERATOR sys.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = sys.bool_ne_int);
  END IF;
END $$;

-- the uid of a schema: dbo 1 (the bootstrap superuser), sys 4, others their oid
CREATE OR REPLACE FUNCTION sys.schema_uid(nsp name, nspoid oid) RETURNS int LANGUAGE sql IMMUTABLE AS
  'SELECT CASE nsp WHEN ''dbo'' THEN 1 WHEN ''sys'' THEN 4 ELSE nspoid::int END';
CREATE OR REPLACE FUNCTION sys.is_system_table(relname name) RETURNS boolean LANGUAGE sql IMMUTABLE AS
  $$SELECT relname IN ('sysobjects', 'syscolumns', 'systypes', 'syscomments', 'sysusers', 'sysdatabases', 'sysfiles', 'sysfulltextcatalogs')$$;

-- T-SQL functions
CREATE OR REPLACE FUNCTION sys.getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE OR REPLACE FUNCTION sys.isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT coalesce($1, $2)';
CREATE OR REPLACE FUNCTION sys.len(text) RETURNS int LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION sys.charindex(text, text, int DEFAULT 1) RETURNS int LANGUAGE sql IMMUTABLE AS
  'SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION sys.db_name() RETURNS varchar(128) LANGUAGE sql STABLE AS 'SELECT current_database()::varchar(128)';
CREATE OR REPLACE FUNCTION sys.user_name() RETURNS varchar(128) LANGUAGE sql STABLE AS
  'SELECT CASE WHEN r.oid = 10 THEN ''dbo'' ELSE r.rolname END::varchar(128) FROM pg_roles r WHERE r.rolname = current_user';

-- the SQL Server type of a PostgreSQL column or parameter type
CREATE OR REPLACE FUNCTION sys.sqltype(typid oid, typmod int, OUT name varchar(128), OUT xtype smallint,
  OUT xusertype smallint, OUT length smallint, OUT prec smallint, OUT scale smallint) LANGUAGE plpgsql STABLE AS $$
DECLARE t pg_type; base oid := typid;
BEGIN
  SELECT * INTO t FROM pg_type WHERE oid = typid;
  IF t.typtype = 'd' AND t.typnamespace = 'sys'::regnamespace THEN
    name := t.typname;
  ELSIF t.typtype = 'd' THEN
    SELECT s.xtype, s.length, s.prec, s.scale INTO xtype, length, prec, scale FROM sys.sqltype(t.typbasetype, t.typtypmod) s;
    name := t.typname; xusertype := (typid::int8 % 32000)::smallint + 256;
    RETURN;
  ELSE
    name := CASE t.typname WHEN 'bool' THEN 'bit' WHEN 'int2' THEN 'smallint' WHEN 'int4' THEN 'int' WHEN 'int8' THEN 'bigint'
      WHEN 'numeric' THEN 'decimal' WHEN 'float4' THEN 'real' WHEN 'float8' THEN 'float' WHEN 'money' THEN 'money'
      WHEN 'varchar' THEN 'varchar' WHEN 'bpchar' THEN 'char' WHEN 'text' THEN 'text' WHEN 'name' THEN 'sysname'
      WHEN 'bytea' THEN 'varbinary' WHEN 'timestamp' THEN 'datetime2' WHEN 'timestamptz' THEN 'datetimeoffset'
      WHEN 'date' THEN 'date' WHEN 'time' THEN 'time' WHEN 'uuid' THEN 'uniqueidentifier' WHEN 'xml' THEN 'xml'
      ELSE 'sql_variant' END;
  END IF;
  SELECT s.xtype, s.length, s.prec, s.scale INTO xtype, length, prec, scale FROM sys.basetypes s WHERE s.name = sqltype.name;
  xusertype := CASE WHEN sqltype.name = 'sysname' THEN 256 ELSE xtype END;
  IF sqltype.name IN ('varchar', 'char') THEN
    length := CASE WHEN typmod > 4 THEN typmod - 4 ELSE -1 END; prec := length;
  ELSIF sqltype.name = 'varbinary' THEN
    length := -1; prec := -1;
  ELSIF sqltype.name = 'decimal' AND typmod > 4 THEN
    prec := ((typmod - 4) >> 16) & 65535; scale := (typmod - 4) & 65535;
    length := CASE WHEN prec <= 9 THEN 5 WHEN prec <= 19 THEN 9 WHEN prec <= 28 THEN 13 ELSE 17 END;
  END IF;
END $$;

-- the SQL Server base types that PostgreSQL holds
CREATE OR REPLACE VIEW sys.basetypes AS
SELECT s.name::varchar(128) AS name, s.xtype::smallint AS xtype, 0::smallint AS status,
  (CASE WHEN s.name = 'sysname' THEN 256 ELSE s.xtype END)::smallint AS xusertype, s.length::smallint AS length,
  s.prec::smallint AS prec, s.scale::smallint AS scale, 0 AS tdefault, 0 AS domain, 4 AS uid,
  s.variable::boolean AS variable, true AS allownulls, s.xtype::smallint AS type, 0::int AS collationid
FROM (VALUES ('image', 34, 16, 0, 0, 0, 'sys.image'), ('text', 35, 16, 0, 0, 0, 'text'), ('uniqueidentifier', 36, 16, 0, 0, 0, 'sys.uniqueidentifier'),
  ('date', 40, 3, 10, 0, 0, 'date'), ('time', 41, 5, 16, 7, 0, 'time'), ('datetime2', 42, 8, 27, 7, 0, 'timestamp'),
  ('datetimeoffset', 43, 10, 34, 7, 0, 'timestamptz'), ('tinyint', 48, 1, 3, 0, 0, 'sys.tinyint'), ('smallint', 52, 2, 5, 0, 0, 'int2'),
  ('int', 56, 4, 10, 0, 0, 'int4'), ('smalldatetime', 58, 4, 16, 0, 0, 'sys.smalldatetime'), ('real', 59, 4, 24, 0, 0, 'float4'),
  ('money', 60, 8, 19, 4, 0, 'money'), ('datetime', 61, 8, 23, 3, 0, 'sys.datetime'), ('float', 62, 8, 53, 0, 0, 'float8'),
  ('sql_variant', 98, 8016, 0, 0, 0, 'text'), ('ntext', 99, 16, 0, 0, 0, 'sys.ntext'), ('bit', 104, 1, 1, 0, 0, 'bool'),
  ('decimal', 106, 17, 38, 0, 0, 'numeric'), ('numeric', 108, 17, 38, 0, 0, 'numeric'), ('smallmoney', 122, 4, 10, 4, 0, 'sys.smallmoney'),
  ('bigint', 127, 8, 19, 0, 0, 'int8'), ('varbinary', 165, 8000, 8000, 0, 1, 'bytea'), ('varchar', 167, 8000, 8000, 0, 1, 'varchar'),
  ('binary', 173, 8000, 8000, 0, 0, 'bytea'), ('char', 175, 8000, 8000, 0, 0, 'bpchar'), ('nvarchar', 231, 8000, 4000, 0, 1, 'varchar'),
  ('nchar', 239, 8000, 4000, 0, 0, 'bpchar'), ('xml', 241, -1, 0, 0, 0, 'xml'), ('sysname', 231, 256, 128, 0, 1, 'sys.sysname'))
  AS s(name, xtype, length, prec, scale, variable, pgtype)
WHERE to_regtype(s.pgtype) IS NOT NULL;

-- types: the base types and the user's domains
CREATE OR REPLACE VIEW dbo.systypes AS
SELECT * FROM sys.basetypes
UNION ALL
SELECT t.typname::varchar(128), b.xtype, 0::smallint, ((t.oid::int8 % 32000) + 256)::smallint, b.length, b.prec, b.scale, 0, 0, sys.schema_uid(n.nspname, n.oid),
  false, NOT t.typnotnull, b.xtype, 0
FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace CROSS JOIN LATERAL sys.sqltype(t.typbasetype, t.typtypmod) b
WHERE t.typtype = 'd' AND n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema');

-- users, roles and schemas: public, the schemas as their owners (dbo and sys), the roles
CREATE OR REPLACE VIEW dbo.sysusers AS
SELECT 0::int AS uid, 0::smallint AS status, 'public'::varchar(128) AS name, NULL::bytea AS sid, NULL::timestamp AS createdate,
  NULL::timestamp AS updatedate, 0::int AS gid, 0 AS hasdbaccess, 0 AS islogin, 0 AS isntname, 0 AS isntgroup, 0 AS isntuser,
  0 AS issqluser, 0 AS isaliased, 1 AS issqlrole, 0 AS isapprole
UNION ALL
SELECT sys.schema_uid(n.nspname, n.oid), 0::smallint, n.nspname::varchar(128), decode(lpad(to_hex(n.nspowner::int), 8, '0'), 'hex'), NULL, NULL,
  0, (n.nspname = 'dbo')::int, (n.nspname = 'dbo')::int, 0, 0, 0, (n.nspname = 'dbo')::int, 0, 0, 0
FROM pg_namespace n
WHERE n.nspname NOT IN ('pg_catalog', 'pg_toast', 'public') AND n.nspname NOT LIKE 'pg_temp%' AND n.nspname NOT LIKE 'pg_toast%'
UNION ALL
SELECT r.oid::int, 0::smallint, r.rolname::varchar(128), decode(lpad(to_hex(r.oid::int), 8, '0'), 'hex'), NULL, NULL,
  0, has_database_privilege(r.oid, current_database(), 'CONNECT')::int, r.rolcanlogin::int, 0, 0, 0,
  r.rolcanlogin::int, 0, (NOT r.rolcanlogin)::int, 0
FROM pg_roles r WHERE r.oid <> 10;

-- the databases of this server
CREATE OR REPLACE VIEW dbo.sysdatabases AS
SELECT d.datname::varchar(128) AS name, d.oid::int AS dbid, decode(lpad(to_hex(d.datdba::int), 8, '0'), 'hex') AS sid, 0::smallint AS mode,
  (CASE WHEN d.datallowconn THEN 0 ELSE 512 END) AS status, 0 AS status2,
  (pg_stat_file('base/' || d.oid || '/PG_VERSION', true)).modification::timestamp(3) AS crdate, 0 AS category, 80::smallint AS cmptlevel,
  (current_setting('data_directory') || '/base/' || d.oid)::varchar(260) AS filename, 0::smallint AS version
FROM pg_database d
WHERE NOT d.datistemplate AND d.datname <> 'postgres' AND d.datname NOT LIKE '%.detached';

-- the objects of this database
CREATE OR REPLACE VIEW dbo.sysobjects AS
SELECT o.name::varchar(128) AS name, o.id::int AS id, o.xtype::char(2) AS xtype,
  sys.schema_uid(o.nsp, o.nspoid) AS uid, 0::smallint AS info,
  (CASE WHEN o.xtype = 'S' THEN -1073741824 ELSE 0 END) AS status, 0 AS base_schema_ver, 0 AS replinfo, o.parent::int AS parent_obj,
  (SELECT crdate FROM dbo.sysdatabases WHERE name = current_database()) AS crdate, 0::smallint AS ftcatid, 0 AS schema_ver,
  0 AS stats_schema_ver, trim(o.xtype)::char(2) AS type, 0::smallint AS userstat, 0::smallint AS sysstat, 0::smallint AS indexdel,
  NULL::timestamp(3) AS refdate, 0 AS version, 0 AS deltrig, 0 AS instrig, 0 AS updtrig, 0 AS seltrig,
  (CASE WHEN o.xtype = 'S' THEN 2 ELSE 0 END) AS category, 0::smallint AS cache
FROM (
  SELECT c.relname AS name, c.oid AS id,
    CASE WHEN n.nspname = 'dbo' AND sys.is_system_table(c.relname) THEN 'S' WHEN c.relkind IN ('v', 'm') THEN 'V' ELSE 'U' END AS xtype,
    n.nspname AS nsp, n.oid AS nspoid, 0::oid AS parent
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE c.relkind IN ('r', 'p', 'v', 'm') AND n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema', 'pg_toast')
    AND n.nspname NOT LIKE 'pg_temp%' AND n.nspname NOT LIKE 'pg_toast%'
  UNION ALL
  SELECT p.proname, p.oid, CASE WHEN p.prokind = 'p' THEN 'P' WHEN p.proretset THEN 'TF' ELSE 'FN' END, n.nspname, n.oid, 0
  FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
  WHERE n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema') AND p.prokind IN ('f', 'p')
  UNION ALL
  SELECT k.conname, k.oid, CASE k.contype WHEN 'p' THEN 'PK' WHEN 'u' THEN 'UQ' WHEN 'f' THEN 'F' ELSE 'C' END, n.nspname, n.oid, k.conrelid
  FROM pg_constraint k JOIN pg_namespace n ON n.oid = k.connamespace
  WHERE k.contype IN ('p', 'u', 'f', 'c') AND k.conrelid <> 0 AND n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema')
  UNION ALL
  SELECT 'DF_' || c.relname || '_' || a.attname, d.oid, 'D', n.nspname, n.oid, d.adrelid
  FROM pg_attrdef d JOIN pg_class c ON c.oid = d.adrelid JOIN pg_namespace n ON n.oid = c.relnamespace
    JOIN pg_attribute a ON a.attrelid = d.adrelid AND a.attnum = d.adnum
  WHERE n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema')
  UNION ALL
  SELECT t.tgname, t.oid, 'TR', n.nspname, n.oid, t.tgrelid
  FROM pg_trigger t JOIN pg_class c ON c.oid = t.tgrelid JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE NOT t.tgisinternal
) o;

-- columns of tables and views, and parameters of functions (named with @ as SQL Server keeps them)
CREATE OR REPLACE VIEW dbo.syscolumns AS
SELECT a.attname::varchar(128) AS name, c.oid::int AS id, t.xtype::smallint AS xtype, 0::smallint AS typestat, t.xusertype,
  t.length, t.prec AS xprec, t.scale AS xscale, a.attnum::smallint AS colid, 0::smallint AS xoffset, 0::smallint AS bitpos, 0::smallint AS reserved,
  (CASE WHEN a.attidentity <> '' THEN 1 ELSE 0 END)::smallint AS colstat, coalesce(d.oid::int, 0) AS cdefault, 0 AS domain,
  0::smallint AS number, a.attnum::smallint AS colorder, NULL::bytea AS autoval, 0::smallint AS offset, 0 AS collationid, 0::smallint AS language,
  ((CASE WHEN a.attnotnull THEN 0 ELSE 8 END) + (CASE WHEN a.attidentity <> '' THEN 128 ELSE 0 END))::smallint AS status,
  t.xtype::smallint AS type, t.xusertype AS usertype, t.prec, t.scale, (a.attgenerated <> '')::int AS iscomputed, 0 AS isoutparam,
  (NOT a.attnotnull)::int AS isnullable,
  (CASE WHEN a.attcollation NOT IN (0, 100, 950) THEN (SELECT collname FROM pg_collation WHERE oid = a.attcollation) END)::varchar(128) AS collation
FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid CROSS JOIN LATERAL sys.sqltype(a.atttypid, a.atttypmod) t
  LEFT JOIN pg_attrdef d ON d.adrelid = a.attrelid AND d.adnum = a.attnum
WHERE a.attnum > 0 AND NOT a.attisdropped AND c.oid IN (SELECT id FROM dbo.sysobjects WHERE xtype IN ('U', 'S', 'V'))
UNION ALL
SELECT ('@' || coalesce(p.proargnames[g.i], 'p' || g.i))::varchar(128), p.oid::int, t.xtype, 0::smallint, t.xusertype, t.length, t.prec, t.scale,
  g.i::smallint, 0::smallint, 0::smallint, 0::smallint, 0::smallint, 0, 0, 1::smallint, g.i::smallint, NULL, 0::smallint, 0, 0::smallint,
  8::smallint, t.xtype, t.xusertype, t.prec, t.scale, 0, (coalesce(p.proargmodes[g.i], 'i') IN ('o', 'b'))::int, 1, NULL
FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
  CROSS JOIN LATERAL unnest(coalesce(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY g(typ, i)
  CROSS JOIN LATERAL sys.sqltype(g.typ, -1) t
WHERE n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema') AND coalesce(p.proargmodes[g.i], 'i') <> 't';

-- the source text of views, functions, procedures, triggers, defaults and checks: the T-SQL the
-- stand-in kept as the object's comment, else PostgreSQL's own text
CREATE OR REPLACE VIEW dbo.syscomments AS
SELECT s.id::int AS id, 0::smallint AS number, g.n::smallint AS colid, 0::smallint AS status, 0::smallint AS texttype,
  0::smallint AS language, 0::boolean AS encrypted, 0::boolean AS compressed,
  substr(s.src, (g.n - 1) * 4000 + 1, 4000)::varchar(4000) AS text
FROM (
  SELECT c.oid AS id, coalesce(obj_description(c.oid, 'pg_class'), 'CREATE VIEW ' || quote_ident(c.relname) || ' AS' || chr(10) || pg_get_viewdef(c.oid)) AS src
  FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
  WHERE c.relkind = 'v' AND n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema')
  UNION ALL
  SELECT p.oid, coalesce(obj_description(p.oid, 'pg_proc'), pg_get_functiondef(p.oid))
  FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
  WHERE n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema') AND p.prokind IN ('f', 'p')
  UNION ALL
  SELECT d.oid, '(' || regexp_replace(pg_get_expr(d.adbin, d.adrelid), '::[a-z ]+(\([0-9, ]+\))?', '', 'g') || ')'
  FROM pg_attrdef d
  UNION ALL
  SELECT k.oid, regexp_replace(pg_get_expr(k.conbin, k.conrelid), '::[a-z ]+(\([0-9, ]+\))?', '', 'g')
  FROM pg_constraint k WHERE k.contype = 'c' AND k.conrelid <> 0
  UNION ALL
  SELECT t.oid, coalesce(obj_description(t.oid, 'pg_trigger'), pg_get_triggerdef(t.oid)) FROM pg_trigger t WHERE NOT t.tgisinternal
) s CROSS JOIN LATERAL generate_series(1, greatest(1, (length(s.src) + 3999) / 4000)) g(n)
WHERE s.id IN (SELECT id FROM dbo.sysobjects);

-- full-text catalogs: the text search configurations of this database
CREATE OR REPLACE VIEW dbo.sysfulltextcatalogs AS
SELECT c.oid::int AS ftcatid, c.cfgname::varchar(128) AS name, 0::smallint AS status, NULL::varchar(260) AS path
FROM pg_ts_config c JOIN pg_namespace n ON n.oid = c.cfgnamespace
WHERE n.nspname NOT IN ('sys', 'pg_catalog', 'information_schema');

-- the files of this database: its folder under base, and the write-ahead log as the log file
CREATE OR REPLACE VIEW dbo.sysfiles AS
SELECT 1::smallint AS fileid, 1::smallint AS groupid, (pg_database_size(current_database()) / 8192)::int AS size, -1 AS maxsize,
  10 AS growth, (2 | 1048576) AS status, 0 AS perf, current_database()::varchar(128) AS name,
  (current_setting('data_directory') || '/base/' || (SELECT oid FROM pg_database WHERE datname = current_database()))::varchar(260) AS filename
UNION ALL
SELECT 2::smallint, 0::smallint, (coalesce((SELECT sum(size) FROM pg_ls_waldir()), 0) / 8192)::int, -1, 10, (2 | 64 | 1048576), 0,
  (current_database() || '_log')::varchar(128), (current_setting('data_directory') || '/pg_wal')::varchar(260);

CREATE OR REPLACE FUNCTION sys.columnproperty(id int, col text, property text) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT CASE lower(property)
    WHEN 'isidentity' THEN c.colstat & 1
    WHEN 'allowsnull' THEN c.isnullable
    WHEN 'iscomputed' THEN c.iscomputed
    WHEN 'precision' THEN c.prec
    WHEN 'scale' THEN c.scale
    WHEN 'isoutparam' THEN c.isoutparam
    END
  FROM dbo.syscolumns c WHERE c.id = columnproperty.id AND c.name = col
$$;

-- T-SQL LIKE (%, _, [set], [^set], no case) as a regular expression, for the operators ~~~ and !~~~
CREATE OR REPLACE FUNCTION sys.tlike(val text, pattern text) RETURNS boolean LANGUAGE plpgsql IMMUTABLE STRICT AS $$
DECLARE re text := '^'; i int := 1; ch text; j int;
BEGIN
  WHILE i <= length(pattern) LOOP
    ch := substr(pattern, i, 1);
    IF ch = '%' THEN re := re || '.*';
    ELSIF ch = '_' THEN re := re || '.';
    ELSIF ch = '[' AND strpos(substr(pattern, i + 2), ']') > 0 THEN
      j := strpos(substr(pattern, i + 2), ']') + i + 1;
      re := re || '[' || replace(replace(substr(pattern, i + 1, j - i - 1), '\', '\\'), '[', '\[') || ']';
      i := j;
    ELSIF strpos('.^$*+?()[]{}|\', ch) > 0 THEN re := re || '\' || ch;
    ELSE re := re || ch;
    END IF;
    i := i + 1;
  END LOOP;
  RETURN val ~* (re || '$');
END $$;
CREATE OR REPLACE FUNCTION sys.tnotlike(val text, pattern text) RETURNS boolean LANGUAGE sql IMMUTABLE STRICT AS 'SELECT NOT sys.tlike(val, pattern)';
DO $$ BEGIN
  IF NOT EXISTS (SELECT 1 FROM pg_operator WHERE oprname = '~~~' AND oprnamespace = 'sys'::regnamespace) THEN
    CREATE OPERATOR sys.~~~ (LEFTARG = text, RIGHTARG = text, FUNCTION = sys.tlike);
    CREATE OPERATOR sys.!~~~ (LEFTARG = text, RIGHTARG = text, FUNCTION = sys.tnotlike);
  END IF;
END $$;

CREATE OR REPLACE FUNCTION sys.object_id(objname text, objtype text DEFAULT NULL) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT id FROM dbo.sysobjects
  WHERE name = lower(btrim(regexp_replace(objname, '^.*\.', ''), '[]"'))
    AND (objtype IS NULL OR trim(xtype) = upper(trim(objtype)))
  ORDER BY id LIMIT 1
$$;

CREATE OR REPLACE FUNCTION sys.objectproperty(id int, property text) RETURNS int LANGUAGE sql STABLE AS $$
  SELECT CASE lower(property)
    WHEN 'isusertable' THEN (trim(o.xtype) = 'U')::int
    WHEN 'issystemtable' THEN (trim(o.xtype) = 'S')::int
    WHEN 'istable' THEN (trim(o.xtype) IN ('U', 'S'))::int
    WHEN 'ismsshipped' THEN (trim(o.xtype) = 'S')::int
    WHEN 'isview' THEN (trim(o.xtype) = 'V')::int
    WHEN 'isprocedure' THEN (trim(o.xtype) = 'P')::int
    WHEN 'isscalarfunction' THEN (trim(o.xtype) = 'FN')::int
    WHEN 'istablefunction' THEN (trim(o.xtype) IN ('TF', 'IF'))::int
    WHEN 'isinlinefunction' THEN (trim(o.xtype) = 'IF')::int
    WHEN 'istrigger' THEN (trim(o.xtype) = 'TR')::int
    WHEN 'isprimarykey' THEN (trim(o.xtype) = 'PK')::int
    WHEN 'isforeignkey' THEN (trim(o.xtype) = 'F')::int
    WHEN 'isdefaultcnst' THEN (trim(o.xtype) = 'D')::int
    WHEN 'ischeckcnst' THEN (trim(o.xtype) = 'C')::int
    WHEN 'isconstraint' THEN (trim(o.xtype) IN ('PK', 'UQ', 'F', 'C', 'D'))::int
    WHEN 'ownerid' THEN o.uid
    WHEN 'tablehasidentity' THEN (EXISTS (SELECT 1 FROM dbo.syscolumns c WHERE c.id = o.id AND c.colstat = 1))::int
    END
  FROM dbo.sysobjects o WHERE o.id = objectproperty.id
$$;

-- sp_helptext: the source of an object, one row a line
CREATE OR REPLACE FUNCTION sys.sp_helptext(objname text) RETURNS TABLE("Text" varchar) LANGUAGE sql STABLE AS $$
  SELECT l || chr(10) FROM regexp_split_to_table(
    (SELECT string_agg(text, '' ORDER BY colid) FROM dbo.syscomments WHERE id = sys.object_id(objname)), '\n') l
$$;

-- keeps the T-SQL a view, function or trigger was made from, for syscomments
CREATE OR REPLACE FUNCTION sys.keep_source(kind text, objname text, src text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE o oid;
BEGIN
  IF kind = 'V' THEN
    SELECT c.oid INTO o FROM pg_class c WHERE c.relname = objname AND c.relkind = 'v' ORDER BY c.oid DESC LIMIT 1;
    EXECUTE format('COMMENT ON VIEW %s IS %L', o::regclass, src);
  ELSE
    SELECT p.oid INTO o FROM pg_proc p WHERE p.proname = objname ORDER BY p.oid DESC LIMIT 1;
    EXECUTE format('COMMENT ON FUNCTION %s IS %L', o::regprocedure, src);
  END IF;
END $$;
