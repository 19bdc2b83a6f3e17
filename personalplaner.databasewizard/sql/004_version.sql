insert into PrsVerwaltung (Version) values ('1.0.0.0')
