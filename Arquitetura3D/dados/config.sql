-- config.mdb: the configuration profiles (Configuracoes/BusConfigGeral).
CREATE TABLE Config_Geral (
  Perfil_Config TEXT COLLATE NOCASE PRIMARY KEY,
  Dir_sistema TEXT COLLATE NOCASE,
  Dir_padrao_dados TEXT COLLATE NOCASE,
  Dir_dwg TEXT COLLATE NOCASE,
  prefixo_orcamento TEXT COLLATE NOCASE
);
