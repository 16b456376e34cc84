-- Tabellen der Börsenlupe im Schema student1 (lastakt legt das Programm selbst an)
create schema if not exists student1;

create table student1.stammdaten (
    id integer primary key,
    name text not null,
    branche text not null,
    kurs double precision not null,
    indexgewicht double precision not null,
    aktienindex text not null
);

create table student1.dreissigtagedurchschnitt (
    id integer primary key references student1.stammdaten (id),
    wert1 double precision, wert2 double precision, wert3 double precision, wert4 double precision, wert5 double precision,
    wert6 double precision, wert7 double precision, wert8 double precision, wert9 double precision, wert10 double precision,
    wert11 double precision, wert12 double precision, wert13 double precision, wert14 double precision, wert15 double precision,
    wert16 double precision, wert17 double precision, wert18 double precision, wert19 double precision, wert20 double precision,
    wert21 double precision, wert22 double precision, wert23 double precision, wert24 double precision, wert25 double precision,
    wert26 double precision, wert27 double precision, wert28 double precision, wert29 double precision, wert30 double precision
);

create table student1.jahtesschnitt (
    id integer primary key references student1.stammdaten (id),
    januar real, februar real, maerz real, april real, mai real, juni real,
    juli real, august real, september real, oktober real, november real, dezember real
);
