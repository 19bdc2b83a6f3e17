insert into Options (typ, wert, zahlwert, textwert) values
('Monat', 1, 0, N'Januar'), ('Monat', 2, 0, N'Februar'), ('Monat', 3, 0, N'März'), ('Monat', 4, 0, N'April'),
('Monat', 5, 0, N'Mai'), ('Monat', 6, 0, N'Juni'), ('Monat', 7, 0, N'Juli'), ('Monat', 8, 0, N'August'),
('Monat', 9, 0, N'September'), ('Monat', 10, 0, N'Oktober'), ('Monat', 11, 0, N'November'), ('Monat', 12, 0, N'Dezember'),
('Diensttyp', 1, 0, N'Dienst'), ('Diensttyp', 2, 0, N'Ferien'), ('Diensttyp', 3, 0, N'Frei'),
('Diensttyp', 4, 0, N'Krank'), ('Diensttyp', 5, 0, N'Schule'), ('Diensttyp', 6, 0, N'Militär')
