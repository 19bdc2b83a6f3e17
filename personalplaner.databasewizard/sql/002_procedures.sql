-- @typ: 0 = all, 4 (Aktiv) = persons with a running pensum, else PersonTyp
create procedure get_personen @mandid nvarchar(20), @prsid int, @typ int as
select prsid = p.PrsId, vorname = p.Vorname, nachname = p.Nachname, strasse = p.Strasse, stnr = p.Strassennr, postfach = p.Postfach,
  plz = p.PLZ, ort = p.Ort, telp = p.TelnrP, teln = p.TelnrN, email = p.Email, typ = p.PersonTyp
from Person p
where p.mandid = @mandid and (@prsid = 0 or p.PrsId = @prsid)
  and (@typ = 0 or p.PersonTyp = @typ or (@typ = 4 and exists (select 1 from Arbeitspensum ap where ap.PrsID = p.PrsId and ap.Bis >= convert(date, getdate()))))
order by p.Nachname, p.Vorname
GO
create procedure set_person @mandid nvarchar(20), @vorname nvarchar(100), @nachname nvarchar(100), @strasse nvarchar(100), @strassennr nvarchar(20),
  @postfach nvarchar(50), @plz nvarchar(20), @ort nvarchar(100), @telnrp nvarchar(50), @telnrn nvarchar(50), @email nvarchar(100),
  @pensumvon date, @pensumbis date, @pensumprozent int, @anstellungid int, @persontyp int as
set nocount on
declare @prsid int
insert into Person (mandid, Vorname, Nachname, Strasse, Strassennr, Postfach, PLZ, Ort, TelnrP, TelnrN, Email, PersonTyp)
values (@mandid, @vorname, @nachname, @strasse, @strassennr, @postfach, @plz, @ort, @telnrp, @telnrn, @email, @persontyp)
set @prsid = scope_identity()
insert into Arbeitspensum (PrsID, Von, Bis, Prozent, Status) values (@prsid, @pensumvon, @pensumbis, @pensumprozent, 1)
if exists (select 1 from Anstellung where AnstellungID = @anstellungid)
  insert into PersonAnstellung (PrsID, AnstellungID, Von, Bis) values (@prsid, @anstellungid, @pensumvon, @pensumbis)
select prsid = @prsid
GO
-- @pensumprozent is not applied (callers send 0 for loaded persons); pensum changes go through set_newpensum
create procedure upd_Person @vorname nvarchar(100), @nachname nvarchar(100), @strasse nvarchar(100), @strassennr nvarchar(20), @postfach nvarchar(50),
  @plz nvarchar(20), @ort nvarchar(100), @telnrp nvarchar(50), @telnrn nvarchar(50), @email nvarchar(100), @pensumprozent int, @prsid int as
set nocount on
update Person set Vorname = @vorname, Nachname = @nachname, Strasse = @strasse, Strassennr = @strassennr, Postfach = @postfach,
  PLZ = @plz, Ort = @ort, TelnrP = @telnrp, TelnrN = @telnrn, Email = @email
where PrsId = @prsid
select prsid = @prsid
GO
create procedure set_ferienzeit @prsid int, @von date, @bis date, @retval int output as
set nocount on
insert into Ferien (PrsId, Von, Bis) values (@prsid, @von, @bis)
set @retval = scope_identity()
GO
create procedure del_person @prsid int as
delete from Ferien where PrsId = @prsid
delete from Arbeitspensum where PrsID = @prsid
delete from PersonAnstellung where PrsID = @prsid
delete from PersonalAbteilung where PrsId = @prsid
delete from PlanSchema where PrsID = @prsid
delete from Dienstplan where PrsID = @prsid
delete from SaldoAnpassung where PrsID = @prsid
delete from DienstSerie where PrsID = @prsid
delete from PersonZeit where PrsID = @prsid
delete from Person where PrsId = @prsid
GO
create procedure get_anstellung @mandid nvarchar(20) as
select anstellungid = a.AnstellungID, name = a.Name, prioritaet = a.Prioritaet, einsatzprotag = a.EinsatzProTag,
  gerechnet = a.Gerechnet, ausgelernt = a.Ausgelernt, beschreibung = b.Langtext
from Anstellung a left join Beschreibung b on b.BeschrID = a.BeschrID
where a.mandid = @mandid
order by a.Prioritaet, a.Name
GO
-- current employment level of a person first
create procedure get_personanstellung @prsid int as
select top 1 anstellungid = a.AnstellungID, name = a.Name, prioritaet = a.Prioritaet, einsatzprotag = a.EinsatzProTag,
  gerechnet = a.Gerechnet, ausgelernt = a.Ausgelernt, beschreibung = b.Langtext
from PersonAnstellung pa join Anstellung a on a.AnstellungID = pa.AnstellungID left join Beschreibung b on b.BeschrID = a.BeschrID
where pa.PrsID = @prsid
order by case when pa.Von <= getdate() and pa.Bis >= convert(date, getdate()) then 0 else 1 end, pa.Bis desc
GO
create procedure set_anstellung @mandid nvarchar(20), @anstellungname nvarchar(100), @kurztext nvarchar(100), @beschreibung nvarchar(1000),
  @prio int, @EinsatzProTag int, @gerechnet int, @ausgelernt int as
insert into Beschreibung (Kurztext, Langtext) values (@kurztext, @beschreibung)
insert into Anstellung (Name, Prioritaet, EinsatzProTag, Gerechnet, Ausgelernt, mandid, BeschrID)
values (@anstellungname, @prio, @EinsatzProTag, @gerechnet, @ausgelernt, @mandid, scope_identity())
GO
-- the new period wins; overlapped periods are cut and stay as history
create procedure upd_prsanstellung @prsid int, @anstellungid int, @von date, @bis date as
update PersonAnstellung set Bis = dateadd(day, -1, @von) where PrsID = @prsid and Von < @von and Bis >= @von
delete from PersonAnstellung where PrsID = @prsid and Von >= @von and Bis <= @bis
update PersonAnstellung set Von = dateadd(day, 1, @bis) where PrsID = @prsid and Von >= @von and Von <= @bis
insert into PersonAnstellung (PrsID, AnstellungID, Von, Bis) values (@prsid, @anstellungid, @von, @bis)
GO
create procedure upd_anstellung @anstellungid int, @anstellungname nvarchar(100), @beschreibung nvarchar(1000), @prio int,
  @EinsatzProTag int, @gerechnet int, @ausgelernt int as
update Anstellung set Name = @anstellungname, Prioritaet = @prio, EinsatzProTag = @EinsatzProTag, Gerechnet = @gerechnet, Ausgelernt = @ausgelernt
where AnstellungID = @anstellungid
update b set Kurztext = @anstellungname, Langtext = @beschreibung
from Beschreibung b join Anstellung a on a.BeschrID = b.BeschrID where a.AnstellungID = @anstellungid
GO
create procedure del_anstellung @anstellungid int as
delete from Beschreibung where BeschrID = (select BeschrID from Anstellung where AnstellungID = @anstellungid)
delete from Anstellung where AnstellungID = @anstellungid
GO
-- pensum valid at a date, the active row first
create procedure get_personpensum @prsid int, @stichdatum date as
select top 1 prsid = PrsID, von = Von, bis = Bis, pensum = Prozent, status = Status,
  statustext = case when Status = 1 then 'Aktiv' else 'Inaktiv' end
from Arbeitspensum
where PrsID = @prsid and Von <= @stichdatum and Bis >= @stichdatum
order by Status desc, Von desc
GO
-- the new period wins; overlapped periods are cut and set inactive
create procedure set_newpensum @prsid int, @pensum int, @von date, @bis date as
update Arbeitspensum set Bis = dateadd(day, -1, @von), Status = 0 where PrsID = @prsid and Von < @von and Bis >= @von
delete from Arbeitspensum where PrsID = @prsid and Von >= @von and Bis <= @bis
update Arbeitspensum set Von = dateadd(day, 1, @bis) where PrsID = @prsid and Von >= @von and Von <= @bis
insert into Arbeitspensum (PrsID, Von, Bis, Prozent, Status) values (@prsid, @von, @bis, @pensum, 1)
GO
-- ends pensum, employment and departments of a person at @bis
create procedure set_personkuendigung @prsid int, @bis date as
delete from Arbeitspensum where PrsID = @prsid and Von > @bis
update Arbeitspensum set Bis = @bis where PrsID = @prsid and Bis > @bis
delete from PersonAnstellung where PrsID = @prsid and Von > @bis
update PersonAnstellung set Bis = @bis where PrsID = @prsid and Bis > @bis
delete from PersonalAbteilung where PrsId = @prsid and Von > @bis
update PersonalAbteilung set Bis = @bis where PrsId = @prsid and Bis > @bis
GO
create procedure del_pensum @prsid int, @von date, @bis date, @pensum int as
delete from Arbeitspensum where PrsID = @prsid and Von = @von and Bis = @bis and Prozent = @pensum
GO
-- @mandid '' = all mandants, @abteilungid 0 = all
create procedure get_abteilungen @mandid nvarchar(20), @abteilungid int as
select abteilungid = a.AbteilungID, name = a.Name, beschreibung = b.Langtext, einsatzprotag = a.stundenprotag
from Abteilung a left join Beschreibung b on b.BeschrID = a.BeschrID
where (@mandid = '' or a.mandid = @mandid) and (@abteilungid = 0 or a.AbteilungID = @abteilungid)
order by a.AbteilungID
GO
-- earlier overlapping periods of the same department end the day before @von
create procedure set_prsabteilung @abteilungid int, @prsid int, @von date, @bis date, @prozent int as
update PersonalAbteilung set Bis = dateadd(day, -1, @von) where PrsId = @prsid and AbteilungID = @abteilungid and Von < @von and Bis >= @von
insert into PersonalAbteilung (PrsId, AbteilungID, Von, Bis, Prozent, Status) values (@prsid, @abteilungid, @von, @bis, @prozent, 1)
GO
create procedure set_abteilung @abteilungname nvarchar(100), @kurztext nvarchar(100), @beschreibung nvarchar(1000), @stundenprotag decimal(9,2), @mandid nvarchar(20) as
insert into Beschreibung (Kurztext, Langtext) values (@kurztext, @beschreibung)
insert into Abteilung (Name, stundenprotag, mandid, BeschrID) values (@abteilungname, @stundenprotag, @mandid, scope_identity())
GO
create procedure upd_abteilung @abteilungid int, @abteilungname nvarchar(100), @beschreibung nvarchar(1000), @stundenprotag decimal(9,2) as
update Abteilung set Name = @abteilungname, stundenprotag = @stundenprotag where AbteilungID = @abteilungid
update b set Kurztext = @abteilungname, Langtext = @beschreibung
from Beschreibung b join Abteilung a on a.BeschrID = b.BeschrID where a.AbteilungID = @abteilungid
GO
-- sets the period of the assignment that overlaps the new period
create procedure upd_prsabteilung @abteilungid int, @prsid int, @vonnew date, @bisnew date as
update PersonalAbteilung set Von = @vonnew, Bis = @bisnew
where PrsId = @prsid and AbteilungID = @abteilungid and Von <= @bisnew and Bis >= @vonnew
GO
create procedure del_prsabteilung @abteilungid int, @prsid int, @vonnew date, @bisnew date as
delete from PersonalAbteilung where PrsId = @prsid and AbteilungID = @abteilungid and Von = @vonnew and Bis = @bisnew
GO
create procedure del_abteilung @abteilungid int as
delete from PersonalAbteilung where AbteilungID = @abteilungid
delete from DienstSchema where AbteilungID = @abteilungid
delete from PlanSchema where AbteilungID = @abteilungid
delete from Beschreibung where BeschrID = (select BeschrID from Abteilung where AbteilungID = @abteilungid)
delete from Abteilung where AbteilungID = @abteilungid
GO
-- @abteilungid 0 = all departments
create procedure get_dienstschema @schemaid int, @abteilungid int as
select dienstid = d.DienstID, gerechnet = d.Gerechnet, einsatzprotag = ds.EinsatzProTag, dienstname = d.Name, kurztext = b.Kurztext,
  langtext = b.Langtext, abteilungname = a.Name, color = d.ColorName, abteilungid = ds.AbteilungID, typ = d.Typ, rgb = d.RGB, ganzertag = d.GanzerTag
from DienstSchema ds join Dienst d on d.DienstID = ds.DienstID left join Beschreibung b on b.BeschrID = d.BeschrID
left join Abteilung a on a.AbteilungID = ds.AbteilungID
where ds.SchemaID = @schemaid and (@abteilungid = 0 or ds.AbteilungID = @abteilungid)
order by ds.AbteilungID, d.DienstID
GO
create procedure get_dienstnotinschema @schemaid int, @abteilungid int as
select dienstid = d.DienstID, gerechnet = d.Gerechnet, dienstname = d.Name, kurztext = b.Kurztext, langtext = b.Langtext,
  color = d.ColorName, typ = d.Typ, rgb = d.RGB, ganzertag = d.GanzerTag
from Dienst d left join Beschreibung b on b.BeschrID = d.BeschrID
where d.Status = 0 and d.DienstID not in (select DienstID from DienstSchema where SchemaID = @schemaid and AbteilungID = @abteilungid)
order by d.DienstID
GO
create procedure get_dienstzeiten @dienstid int as
select dienstzeitid = DienstZeitID, dienstid = DienstID, von = Von, bis = Bis, typ = Zeiteinheit, datumvon = datvon, datumbis = datbis, abteilungszeit = Abteilungszeit
from DienstZeit where DienstID = @dienstid
order by datvon, DienstZeitID
GO
create procedure set_neudienst @mandid nvarchar(20), @dienstname nvarchar(100), @kurztext nvarchar(100), @beschreibung nvarchar(1000), @gerechnet int,
  @RGB int, @ColorName nvarchar(50), @typ int, @GanzerTag int, @dienstid int output as
set nocount on
insert into Beschreibung (Kurztext, Langtext) values (@kurztext, @beschreibung)
insert into Dienst (Name, Gerechnet, Typ, RGB, ColorName, GanzerTag, Status, BeschrID, mandid)
values (@dienstname, @gerechnet, @typ, @RGB, @ColorName, @GanzerTag, 0, scope_identity(), @mandid)
set @dienstid = scope_identity()
GO
-- @prsid is the DienstID; @zeiteinheit Z = work time, P = pause
create procedure set_zeit @prsid int, @von nvarchar(5), @bis nvarchar(5), @zeiteinheit char(1), @datevon date, @datebis date, @abteilungszeit int as
insert into DienstZeit (DienstID, Von, Bis, Zeiteinheit, datvon, datbis, Abteilungszeit) values (@prsid, @von, @bis, @zeiteinheit, @datevon, @datebis, @abteilungszeit)
GO
create procedure upd_dienst @dienstid int, @dienstname nvarchar(100), @kurztext nvarchar(100), @beschreibung nvarchar(1000), @gerechnet int,
  @RGB int, @ColorName nvarchar(50), @typ int, @GanzerTag int as
update Dienst set Name = @dienstname, Gerechnet = @gerechnet, RGB = @RGB, ColorName = @ColorName, Typ = @typ, GanzerTag = @GanzerTag
where DienstID = @dienstid
update b set Kurztext = @kurztext, Langtext = @beschreibung
from Beschreibung b join Dienst d on d.BeschrID = b.BeschrID where d.DienstID = @dienstid
GO
-- deactivates the duty
create procedure del_dienst @dienstid int as
update Dienst set Status = 1 where DienstID = @dienstid
GO
create procedure upd_options @typin nvarchar(50), @wertin int, @zahlwertin decimal(18,4), @textwert nvarchar(255) as
update Options set zahlwert = @zahlwertin, textwert = @textwert where typ = @typin and wert = @wertin
if @@rowcount = 0
  insert into Options (typ, wert, zahlwert, textwert) values (@typin, @wertin, @zahlwertin, @textwert)
GO
-- months of the active year(s)
create procedure get_activemonths @mandid nvarchar(20) as
select jahrid = t.JahrID, jahr = j.Jahr, name = t.Name, von = t.Von, bis = t.Bis, atid = t.ATID, tage = t.Tage, typwert = t.typwert
from ArbeitsTage t join PlanungsJahr j on j.JahrID = t.JahrID
where t.typ = 1 and j.Status = 1 and j.mandid = @mandid
order by j.Jahr, t.typwert
GO
create procedure upd_arbeitstage_tage @jahrid int, @typwert int, @tage decimal(9,2) as
update ArbeitsTage set Tage = @tage where JahrID = @jahrid and typ = 1 and typwert = @typwert
GO
create procedure upd_tageimmonat @atid int, @tage decimal(9,2) as
update ArbeitsTage set Tage = @tage where ATID = @atid
GO
-- month (typ 1) or holiday (typ 2) row of the year @jahr; @retval = new ATID, 0 if the year is missing
create procedure set_arbeitstage @jahr int, @name nvarchar(100), @typwert int, @von date, @bis date, @typ int, @tage decimal(9,2),
  @mandid nvarchar(20), @retval int = 0 output as
set nocount on
declare @jahrid int = (select max(JahrID) from PlanungsJahr where Jahr = @jahr and (@mandid = '' or mandid = @mandid))
set @retval = 0
if @jahrid is null return
insert into ArbeitsTage (Name, typ, typwert, Von, Bis, JahrID, Tage, mandid) values (@name, @typ, @typwert, @von, @bis, @jahrid, @tage, @mandid)
set @retval = scope_identity()
GO
-- the new year becomes the only active year of the mandant
create procedure set_planungsjahr @jahr int, @mandid nvarchar(20), @von date, @bis date as
update PlanungsJahr set Status = 0 where mandid = @mandid
insert into PlanungsJahr (Jahr, Von, Bis, Status, mandid) values (@jahr, @von, @bis, 1, @mandid)
GO
-- carries the saldo of the old year per department into the active year
create procedure set_personzeitennew @prsid int, @oldjahrid int as
declare @jahrid int = (select max(JahrID) from PlanungsJahr where Status = 1)
if @jahrid is null or @jahrid = @oldjahrid return
delete from PersonZeit where PrsID = @prsid and JahrID = @jahrid
insert into PersonZeit (PrsID, JahrID, AbteilungID, Vortrag)
select @prsid, @jahrid, AbteilungID, sum(v) from (
  select AbteilungID, v = Vortrag from PersonZeit where PrsID = @prsid and JahrID = @oldjahrid
  union all
  select AbteilungID, haben + ferien - soll + anpassung from PlanZeiten where PrsID = @prsid and JahrID = @oldjahrid) x
group by AbteilungID
GO
-- the first mandant becomes active
create procedure set_mandant @mandid nvarchar(20), @name nvarchar(100), @beschreibung nvarchar(255) as
update mandant set name = @name, beschreibung = @beschreibung where mandid = @mandid
if @@rowcount = 0
  insert into mandant (mandid, name, beschreibung, active)
  values (@mandid, @name, @beschreibung, case when exists (select 1 from mandant where active = 1) then 0 else 1 end)
GO
create procedure upd_arbeitstage_feiertag @name nvarchar(100), @von date, @bis date, @tage decimal(9,2), @atid int as
update ArbeitsTage set Name = @name, Von = @von, Bis = @bis, Tage = @tage where ATID = @atid
GO
-- makes @jahr the only active year
create procedure upd_planungsjahr_jahr @jahr int as
update PlanungsJahr set Status = case when Jahr = @jahr then 1 else 0 end
GO
-- @status 1 = active layouts only, 0 = all
create procedure get_shemas @mandid nvarchar(20), @status int as
select schemaid = SchemaID, name = Name, status = Status
from Schemas where mandid = @mandid and (@status = 0 or Status = 1)
order by SchemaID
GO
create procedure get_planshema @schemaid int as
select schemaid = ps.SchemaID, prsschemaid = ps.PrsSchemaID, prsid = ps.PrsID, abteilungid = ps.AbteilungID,
  name = case when ps.PrsID > 0 then concat(p.Nachname, ' ', p.Vorname) when ps.PrsID = 0 then a.Name else ps.Bezeichner end,
  vorname = p.Vorname, nachname = p.Nachname, abteilungname = a.Name, rgb = isnull(ps.RGB, -1), color = ps.ColorName
from PlanSchema ps left join Person p on p.PrsId = ps.PrsID left join Abteilung a on a.AbteilungID = ps.AbteilungID
where ps.SchemaID = @schemaid
order by ps.PrsSchemaID
GO
create procedure get_personeninschema @schemaid int as
select schemaid = ps.SchemaID, prsschemaid = ps.PrsSchemaID, prsid = ps.PrsID, abteilungid = ps.AbteilungID,
  name = concat(p.Nachname, ' ', p.Vorname), vorname = p.Vorname, nachname = p.Nachname, abteilungname = a.Name, rgb = isnull(ps.RGB, -1), color = ps.ColorName
from PlanSchema ps join Person p on p.PrsId = ps.PrsID left join Abteilung a on a.AbteilungID = ps.AbteilungID
where ps.SchemaID = @schemaid
order by ps.PrsSchemaID
GO
-- department row followed by the persons assigned today
create procedure get_personeninabteilung @abteilungid int as
select schemaid = 0, prsschemaid = 0, prsid = 0, abteilungid = AbteilungID, name = Name, vorname = '', nachname = '', abteilungname = Name, rgb = -1, color = ''
from Abteilung where AbteilungID = @abteilungid
union all
select 0, 0, p.PrsId, a.AbteilungID, concat(p.Nachname, ' ', p.Vorname), p.Vorname, p.Nachname, a.Name, -1, ''
from PersonalAbteilung pa join Person p on p.PrsId = pa.PrsId join Abteilung a on a.AbteilungID = pa.AbteilungID
where pa.AbteilungID = @abteilungid and pa.Von <= getdate() and pa.Bis >= convert(date, getdate())
order by prsid
GO
create procedure get_abteilungeninschema @schemaid int as
select abteilungid = a.AbteilungID, name = a.Name, beschreibung = b.Langtext, einsatzprotag = a.stundenprotag
from Abteilung a left join Beschreibung b on b.BeschrID = a.BeschrID
where a.AbteilungID in (select AbteilungID from PlanSchema where SchemaID = @schemaid)
order by a.AbteilungID
GO
create procedure set_schemas @name nvarchar(100), @mandid nvarchar(20) as
set nocount on
insert into Schemas (Name, Status, mandid) values (@name, 1, @mandid)
select schemaid = convert(int, scope_identity())
GO
create procedure set_planschema @SchemaID int, @PrsSchemaID int, @PrsID int, @AbteilungID int, @RGB int, @ColorName nvarchar(50), @Bezeichner nvarchar(100) as
insert into PlanSchema (SchemaID, PrsSchemaID, PrsID, AbteilungID, RGB, ColorName, Bezeichner) values (@SchemaID, @PrsSchemaID, @PrsID, @AbteilungID, @RGB, @ColorName, @Bezeichner)
GO
-- rows of the plan's layout: prsid > 0 person, 0 department, -1 empty row
create procedure get_personeninplan @planid int as
select prsid = ps.PrsID, name = case when ps.PrsID > 0 then p.Vorname when ps.PrsID = 0 then a.Name else ps.Bezeichner end,
  nachname = p.Nachname, abteilungname = a.Name, colorname = ps.ColorName, abteilungid = ps.AbteilungID, von = ap.Von, bis = ap.Bis,
  prsschemaid = ps.PrsSchemaID, rgb = isnull(ps.RGB, -1),
  pensum = isnull((select top 1 convert(int, Prozent) from Arbeitspensum where PrsID = ps.PrsID and Von <= ap.Bis and Bis >= ap.Von order by Status desc, Von desc), 0)
from ArbeitsPlan ap join PlanSchema ps on ps.SchemaID = ap.SchemaID
left join Person p on p.PrsId = ps.PrsID left join Abteilung a on a.AbteilungID = ps.AbteilungID
where ap.PlanID = @planid
order by ps.PrsSchemaID
GO
create procedure get_planrow @planid int, @prsschemaid int, @prsid int as
select datum = d.Datum, name = di.Name, dienstid = isnull(d.DienstID, 0), stunden = d.Stunden, rgb = isnull(d.RGB, -1), colorname = di.ColorName, typ = isnull(di.Typ, 0)
from Dienstplan d join ArbeitsPlan ap on ap.PlanID = d.PlanID
join PlanSchema ps on ps.SchemaID = ap.SchemaID and ps.PrsSchemaID = @prsschemaid and ps.AbteilungID = d.AbteilungID
left join Dienst di on di.DienstID = d.DienstID
where d.PlanID = @planid and d.PrsID = @prsid
order by d.Datum
GO
-- vortrag = carried saldo of the year + saldo of the earlier plans of the year;
-- haben counts the holiday hours too, so the plan's diff is what the next plan carries over
create procedure get_saldo @prsid int, @planid int, @abteilungid int as
select vortrag = isnull((select sum(Vortrag) from PersonZeit where PrsID = @prsid and AbteilungID = @abteilungid and JahrID = ap.JahrID), 0)
    + isnull((select sum(q.haben + q.ferien - q.soll + q.anpassung) from PlanZeiten q where q.PrsID = @prsid and q.AbteilungID = @abteilungid and q.JahrID = ap.JahrID and q.Von < ap.Von), 0),
  soll = isnull(z.soll, 0), haben = isnull(z.haben + z.ferien, 0), ferien = isnull(z.ferien, 0), anpassung = isnull(z.anpassung, 0)
from ArbeitsPlan ap left join PlanZeiten z on z.PlanID = ap.PlanID and z.PrsID = @prsid and z.AbteilungID = @abteilungid
where ap.PlanID = @planid
GO
-- plans in the month that use the layout or one of its departments
create procedure chk_abteilungverplant @monatID int, @schemaID int, @jahrID int as
select amount = count(*) from ArbeitsPlan ap
where ap.ATID = @monatID and ap.JahrID = @jahrID
  and (ap.SchemaID = @schemaID or exists (select 1 from PlanSchema x join PlanSchema y on y.AbteilungID = x.AbteilungID where x.SchemaID = ap.SchemaID and y.SchemaID = @schemaID))
GO
create procedure set_neuplan @planname nvarchar(100), @atid int, @schemaid int as
set nocount on
insert into ArbeitsPlan (ATID, Name, JahrID, SchemaID, Von, Bis, Status, mandid)
select ATID, @planname, JahrID, @schemaid, Von, Bis, 1, (select mandid from Schemas where SchemaID = @schemaid) from ArbeitsTage where ATID = @atid
select planid = convert(int, scope_identity())
GO
-- continuous layout: the plan gets a copy of the layout, which replaces it as the active layout
create procedure set_newshemaplan @planname nvarchar(100), @atid int, @schemaid int as
set nocount on
declare @neu int
insert into Schemas (Name, Status, mandid) select Name, 1, mandid from Schemas where SchemaID = @schemaid
set @neu = scope_identity()
insert into PlanSchema (SchemaID, PrsSchemaID, PrsID, AbteilungID, RGB, ColorName, Bezeichner)
select @neu, PrsSchemaID, PrsID, AbteilungID, RGB, ColorName, Bezeichner from PlanSchema where SchemaID = @schemaid
insert into DienstSchema (SchemaID, AbteilungID, DienstID, EinsatzProTag, Gerechnet)
select @neu, AbteilungID, DienstID, EinsatzProTag, Gerechnet from DienstSchema where SchemaID = @schemaid
update Schemas set Status = 0 where SchemaID = @schemaid
exec set_neuplan @planname, @atid, @neu
GO
create procedure get_saldoanpassung @prsid int, @abteilungid int, @planid int as
select saldoid = SaldoID, datum = Datum, grund = Grund, stunden = Stunden, planid = PlanID, abteilungid = AbteilungID, prsid = PrsID
from SaldoAnpassung where PrsID = @prsid and AbteilungID = @abteilungid and PlanID = @planid
order by Datum, SaldoID
GO
-- persons of the department without a duty that day and without any cell in the department that day
-- (the planner re-checks each candidate by counting the person's cells in the department)
create procedure get_personenwithoutdienst @planid int, @abteilungid int, @date date as
select distinct prsid = ps.PrsID
from ArbeitsPlan ap join PlanSchema ps on ps.SchemaID = ap.SchemaID and ps.AbteilungID = @abteilungid and ps.PrsID > 0
where ap.PlanID = @planid
  and not exists (select 1 from Dienstplan d where d.PlanID = @planid and d.PrsID = ps.PrsID and d.Datum = @date and (d.DienstID is not null or d.AbteilungID = @abteilungid))
GO
create procedure get_personplanovervieweaders @prsid int, @jahrid int as
select abteilungid = z.AbteilungID, abteilungname = a.Name, planid = z.PlanID, planname = ap.Name, monat = t.Name,
  soll = z.soll, haben = z.haben, ferien = z.ferien, anpassung = z.anpassung, prsschemaid = z.PrsSchemaID, von = ap.Von, bis = ap.Bis
from PlanZeiten z join ArbeitsPlan ap on ap.PlanID = z.PlanID join ArbeitsTage t on t.ATID = ap.ATID
left join Abteilung a on a.AbteilungID = z.AbteilungID
where z.PrsID = @prsid and z.JahrID = @jahrid
order by ap.Von, z.AbteilungID
GO
-- holiday duties (Dienst.Typ 2) of a person in the month's plans
create procedure get_personferiencolumndienst @prsid int, @atid int, @jahrid int as
select datum = d.Datum, dienstid = d.DienstID, name = di.Name
from Dienstplan d join ArbeitsPlan ap on ap.PlanID = d.PlanID join Dienst di on di.DienstID = d.DienstID
where d.PrsID = @prsid and ap.ATID = @atid and ap.JahrID = @jahrid and di.Typ = 2
order by d.Datum
GO
-- hours of each cell of the row from the duty times valid that day (Z rows, or the department's hours);
-- times are 'H:mm' text read as DienstZeit.Zeit reads them (hours may pass 23, no colon counts 0)
create procedure set_recalculateplanzeit @planid int, @prsid int, @abteilungid int as
update d set Stunden = case
    when di.DienstID is null or di.Gerechnet = 0 then 0
    when exists (select 1 from DienstZeit z where z.DienstID = d.DienstID and z.Abteilungszeit = 1 and d.Datum between z.datvon and z.datbis) then isnull(a.stundenprotag, 0)
    else isnull((select sum(abs(m.bis - m.von)) from DienstZeit z
      cross apply (select von = isnull(try_convert(int, left(z.Von, charindex(':', z.Von + ':') - 1)), 0) * 60 + isnull(try_convert(int, substring(z.Von, charindex(':', z.Von + ':') + 1, 5)), 0),
        bis = isnull(try_convert(int, left(z.Bis, charindex(':', z.Bis + ':') - 1)), 0) * 60 + isnull(try_convert(int, substring(z.Bis, charindex(':', z.Bis + ':') + 1, 5)), 0)) m
      where z.DienstID = d.DienstID and z.Zeiteinheit = 'Z' and z.Von like '%:%' and z.Bis like '%:%' and d.Datum between z.datvon and z.datbis), 0) / 60.0 end
from Dienstplan d left join Dienst di on di.DienstID = d.DienstID left join Abteilung a on a.AbteilungID = d.AbteilungID
where d.PlanID = @planid and d.PrsID = @prsid and d.AbteilungID = @abteilungid
GO
-- @dienstid 0 clears the duty of the cell
create procedure set_updsetdienst @planid int, @prsid int, @abteilungid int, @datum date, @dienstid int as
update Dienstplan set DienstID = nullif(@dienstid, 0) where PlanID = @planid and PrsID = @prsid and AbteilungID = @abteilungid and Datum = @datum
if @@rowcount = 0
  insert into Dienstplan (PlanID, PrsID, AbteilungID, Datum, DienstID) values (@planid, @prsid, @abteilungid, @datum, nullif(@dienstid, 0))
exec set_recalculateplanzeit @planid, @prsid, @abteilungid
GO
create procedure set_updsetcolor @planid int, @prsid int, @abteilungid int, @datum date, @argb int as
update Dienstplan set RGB = @argb where PlanID = @planid and PrsID = @prsid and AbteilungID = @abteilungid and Datum = @datum
if @@rowcount = 0
  insert into Dienstplan (PlanID, PrsID, AbteilungID, Datum, RGB) values (@planid, @prsid, @abteilungid, @datum, @argb)
GO
-- duty series of the persons in the plan that overlap the plan's month (M rows only for a day the month has)
create procedure get_plandienstserie @planid int as
select prsid = s.PrsID, dienstid = s.DienstID, abteilungid = s.AbteilungID, von = s.Von, bis = s.Bis, typ = s.Typ, tag = s.Tag, planvon = ap.Von, planbis = ap.Bis
from ArbeitsPlan ap join DienstSerie s on s.Von <= ap.Bis and s.Bis >= ap.Von
where ap.PlanID = @planid
  and exists (select 1 from PlanSchema ps where ps.SchemaID = ap.SchemaID and ps.PrsID = s.PrsID and ps.AbteilungID = s.AbteilungID)
  and (s.Typ <> 'M' or s.Tag between 1 and day(eomonth(ap.Von)))
GO
create procedure set_saldoanpassung @PlanID int, @abteilungid int, @PrsID int, @Datum date, @Grund nvarchar(255), @Stunden decimal(9,2), @retval int output as
set nocount on
insert into SaldoAnpassung (PlanID, AbteilungID, PrsID, Datum, Grund, Stunden) values (@PlanID, @abteilungid, @PrsID, @Datum, @Grund, @Stunden)
set @retval = scope_identity()
GO
create procedure upd_planstatus @statusin int, @planidin int as
update ArbeitsPlan set Status = @statusin where PlanID = @planidin
GO
create procedure del_plan @planid int as
delete from Dienstplan where PlanID = @planid
delete from SaldoAnpassung where PlanID = @planid
delete from ArbeitsPlan where PlanID = @planid
