-- Stands in for the hotel program's SQL Server database (also the counter database): the tables and views the portal uses, views as tables, only the columns it reads or writes.
-- Create: sqlite3 otel.db < otel.sql
CREATE TABLE OTEL (VDNO nvarchar(20));
CREATE TABLE CONFIG (CONFIGID integer primary key autoincrement, PROGNAME nvarchar(50) COLLATE NOCASE, SECTIONSTR nvarchar(50) COLLATE NOCASE, KEYNAME nvarchar(100) COLLATE NOCASE, VALUESTR nvarchar(4000));
CREATE TABLE SAYACLAR (TABLENAME nvarchar(100) COLLATE NOCASE NOT NULL PRIMARY KEY, SIRANO int);
CREATE TABLE EFATURA_FIRMA (ID integer primary key autoincrement, VDNO nvarchar(50), KODU nvarchar(250), UNVANI nvarchar(500), TIPI nvarchar(10), KAYITTARIHI datetime);
CREATE TABLE [USER] (USERNAME nvarchar(50) COLLATE NOCASE NOT NULL PRIMARY KEY, PASSWORD nvarchar(50));
CREATE TABLE VW_ECARI (CARIID int NOT NULL PRIMARY KEY);
CREATE TABLE VW_EFATURA (FATID int NOT NULL PRIMARY KEY, FISTURID int, FATURADOVIZI nvarchar(10), ACIKLAMA nvarchar(250), CARIID int,
  UUID uniqueidentifier COLLATE NOCASE NOT NULL, FATNO nvarchar(20), EFATNO nvarchar(16), EFATURADURUM int NOT NULL DEFAULT 0, TARIH datetime,
  FATURATOPLAM float, GENELTOPLAM float, FATURAINDIRIM float NOT NULL DEFAULT 0, FATURAKDV float, FATURANETTOPLAM float,
  UNVANI nvarchar(150), FATURADRES nvarchar(250), VD nvarchar(50), VDNO nvarchar(20), TEL1 nvarchar(20), FAX nvarchar(20), EMAIL nvarchar(50), WEB nvarchar(100),
  DOVIZ nvarchar(10), EFATURAZARF uniqueidentifier COLLATE NOCASE CHECK (EFATURAZARF IS NULL OR length(EFATURAZARF) = 36), EFATURAINDYOK bit, KUR float, EFATTURU int NOT NULL DEFAULT 0, KDVACIKLAMA nvarchar(100),
  SIPARISNO nvarchar(255), SIPARISTARIHI datetime, IRSALIYENO nvarchar(100), IRSALIYETARIHI datetime, GVDNO nvarchar(20));
CREATE TABLE VW_EFATURAISL (FATID int NOT NULL, SATIRNO int NOT NULL, SATIRADET float, SATIRBFIYAT float, SATIRKDVTUTAR float, SATIRKDVORAN float,
  SATIRACIKLAMA nvarchar(250), FBIRIM nvarchar(20), ARATOPLAM float, KDVACIKLAMA nvarchar(100), TEV_TUTAR float NOT NULL DEFAULT 0, TEV_ORAN float NOT NULL DEFAULT 0,
  PRIMARY KEY (FATID, SATIRNO));
-- Maintenance has run for this version (FMain_Shown compares it with Application.ProductVersion).
INSERT INTO CONFIG (PROGNAME, SECTIONSTR, KEYNAME, VALUESTR) VALUES ('eFaturaPortal', 'eFatura', 'Son Guncel Version', '1.0.0.0');
