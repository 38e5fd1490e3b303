-- comum.mdb: the search groups, the bases they point at, and the database passwords (BusPermissoes).
CREATE TABLE tblBase (
  Base TEXT COLLATE NOCASE PRIMARY KEY,
  bancoUsar TEXT COLLATE NOCASE,
  Exportador TEXT COLLATE NOCASE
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
CREATE TABLE varusr (
  varusrcodigo INTEGER PRIMARY KEY AUTOINCREMENT,
  varusrdescricao TEXT COLLATE NOCASE,
  varusrtipo INT,
  varusrgrupo TEXT COLLATE NOCASE,
  VARUSRVALOR CURRENCY,
  VARUSRPADRAO TEXT COLLATE NOCASE
);
CREATE TABLE cfocfgcab (
  perfil TEXT COLLATE NOCASE PRIMARY KEY,
  logo_pagina TEXT COLLATE NOCASE,
  idioma TEXT COLLATE NOCASE,
  rtf_rodape TEXT COLLATE NOCASE
);
CREATE TABLE tab_cadastros (
  indice INT,
  descr_usu TEXT COLLATE NOCASE,
  tabela TEXT COLLATE NOCASE,
  tipo_usar TEXT COLLATE NOCASE
);
