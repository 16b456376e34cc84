-- Beispieldaten: fünf Aktien in zwei Indizes
insert into student1.stammdaten (id, name, branche, kurs, indexgewicht, aktienindex) values
    (1, 'Nordstahl AG', 'Industrie', 42.5, 0.4, 'LUPE10'),
    (2, 'Rheinchemie AG', 'Chemie', 88.2, 0.35, 'LUPE10'),
    (3, 'Hansebank AG', 'Finanzen', 17.9, 0.25, 'LUPE10'),
    (4, 'Datenwerk AG', 'Software', 130.0, 0.6, 'TECH5'),
    (5, 'Chipfabrik AG', 'Halbleiter', 61.4, 0.4, 'TECH5');

insert into student1.dreissigtagedurchschnitt
    select id, kurs * 0.97, kurs * 0.98, kurs * 0.96, kurs * 0.95, kurs * 0.97, kurs * 0.99, kurs * 1.01, kurs * 1.02, kurs * 1.00, kurs * 0.98,
        kurs * 0.97, kurs * 0.99, kurs * 1.03, kurs * 1.04, kurs * 1.02, kurs * 1.01, kurs * 0.99, kurs * 0.98, kurs * 1.00, kurs * 1.02,
        kurs * 1.05, kurs * 1.03, kurs * 1.01, kurs * 1.00, kurs * 0.99, kurs * 1.01, kurs * 1.02, kurs * 1.00, kurs * 0.99, kurs * 1.00
    from student1.stammdaten;

insert into student1.jahtesschnitt
    select id, kurs * 0.90, kurs * 0.92, kurs * 0.95, kurs * 0.93, kurs * 0.96, kurs * 0.98,
        kurs * 1.01, kurs * 1.03, kurs * 1.00, kurs * 0.99, kurs * 1.02, kurs * 1.00
    from student1.stammdaten;
