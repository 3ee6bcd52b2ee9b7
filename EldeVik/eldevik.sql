-- Schema of eldevik.db, the database the data layer (DALSALIX) opens beside TelbeBex.exe.
-- The build makes a fresh eldevik.db from this script when none is there.
-- import_angajati and import_plati are created by the program itself at import time.

CREATE TABLE id_tabele (
    nume_tabela TEXT PRIMARY KEY,
    id_tabela INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE tip_angajator (
    id INTEGER PRIMARY KEY,
    valoare TEXT
);

CREATE TABLE valuta (
    id INTEGER PRIMARY KEY,
    valoare TEXT
);

CREATE TABLE tip_fisier (
    id INTEGER PRIMARY KEY,
    valoare TEXT
);

CREATE TABLE angajator (
    id INTEGER PRIMARY KEY,
    cui TEXT,
    nume_angajator TEXT,
    nume_scurt TEXT,
    activ INTEGER DEFAULT 0,
    tip_special INTEGER DEFAULT 1
);

CREATE TABLE angajat (
    id INTEGER PRIMARY KEY,
    nume_prenume TEXT,
    nume TEXT,
    prenume TEXT,
    cnp TEXT,
    rezident INTEGER,
    nr_dosar_pensie TEXT,
    total_drepturi_asigurari TEXT,
    total_drepturi_buget TEXT,
    total_drepturi_accidente TEXT
);

-- tip_posesor: 1 = account of a payer (angajator), 0 = account of a beneficiary (angajat)
CREATE TABLE iban (
    id INTEGER PRIMARY KEY,
    id_posesor INTEGER,
    cont TEXT,
    eticheta TEXT,
    valuta INTEGER,
    cont_default INTEGER DEFAULT 0,
    tip_posesor INTEGER
);

CREATE TABLE corespondente (
    id INTEGER PRIMARY KEY,
    id_angajator INTEGER,
    id_angajat INTEGER,
    id_iban INTEGER,
    cont_default INTEGER DEFAULT 0
);

CREATE TABLE plata (
    id INTEGER PRIMARY KEY,
    id_angajator INTEGER,
    id_iban_sursa INTEGER,
    id_angajat INTEGER,
    id_iban_destinatie INTEGER,
    suma TEXT,
    doc_number INTEGER,
    explicatii TEXT,
    plata_curenta INTEGER
);

CREATE TABLE arhiva_plati (
    id INTEGER PRIMARY KEY,
    id_angajator INTEGER,
    id_iban_sursa INTEGER,
    id_angajat INTEGER,
    id_iban_destinatie INTEGER,
    suma TEXT,
    doc_number INTEGER,
    explicatii TEXT,
    data TEXT,
    nume_fisier TEXT,
    nume_prenume TEXT,
    cnp TEXT,
    iban_destinatie TEXT,
    eticheta_destinatie TEXT,
    valuta_destinatie TEXT,
    cui_angajator TEXT,
    iban_sursa TEXT,
    eticheta_sursa TEXT,
    valuta_sursa TEXT
);

INSERT INTO tip_angajator (id, valoare) VALUES (1, 'Alte tipuri de platitori');
INSERT INTO tip_angajator (id, valoare) VALUES (2, 'CNPAS');

INSERT INTO valuta (id, valoare) VALUES (1, 'RON');
INSERT INTO valuta (id, valoare) VALUES (2, 'EUR');
INSERT INTO valuta (id, valoare) VALUES (3, 'USD');

INSERT INTO tip_fisier (id, valoare) VALUES (1, 'Ghiseu');
INSERT INTO tip_fisier (id, valoare) VALUES (2, 'Click24');

INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('angajator', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('angajat', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('iban', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('corespondente', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('plata', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('arhiva_plati', 0);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('valuta', 3);
INSERT INTO id_tabele (nume_tabela, id_tabela) VALUES ('tip_fisier', 2);
