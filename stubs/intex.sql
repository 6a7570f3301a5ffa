-- Stand-in for the Intex Oracle database that the report service reads: the tables and columns that
-- VK35AB17 queries, to_number(text), which PostgreSQL lacks, and sample rows. Text columns hold
-- GB2312 bytes read as ISO-8859-1, as the Oracle database gives them.
-- Run as the PostgreSQL superuser: su postgres -c psql < stubs/intex.sql
\set ON_ERROR_STOP on
DROP DATABASE IF EXISTS intex;
DROP ROLE IF EXISTS intex;
CREATE ROLE intex LOGIN PASSWORD 'intex';
CREATE DATABASE intex OWNER intex ENCODING 'UTF8' LC_COLLATE 'C' LC_CTYPE 'C' TEMPLATE template0;
\connect intex
SET ROLE intex;

CREATE FUNCTION to_number(text) RETURNS numeric AS 'SELECT $1::numeric' LANGUAGE sql IMMUTABLE;
CREATE FUNCTION gb(text) RETURNS text AS 'SELECT convert_from(convert_to($1, ''EUC_CN''), ''LATIN1'')' LANGUAGE sql;

CREATE TABLE vkpos (vkpaufkrs text, vkpauflfd text, vkpaufpos text, vkpsa text, vkpmenge1 float8, vkpmenge1t2 float8);
CREATE TABLE wastke (wakmandant text, wakart text, wakwcol text, wakvar text, wakeafaktr float8);
CREATE TABLE co_req_yarn (article text, type text, yarn text, gshandlnr text, color text, gscbez text,
    wastage float8, fwastage float8);

INSERT INTO vkpos VALUES ('01', '000012', '001', 'KD', 120000, 120000);
INSERT INTO wastke VALUES ('00', 'T1001     ', 'WHITE   ', '001', 30);
INSERT INTO co_req_yarn VALUES
    ('T1001-WHITE-001', gb('纬纱'), 'CM32S', gb('精梳棉纱'), 'WHITE', gb('漂白'), 250, NULL),
    ('T1001-WHITE-001', gb('经纱'), 'CM40S', gb('精梳棉纱'), 'WHITE', gb('漂白'), 300, 2);
