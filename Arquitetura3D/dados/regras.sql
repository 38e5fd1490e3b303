-- regras.mdb: states with their tax rates, and countries (BusTabUF, BusTblPais).
CREATE TABLE tabuf (
  tabuf_codigo INTEGER PRIMARY KEY AUTOINCREMENT,
  tabuf_descricao TEXT COLLATE NOCASE,
  GrupoImpostos TEXT COLLATE NOCASE,
  tabuf_icms DOUBLE,
  tabuf_icms_local DOUBLE,
  Incluir_fator DOUBLE,
  Retirar_fator DOUBLE,
  tabuf_chave_cep INT,
  tabuf_regiao TEXT COLLATE NOCASE,
  PAISCODIGO TEXT COLLATE NOCASE
);

CREATE TABLE TBLPAIS (
  PAISCODIGO INTEGER PRIMARY KEY AUTOINCREMENT,
  PAISDESCRICAO TEXT COLLATE NOCASE
);
