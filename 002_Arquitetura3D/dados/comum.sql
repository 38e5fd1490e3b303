-- comum.mdb: the search groups, the bases they point at, and the database passwords (BusPermissoes).
CREATE TABLE tblBase (
  Base TEXT COLLATE NOCASE PRIMARY KEY,
  bancoUsar TEXT COLLATE NOCASE
);
CREATE TABLE tblGrupoBusca (
  GrupoBusca TEXT COLLATE NOCASE,
  Base TEXT COLLATE NOCASE,
  PRIMARY KEY (GrupoBusca, Base)
);
CREATE TABLE TBLSENHA (
  Banco TEXT COLLATE NOCASE PRIMARY KEY,
  Senha TEXT
);
