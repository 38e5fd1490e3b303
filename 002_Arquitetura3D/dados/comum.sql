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
CREATE TABLE tblOpcao (
  OpcaoChave TEXT COLLATE NOCASE PRIMARY KEY,
  OpcaoValor1 TEXT COLLATE NOCASE,
  grupo TEXT COLLATE NOCASE,
  lista TEXT COLLATE NOCASE
);
