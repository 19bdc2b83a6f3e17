create table PrsVerwaltung (VerwaltungID int identity primary key, Version nvarchar(20) not null)
create table mandant (mandid nvarchar(20) not null primary key, name nvarchar(100) null, beschreibung nvarchar(255) null, active int not null default 0)
create table PlanungsJahr (JahrID int identity primary key, Jahr int not null, Von datetime not null, Bis datetime not null, Status int not null default 1, mandid nvarchar(20) null)
create table ArbeitsTage (ATID int identity primary key, Name nvarchar(100) null, typ int not null, typwert int not null default 0, Von datetime not null, Bis datetime not null, JahrID int not null, Tage decimal(9,2) not null default 0, mandid nvarchar(20) null)
create table Options (typ nvarchar(50) not null, wert int not null, zahlwert decimal(18,4) not null default 0, textwert nvarchar(255) null, primary key (typ, wert))
create table Person (PrsId int identity primary key, mandid nvarchar(20) null, Vorname nvarchar(100) null, Nachname nvarchar(100) null, Strasse nvarchar(100) null, Strassennr nvarchar(20) null, Postfach nvarchar(50) null, PLZ nvarchar(20) null, Ort nvarchar(100) null, TelnrP nvarchar(50) null, TelnrN nvarchar(50) null, Email nvarchar(100) null, PersonTyp int not null default 1)
create table Arbeitspensum (PrsID int not null, Von datetime not null, Bis datetime not null, Prozent smallint not null, Status tinyint not null default 1)
create table Beschreibung (BeschrID int identity primary key, Kurztext nvarchar(100) null, Langtext nvarchar(1000) null)
create table Anstellung (AnstellungID int identity primary key, Name nvarchar(100) null, Prioritaet smallint not null default 0, EinsatzProTag int not null default 0, Gerechnet int not null default 0, Ausgelernt int not null default 0, mandid nvarchar(20) null, BeschrID int null)
create table PersonAnstellung (PrsID int not null, AnstellungID int not null, Von datetime not null, Bis datetime not null)
create table Abteilung (AbteilungID int identity primary key, Name nvarchar(100) null, stundenprotag decimal(9,2) not null default 0, mandid nvarchar(20) null, BeschrID int null)
create table PersonalAbteilung (PrsId int not null, AbteilungID int not null, Von datetime not null, Bis datetime not null, Prozent int not null default 100, Status int null)
create table Ferien (FerienID int identity primary key, PrsId int not null, Von datetime not null, Bis datetime not null)
create table Dienst (DienstID int identity primary key, Name nvarchar(100) null, Gerechnet int not null default 1, Typ int not null default 1, RGB int not null default 0, ColorName nvarchar(50) null, GanzerTag int not null default 0, Status int not null default 0, BeschrID int null, mandid nvarchar(20) null)
create table DienstZeit (DienstZeitID int identity primary key, DienstID int not null, Von nvarchar(5) null, Bis nvarchar(5) null, Zeiteinheit char(1) not null default 'Z', datvon datetime not null, datbis datetime not null, Abteilungszeit int not null default 0)
create table Schemas (SchemaID int identity primary key, Name nvarchar(100) null, Status int not null default 1, mandid nvarchar(20) null)
create table PlanSchema (SchemaID int not null, PrsSchemaID int not null, PrsID int not null, AbteilungID int not null, RGB int null, ColorName nvarchar(50) null, Bezeichner nvarchar(100) null)
create table DienstSchema (SchemaID int not null, AbteilungID int not null, DienstID int not null, EinsatzProTag int not null default 1, Gerechnet int not null default 0)
create table ArbeitsPlan (PlanID int identity primary key, ATID int not null, Name nvarchar(100) null, JahrID int not null, SchemaID int not null, Von datetime not null, Bis datetime not null, Status int not null default 1, mandid nvarchar(20) null)
create table Dienstplan (PlanID int not null, PrsID int not null, AbteilungID int not null, Datum datetime not null, DienstID int null, RGB int null, Stunden decimal(9,2) not null default 0, primary key (PlanID, PrsID, AbteilungID, Datum))
create table SaldoAnpassung (SaldoID int identity primary key, PlanID int not null, AbteilungID int not null, PrsID int not null, Datum datetime not null, Grund nvarchar(255) null, Stunden decimal(9,2) not null default 0)
create table DienstSerie (PrsID int not null, DienstID int not null, AbteilungID int not null, Tag int not null, Typ char(1) not null, Von datetime not null, Bis datetime not null, mandid nvarchar(20) null)
create table PersonZeit (PrsID int not null, JahrID int not null, AbteilungID int not null, Vortrag decimal(9,2) not null default 0)
GO
-- soll/haben/ferien/anpassung of each person row of a plan (Dienst.Typ 2 = Ferien)
create view PlanZeiten as
select ap.PlanID, ap.JahrID, ap.Von, ps.PrsID, ps.AbteilungID, ps.PrsSchemaID,
  soll = convert(decimal(9,2), t.Tage * isnull(o.zahlwert, 0) * isnull(pe.Prozent, 100) * isnull(pa.Prozent, 100) / 10000.0),
  haben = isnull((select sum(d.Stunden) from Dienstplan d left join Dienst di on di.DienstID = d.DienstID where d.PlanID = ap.PlanID and d.PrsID = ps.PrsID and d.AbteilungID = ps.AbteilungID and isnull(di.Typ, 0) <> 2), 0),
  ferien = isnull((select sum(d.Stunden) from Dienstplan d join Dienst di on di.DienstID = d.DienstID where d.PlanID = ap.PlanID and d.PrsID = ps.PrsID and d.AbteilungID = ps.AbteilungID and di.Typ = 2), 0),
  anpassung = isnull((select sum(s.Stunden) from SaldoAnpassung s where s.PlanID = ap.PlanID and s.PrsID = ps.PrsID and s.AbteilungID = ps.AbteilungID), 0)
from ArbeitsPlan ap
join PlanSchema ps on ps.SchemaID = ap.SchemaID and ps.PrsID > 0
join ArbeitsTage t on t.ATID = ap.ATID
left join Options o on o.typ = 'Ferien' and o.wert = 0
outer apply (select top 1 Prozent from Arbeitspensum where PrsID = ps.PrsID and Von <= ap.Bis and Bis >= ap.Von order by Status desc, Von desc) pe
outer apply (select top 1 Prozent from PersonalAbteilung where PrsId = ps.PrsID and AbteilungID = ps.AbteilungID and Von <= ap.Bis and Bis >= ap.Von order by Von desc) pa
