-- mob_usuario.mdb: the budget register, people and their records (005 ZALNONO).
CREATE TABLE Orclst (
  orclst_numero TEXT COLLATE NOCASE PRIMARY KEY,
  orclst_status INT,
  orclst_cadastro DATETIME,
  orclst_emissao DATETIME,
  orclst_contato TEXT COLLATE NOCASE,
  orclst_loja TEXT COLLATE NOCASE,
  orclst_municipio TEXT COLLATE NOCASE,
  orclst_uf TEXT COLLATE NOCASE,
  orclst_area INT,
  orclst_planta TEXT COLLATE NOCASE,
  orclst_corte TEXT COLLATE NOCASE,
  orclst_orcamento TEXT COLLATE NOCASE,
  orclst_nr_orc_vnd TEXT COLLATE NOCASE,
  orclst_lista TEXT COLLATE NOCASE,
  orclst_revisao TEXT COLLATE NOCASE,
  orclst_total DOUBLE,
  orclst_nova_reforma TEXT COLLATE NOCASE,
  orclst_versao_dat TEXT COLLATE NOCASE,
  orclst_cli_codigo INT,
  orclst_cli_nome TEXT COLLATE NOCASE,
  orclst_cli_cgc_cpf TEXT COLLATE NOCASE,
  orclst_cli_end_especie TEXT COLLATE NOCASE,
  orclst_cli_end_endereco TEXT COLLATE NOCASE,
  orclst_cli_end_numero TEXT COLLATE NOCASE,
  orclst_cli_end_bairro TEXT COLLATE NOCASE,
  orclst_cli_end_cep TEXT COLLATE NOCASE,
  orclst_cli_end_complemento TEXT COLLATE NOCASE,
  orclst_cli_bmp TEXT COLLATE NOCASE,
  orclst_data_status DATETIME,
  orclst_revisao_orc TEXT COLLATE NOCASE,
  orclst_temperatura INT,
  orclst_motivo TEXT COLLATE NOCASE,
  orclst_caminho_dwg TEXT COLLATE NOCASE,
  orclst_pedido TEXT COLLATE NOCASE,
  orclst_pedido_data DATETIME,
  orclst_pedido_usuario TEXT COLLATE NOCASE,
  orclst_dataImportacao DATETIME,
  orclst_email BIT,
  orclst_data_email DATETIME,
  orclst_opcao_comissao TEXT COLLATE NOCASE,
  OrcLst_EmUsoPor TEXT COLLATE NOCASE,
  OrcLst_Computador TEXT COLLATE NOCASE,
  BANDEIRA TEXT COLLATE NOCASE,
  ORCLSTDATAULTATUALIZACAO DATETIME,
  ORCLSTDATAFATURAMENTO DATETIME,
  COMISSAO_FATOR CURRENCY,
  ORCLST_REFERENCIA TEXT COLLATE NOCASE,
  ORCLST_TOTAL1 CURRENCY,
  ORCLST_TOTAL2 CURRENCY,
  ORCLSTDATAENTREGA DATETIME,
  ORCLST_IMPORTACAO_LISTA DATETIME,
  ORCLST_GERENTE TEXT COLLATE NOCASE,
  ORCLST_VENDEDOR TEXT COLLATE NOCASE,
  ORCLST_PROJETISTA TEXT COLLATE NOCASE,
  ORCLST_ORCAMENTISTA TEXT COLLATE NOCASE
);

CREATE TABLE Pescab (
  pescab_codigo INTEGER PRIMARY KEY,
  pescab_nome TEXT COLLATE NOCASE,
  pescab_lc_especie TEXT COLLATE NOCASE,
  pescab_lc_endereco TEXT COLLATE NOCASE,
  pescab_lc_numero TEXT COLLATE NOCASE,
  pescab_lc_complemento TEXT COLLATE NOCASE,
  pescab_lc_bairro TEXT COLLATE NOCASE,
  pescab_lc_municipio TEXT COLLATE NOCASE,
  pescab_uf TEXT COLLATE NOCASE,
  pescab_cep INT,
  pescab_ie TEXT COLLATE NOCASE,
  pescab_rg TEXT COLLATE NOCASE,
  pescab_im TEXT COLLATE NOCASE,
  pescab_suframa TEXT COLLATE NOCASE,
  pescab_ramo TEXT COLLATE NOCASE,
  pescab_visita INT,
  status TEXT COLLATE NOCASE,
  PAISCODIGO TEXT COLLATE NOCASE,
  PESCAB_CONTATO TEXT COLLATE NOCASE,
  PESCAB_FONE TEXT COLLATE NOCASE,
  PESCAB_FAX TEXT COLLATE NOCASE,
  PESCAB_EMAIL TEXT COLLATE NOCASE,
  pescab_cob_cep INT,
  pescab_cob_especie TEXT COLLATE NOCASE,
  pescab_cob_endereco TEXT COLLATE NOCASE,
  pescab_cob_numero TEXT COLLATE NOCASE,
  pescab_cob_complemento TEXT COLLATE NOCASE,
  pescab_cob_bairro TEXT COLLATE NOCASE,
  pescab_cob_municipio TEXT COLLATE NOCASE,
  pescab_cob_uf TEXT COLLATE NOCASE,
  pescab_integracao TEXT COLLATE NOCASE,
  PESCAB_CODINOME TEXT COLLATE NOCASE
);

CREATE TABLE Pescli (
  pescli_codigo INTEGER PRIMARY KEY,
  pescli_et_especie TEXT COLLATE NOCASE,
  pescli_et_endereco TEXT COLLATE NOCASE,
  pescli_et_numero TEXT COLLATE NOCASE,
  pescli_et_complemento TEXT COLLATE NOCASE,
  pescli_et_bairro TEXT COLLATE NOCASE,
  pescli_et_municipio TEXT COLLATE NOCASE,
  pescli_et_uf TEXT COLLATE NOCASE,
  pescli_et_cep INT,
  pescli_cb_especie TEXT COLLATE NOCASE,
  pescli_cb_endereco TEXT COLLATE NOCASE,
  pescli_cb_numero TEXT COLLATE NOCASE,
  pescli_cb_complemento TEXT COLLATE NOCASE,
  pescli_cb_bairro TEXT COLLATE NOCASE,
  pescli_cb_municipio TEXT COLLATE NOCASE,
  pescli_cb_uf TEXT COLLATE NOCASE,
  pescli_cb_cep INT,
  pescli_comissao DOUBLE,
  pescli_categoria TEXT COLLATE NOCASE,
  pescli_status TEXT COLLATE NOCASE
);

CREATE TABLE pesorc (
  pesorc_codigo INTEGER PRIMARY KEY,
  pesorc_desabilitado BIT
);

CREATE TABLE pesprj (
  pesprj_codigo INTEGER PRIMARY KEY,
  pesprj_desabilitado BIT
);

CREATE TABLE Pessup (
  pessup_codigo INTEGER PRIMARY KEY,
  pessup_comis_flag BIT,
  pessup_comis_tipo TEXT COLLATE NOCASE,
  pessup_comis_percentual DOUBLE,
  pessup_desabilitado BIT,
  PESSUP_CARGO TEXT COLLATE NOCASE
);

CREATE TABLE Pesvnd (
  pesvnd_codigo INTEGER PRIMARY KEY,
  pesvnd_comis_flag BIT,
  pesvnd_comis_tipo TEXT COLLATE NOCASE,
  pesvnd_comis_percentual DOUBLE,
  pesvnd_tipo TEXT COLLATE NOCASE,
  pesvnd_desabilitado BIT,
  PESVND_CARGO TEXT COLLATE NOCASE,
  PESVND_IMAGEM TEXT COLLATE NOCASE
);

CREATE TABLE Orcmot (
  idOrcMot INTEGER PRIMARY KEY AUTOINCREMENT,
  mot_descricao TEXT COLLATE NOCASE
);

CREATE TABLE Orcst (
  st_codigo INT PRIMARY KEY,
  st_descricao TEXT COLLATE NOCASE,
  st_flag_ativo BIT
);

CREATE TABLE UsuarioTeste (
  idUsuario INTEGER PRIMARY KEY AUTOINCREMENT,
  idGrupoUsuario INT,
  NomeUsuario TEXT COLLATE NOCASE
);

CREATE TABLE GrupoUsuarioTeste (
  idGrupoUsuario INTEGER PRIMARY KEY AUTOINCREMENT,
  GrupoUsuario TEXT COLLATE NOCASE
);
