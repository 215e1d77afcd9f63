-- Stands in for the archive SQL Server database (CONFIG "Arsiv ConStr"); the portal also creates it itself when the file is missing.
-- Create: sqlite3 arsiv.db < arsiv.sql
CREATE TABLE EFATURA (ID uniqueidentifier COLLATE NOCASE NOT NULL PRIMARY KEY, UUID uniqueidentifier COLLATE NOCASE NOT NULL, FIRMAADI nvarchar(150) NOT NULL,
  SUNUCU nvarchar(50), VERITABANI nvarchar(50), TABLOADI nvarchar(50), TARIH datetime, VDNO nvarchar(20) NOT NULL, XML nvarchar);
